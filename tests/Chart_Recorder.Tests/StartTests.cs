/*
 * These tests check what the main window shows at start: the menu bar, the toolbar, and the device
 * specs read from the two-board file that Fresh writes. They also check the version shown in the
 * About dialog.
 */
using System;
using System.Windows.Forms;
using Xunit;

using static Chart_Recorder.Tests.Ui;

namespace Chart_Recorder.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensWithMenusAndTheBoards()
		{
			Fresh();
			using (frmMain main = new frmMain())
			{
				main.Show();
				Application.DoEvents();
				string menus = "";
				foreach (MenuItem m in main.Menu.MenuItems)
					menus += m.Text + ";";
				Assert.Equal("&File;&View;Project;&Control;&Help;", menus);
				Assert.Equal(5, Get<ToolBar>(main, "toolBar1").Buttons.Count);

				Assert.Equal(2, frmMain.m_DeviceSpec.Length);
				DEVICE_SPEC b = frmMain.m_DeviceSpec[0];
				// The expected values are serial, ADC, DAC, DIO, CT and TMP counts, then
				// tmp_offset, for board 1 of Ui.Boards.
				Assert.Equal(new int[] { BOARD1, 6, 2, 3, 2, 2, 6 }, new int[] { b.serialnumber, b.ADC_count, b.DAC_count, b.DIO_count, b.CT_count, b.TMP_count, b.tmp_offset });
				// Board 1 lists three ports, and their statuses are expected as 1, 2, 3 in that
				// order.
				Assert.Equal(new int[] { 1, 2, 3 }, Array.ConvertAll(b.dio, d => d.status));

				// Close with no project open leaves the Project menu, and Add process, off.
				Click(main, "btnCloseProject");
				Assert.False(Get<MenuItem>(main, "mnuProject").Enabled);
			}
		}

		[Fact]
		public void AboutShowsTheVersion()
		{
			Fresh();
			using (frmMain main = new frmMain())
			{
				string shown = null;
				// The answer must be queued before the click, because the modal dialog blocks
				// until its timer script presses OK.
				Answer(typeof(frmAbout), (Action<Form>)(f => { shown = Get<Label>(f, "lblVersion").Text; Click(f, "btnOK"); }));
				Click(main, "mnuAbout");
				Assert.Equal("Version 1.0.0", shown);
			}
		}
	}
}
