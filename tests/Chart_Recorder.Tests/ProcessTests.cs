/*
 * Adds, edits and deletes processes in a new project through the configuration form. It checks the
 * menus, process list, chart title, legend, sample interval and port directions that follow, and
 * the limit of ten processes.
 */
using System;
using System.Windows.Forms;
using Xunit;

using static Chart_Recorder.Tests.Ui;

namespace Chart_Recorder.Tests
{
	public class ProcessTests
	{
		[Fact]
		public void AddEditAndDeleteProcesses()
		{
			Fresh();
			using (frmMain main = NewProject("demo"))
			{
				AddProcess(main, "first", f =>
				{
					AddChannel(f, 0, 0, 0);
					AddChannel(f, 0, 1, 0);
					AddChannel(f, 0, 2, 0);
					AddChannel(f, 0, 3, 0);
					Interval(f, 0, 5);
				});
				Assert.Contains("Configure process = \"first\"", History(main));
				Assert.True(Get<MenuItem>(main, "edt0").Visible);
				Assert.Equal("first", Get<MenuItem>(main, "del0").Text);
				Assert.Equal("first", Get<ComboBox>(main, "cbbProcess").Items[0]);
				frmChart chart = Worker(0).chart;
				Assert.True(chart.Visible);
				Assert.Equal("first", chart.Text);
				// One legend entry per channel added, each named by board serial and channel.
				Assert.Equal(new[] { "1000000001 - ADC0", "1000000001 - TMP0", "1000000001 - DIO0", "1000000001 - CT0" }, Legend(chart));
				Assert.Equal(5, Worker(0).interval);
				// Accept leaves each port with its own direction: in, out, in and out.
				Assert.Equal(new[] { 1, 2, 3 }, Array.ConvertAll(frmMain.m_DeviceSpec[0].dio, d => d.status));

				Answer(typeof(frmProcessConfig), (Action<Form>)(f =>
				{
					Get<ListBox>(f, "listSetup").SelectedIndex = 0;
					Type(f, "txtDescription", "volts");
					// Editing keeps all four channels and renames only the first, whose legend
					// entry becomes the new description.
					Interval(f, 2, 0);
					Click(f, "btnAccept");
				}));
				Click(main, "edt0");
				Assert.Contains("Edit process = \"first\"", History(main));
				Assert.Equal(20, Worker(0).interval);
				Assert.Equal(4, Legend(chart).Length);
				Assert.Equal("volts", Legend(chart)[0]);

				AddProcess(main, "second", f => AddChannel(f, 1, 0, 0));
				Answer(typeof(MessageBox), (Action<Form>)(f => f.DialogResult = DialogResult.Yes));
				Click(main, "del0");
				Assert.Contains("Delete process = \"first\"", History(main));
				// Slots are not packed on delete: slot 0 becomes unused and its menu hidden, while
				// the second process stays in slot 1.
				Assert.False(Worker(0).used);
				Assert.True(chart.IsDisposed);
				Assert.False(Get<MenuItem>(main, "edt0").Visible);
				Assert.Equal("second", Get<MenuItem>(main, "edt1").Text);
				Assert.Equal("1", Get<Label>(main, "lblProcessCount").Text);
			}
		}

		[Fact]
		public void OutputOnlyPortCannotBeAddedAsInput()
		{
			Fresh();
			using (frmMain main = NewProject("demo"))
			{
				object tag = null;
				AddProcess(main, "first", f => { AddChannel(f, 0, 2, 0); AddChannel(f, 0, 2, 2); });
				// The channel on port 2 keeps that port's own direction, in and out.
				Assert.Equal(3, frmMain.m_DeviceSpec[0].dio[2].status);
				Answer(typeof(frmProcessConfig), (Action<Form>)(f =>
				{
					// The form is cancelled after the tag is read, so the edit changes nothing.
					tag = Get<TreeView>(f, "devTree").Nodes[0].Nodes[2].Nodes[1].Tag;
					Click(f, "btnCancel");
				}));
				Click(main, "edt0");
				Assert.Equal(4, tag);
			}
		}

		[Fact]
		public void EleventhProcessIsRefused()
		{
			Fresh();
			using (frmMain main = NewProject("demo"))
			{
				string message = null;
				// Ten processes fill menu slots edt0 to edt9; the eleventh attempt gets a message
				// box instead of a form.
				for (int i = 0; i < 10; i++)
					AddProcess(main, "p" + i, f => { });
				Assert.Equal("p9", Get<MenuItem>(main, "edt9").Text);
				// The handler records the message text and closes the box with OK.
				Answer(typeof(MessageBox), (Action<Form>)(f => { message = Get<string>(f, "msgbox_text"); f.DialogResult = DialogResult.OK; }));
				Click(main, "btnAddProcess");
				Assert.Equal("You have reached the maximum number of processes", message);
			}
		}
	}
}
