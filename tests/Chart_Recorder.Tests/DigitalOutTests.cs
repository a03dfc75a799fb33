/*
 * Drives the digital output form from the main menu and writes one pattern to two ports of the
 * first board. It then checks that the driver, the value stored in frmMain.m_DeviceSpec and a
 * later hardware event all agree on that pattern.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

using EDRE;
using static Chart_Recorder.Tests.Ui;

namespace Chart_Recorder.Tests
{
	public class DigitalOutTests
	{
		[Fact]
		public void WriteReachesTheDriverAndIsKeptForEvents()
		{
			Fresh();
			using (frmMain main = new frmMain())
			{
				int ports = -1;
				// The handler is set up before mnuDO is clicked so it can work the form; it
				// switches to the second board only to count its ports, then goes back to the
				// first.
				Answer(typeof(frmDigitalOut), (Action<Form>)(f =>
				{
					ComboBox board = Get<ComboBox>(f, "cbbBoard");
					ComboBox port = Get<ComboBox>(f, "cbbPort");
					board.SelectedIndex = 1;
					ports = port.Items.Count;
					board.SelectedIndex = 0;
					Assert.Equal(new object[] { "1", "2" }, new ArrayList(port.Items).ToArray());
					foreach (int p in new[] { 1, 0 })
					{
						port.SelectedIndex = p;
						CheckedListBox lines = Get<CheckedListBox>(f, "clbLines");
						Assert.Equal(8, lines.Items.Count);
						lines.SetItemChecked(0, true);
						lines.SetItemChecked(2, true);
						Click(f, "btnWrite");
					}
					Click(f, "btnClose");
				}));
				Click(main, "mnuDO");
				// board 2's only port is an input
				Assert.Equal(0, ports);

				int value = 0;
				API.EDRE_DioRead(BOARD1, 1, ref value);
				Assert.Equal(5, value);
				Assert.Equal(5, frmMain.m_DeviceSpec[0].dio[1].dio);
				// an input and output port reads back what was written
				API.EDRE_DioRead(BOARD1, 2, ref value);
				Assert.Equal(5, value);

				// a hardware event then changes only its own line
				EVENT e = new EVENT();
				e.description = "line 3";
				e.hardwareActive = true;
				e.serial_number = BOARD1;
				e.port_number = 1;
				e.chan_number = 3;
				e.trigger = true;
				workerprocess worker = new workerprocess();
				worker.EditEventList(new ArrayList { e }, frmMain.m_DeviceSpec, "events.csv");
				Get<Queue>(typeof(workerprocess), "m_eventQueue").Enqueue(0);
				worker.ThreadEventQueue();
				API.EDRE_DioRead(BOARD1, 1, ref value);
				Assert.Equal(13, value);
			}
		}
	}
}
