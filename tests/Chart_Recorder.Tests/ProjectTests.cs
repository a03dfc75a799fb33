/*
 * Saves, closes and reopens projects, comparing a text snapshot taken before and after. The
 * snapshot covers the static project, the event list and the first two process slots, so any field
 * lost or altered on the round trip fails the test. Other tests cover save as into a new folder,
 * reopening after the first process was deleted, and a file that is not a project. The last test
 * checks that project changes are refused while recording.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

using static Chart_Recorder.Tests.Ui;

namespace Chart_Recorder.Tests
{
	public class ProjectTests
	{
		/// <summary>
		/// Two events, a process with thresholds and decimal scaling, and a second process.
		/// </summary>
		static void Setup(frmMain main)
		{
			Answer(typeof(frmEditEvent), (Action<Form>)(f =>
			{
				Click(f, "btnAdd");
				Get<TextBox>(f, "txtDescription").Text = "line 3 high";
				Get<CheckBox>(f, "cbHardware").Checked = true;
				Get<ComboBox>(f, "cbbLine").SelectedIndex = 3;
				Click(f, "btnAdd");
				Get<TextBox>(f, "txtDescription").Text = "mail and run";
				Get<CheckBox>(f, "cbEmail").Checked = true;
				Get<TextBox>(f, "txtSMTP").Text = "localhost";
				Get<TextBox>(f, "txtSender").Text = "rec@localhost";
				Get<TextBox>(f, "txtReceiver").Text = "me@localhost";
				Get<TextBox>(f, "txtSubject").Text = "Alarm";
				Get<TextBox>(f, "txtMessage").Text = "too hot";
				Get<CheckBox>(f, "cbSoftware").Checked = true;
				Get<TextBox>(f, "txtDirectory").Text = "/tmp";
				Get<TextBox>(f, "txtApplication").Text = "/bin/true";
				Get<TextBox>(f, "txtArgument").Text = "-v";
				// Saved with its fields empty after one that has them.
				Click(f, "btnAdd");
				Click(f, "btnOK");
			}));
			Click(main, "mnuEvents");
			AddProcess(main, "first", f =>
			{
				AddChannel(f, 0, 0, 1);
				// Non-integer multiplier, offset and thresholds, one of them negative, check that
				// decimal text survives save and open unchanged.
				Type(f, "txtMultiplier", "0.5");
				Type(f, "txtOffset", "1.25");
				Get<CheckBox>(f, "cbActive").Checked = true;
				Type(f, "txtInputHigh", "2.5");
				Type(f, "txtInputLow", "-1.5");
				Get<ComboBox>(f, "cbbEventHigh").SelectedIndex = 1;
				Get<ComboBox>(f, "cbbEventLow").SelectedIndex = 2;
				AddChannel(f, 0, 2, 2);
				Get<ComboBox>(f, "cbbSetting1").SelectedIndex = 3;
				// Saved with its description empty after one that has it.
				AddChannel(f, 0, 0, 2);
				Type(f, "txtDescription", "");
				Interval(f, 1, 5);
				Get<NumericUpDown>(f, "numMax").Value = 20;
				Get<NumericUpDown>(f, "numMin").Value = -5;
			});
			AddProcess(main, "second", f => AddChannel(f, 1, 3, 0));
		}

		/// <summary>
		/// Builds the snapshot from frmMain's static fields: project fields and process names, one
		/// line per event, then name, interval, chart range and channels for slots 0 and 1.
		/// </summary>
		static string State()
		{
			PROCESS[] processes = Get<PROCESS[]>(typeof(frmMain), "m_process");
			string text = Fields(Get<PROJECT>(typeof(frmMain), "m_project")) + string.Join(",", Get<PROJECT>(typeof(frmMain), "m_project").processname);
			foreach (object e in Get<ArrayList>(typeof(frmMain), "m_events"))
				text += "\n" + Fields(e);
			for (int i = 0; i < 2; i++)
			{
				text += "\n" + processes[i].name + " " + processes[i].interval + " " + processes[i].chartmax + " " + processes[i].chartmin;
				foreach (object c in processes[i].listchan)
					text += "\n" + Fields(c);
			}
			return text;
		}

		/// <summary>
		/// Sorts in place with an ordinal comparer, so the file list compares the same whatever the
		/// culture.
		/// </summary>
		static string[] Sorted(string[] names)
		{
			Array.Sort(names, StringComparer.Ordinal);
			return names;
		}

		[Fact]
		public void SaveCloseAndOpenRestoreTheProject()
		{
			Fresh();
			using (frmMain main = NewProject("demo"))
			{
				Setup(main);
				string saved = State();
				// These substrings pin the decimal values in the snapshot itself, before any file
				// is written.
				Assert.Contains("offset=1.25;multiplier=0.5;", saved);
				Assert.Contains("event_high=2.5;event_low=-1.5;", saved);
				Click(main, "mnuSave");
				string file = Path.GetFullPath(frmMain.m_projectDirectory + "demo.crp");
				// Saving writes the project file, the event file and one file named after each
				// process.
				foreach (string name in new[] { "demo.crp", "events.cre", "first.crc", "second.crc" })
					Assert.True(File.Exists(frmMain.m_projectDirectory + name), name);

				// Closing must empty the process count, event list and slot 0 first; otherwise the
				// equality after opening would prove nothing.
				Click(main, "btnCloseProject");
				Assert.Equal("0", Get<Label>(main, "lblProcessCount").Text);
				Assert.Empty(Get<ArrayList>(typeof(frmMain), "m_events"));
				Assert.False(Worker(0).used);

				Get<OpenFileDialog>(main, "openFileDialog1").FileName = file;
				// The dialog's file name is set before the click, so the answer picks that file.
				Answer(typeof(CommonDialog), (Action<Form>)AcceptFile);
				Click(main, "btnOpenProject");
				Assert.Contains("Project loaded", History(main));
				Assert.True(Get<MenuItem>(main, "mnuProject").Enabled);
				Assert.Equal(saved, State());
				// The third channel was saved with an empty description after a channel that had
				// one, and must come back empty.
				Assert.Equal("", ((INPUT_CHANNEL)Worker(0).listchan[2]).description);
				Assert.Equal("2", Get<Label>(main, "lblProcessCount").Text);
				Assert.Equal("first", Worker(0).chart.Text);
				// ChartMax of 20 comes from the numMax value set in Setup.
				Assert.Equal(20, Worker(0).chart.ChartMax);
				Assert.Equal("second", Worker(1).chart.Text);
			}
		}

		[Fact]
		public void AfterTheFirstProcessIsDeletedTheSecondIsShownSavedAndOpened()
		{
			Fresh();
			using (frmMain main = NewProject("demo"))
			{
				AddProcess(main, "a", f => AddChannel(f, 0, 0, 0));
				AddProcess(main, "b", f => { AddChannel(f, 1, 0, 0); Interval(f, 0, 5); });
				Answer(typeof(MessageBox), (Action<Form>)(f => f.DialogResult = DialogResult.Yes));
				Click(main, "del0");
				Click(main, "btnStart");
				// The pumps let the process sample and then settle after stop, before its count is
				// compared with the label.
				Pump(1200);
				Click(main, "btnStop");
				Pump(1100);
				// Process b sits in slot 1 after slot 0 was deleted; its count must be nonzero and
				// shown on lblSamples.
				Assert.NotEqual(0, Worker(1).sample_count);
				Assert.Equal(Worker(1).sample_count.ToString(), Get<Label>(main, "lblSamples").Text);

				Click(main, "mnuSave");
				Assert.Contains("Project saved", History(main));
				Click(main, "btnCloseProject");
				Get<OpenFileDialog>(main, "openFileDialog1").FileName = Path.GetFullPath(frmMain.m_projectDirectory + "demo.crp");
				Answer(typeof(CommonDialog), (Action<Form>)AcceptFile);
				Click(main, "btnOpenProject");
				Assert.Contains("Project loaded", History(main));
				Assert.Equal("1", Get<Label>(main, "lblProcessCount").Text);
				// After opening, the only process is loaded into slot 0 and slot 1 is free.
				Assert.Equal("b", Worker(0).chart.Text);
				Assert.Equal(BOARD2, ((INPUT_CHANNEL)Worker(0).listchan[0]).serial_number);
				Assert.False(Worker(1).used);
			}
		}

		[Fact]
		public void SaveAsWritesIntoTheChosenFolderAndOpensFromThere()
		{
			string dir = Fresh();
			using (frmMain main = NewProject("demo"))
			{
				Setup(main);
				// The expected snapshot swaps in the new project name, the one thing saving as
				// copy should change.
				string saved = State().Replace("demo", "copy");
				Directory.CreateDirectory(Path.Combine(dir, "other"));
				Get<SaveFileDialog>(main, "saveFileDialog1").FileName = Path.Combine(dir, "other", "copy.crp");
				Answer(typeof(CommonDialog), (Action<Form>)AcceptFile);
				Click(main, "mnuSaveAs");
				string folder = Path.Combine(dir, "other", "copy");
				// Save as puts the files in a folder named after the project inside the chosen
				// folder, adding copy.txt.
				Assert.Equal(new[] { "copy.crp", "copy.txt", "events.cre", "first.crc", "second.crc" }, Sorted(Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName)));

				Click(main, "btnCloseProject");
				Get<OpenFileDialog>(main, "openFileDialog1").FileName = Path.Combine(folder, "copy.crp");
				Answer(typeof(CommonDialog), (Action<Form>)AcceptFile);
				Click(main, "btnOpenProject");
				Assert.Contains("Project loaded", History(main));
				Assert.Equal(saved, State());
			}
		}

		[Fact]
		public void OpeningAFileThatIsNoProjectFails()
		{
			string dir = Fresh();
			using (frmMain main = NewProject("demo"))
			{
				File.WriteAllText(Path.Combine(dir, "junk.crp"), "not a project");
				Get<OpenFileDialog>(main, "openFileDialog1").FileName = Path.Combine(dir, "junk.crp");
				Answer(typeof(CommonDialog), (Action<Form>)AcceptFile);
				Click(main, "btnOpenProject");
				Assert.Contains("Failed to load project", History(main));
				// A failed load leaves no process loaded.
				Assert.Equal("0", Get<Label>(main, "lblProcessCount").Text);
			}
		}

		[Fact]
		public void WhileRecordingNewOpenAndSaveAsAskToStopFirst()
		{
			Fresh();
			using (frmMain main = NewProject("demo"))
			{
				AddProcess(main, "first", f => AddChannel(f, 0, 0, 0));
				Click(main, "btnStart");
				ToolBar toolbar = Get<ToolBar>(main, "toolBar1");
				// Each attempt runs while recording; the last calls the toolbar handler directly
				// with its first button.
				Action[] tries = {
					() => Click(main, "btnnewproject"),
					() => Click(main, "btnOpenProject"),
					() => Click(main, "mnuSaveAs"),
					() => Call(main, "toolBar1_ButtonClick", toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[0])) };
				foreach (Action attempt in tries)
				{
					// Message() is taken before each attempt, so it reads the text shown by that
					// attempt.
					Func<string> message = Message();
					attempt();
					Assert.Equal("Please stop project first.", message());
				}
				Click(main, "btnStop");
				// After stopping, the refused actions have left the project name and process count
				// as they were.
				Assert.Equal("demo", Get<Label>(main, "lblPrName").Text);
				Assert.Equal("1", Get<Label>(main, "lblProcessCount").Text);
			}
		}
	}
}
