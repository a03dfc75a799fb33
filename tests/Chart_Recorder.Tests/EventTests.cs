/*
 * Exercises the event path. Events are defined in the editor or built directly and handed to a
 * workerprocess, their indices are queued, and one call of ThreadEventQueue applies them. The
 * tests check the port value the driver reads back, the value stored in frmMain.m_DeviceSpec, the
 * rows of events.csv and the files left by started programs. They include cases where logging or
 * mail fails.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

using EDRE;
using static Chart_Recorder.Tests.Ui;

namespace Chart_Recorder.Tests
{
	public class EventTests
	{
		/// <summary>
		/// Reads a port and fails the test unless the driver call returns 0.
		/// </summary>
		static int Port(int serial, int port)
		{
			int value = 0;
			Assert.Equal(0, API.EDRE_DioRead(serial, port, ref value));
			return value;
		}

		/// <summary>
		/// Runs the event thread's loop once over the queued events.
		/// </summary>
		static void Fire(ArrayList events, params int[] indices)
		{
			workerprocess worker = new workerprocess();
			worker.EditEventList(events, frmMain.m_DeviceSpec, frmMain.m_projectDirectory + "events.csv");
			// Each index selects an entry of events; the queue is fetched through the type, not
			// the worker, and is filled before ThreadEventQueue is called.
			foreach (int i in indices)
				Get<Queue>(typeof(workerprocess), "m_eventQueue").Enqueue(i);
			worker.ThreadEventQueue();
		}

		static EVENT Hardware(string description, int port, int line, bool pulse)
		{
			EVENT e = new EVENT();
			e.description = description;
			e.hardwareActive = true;
			e.serial_number = BOARD1;
			e.port_number = port;
			e.chan_number = line;
			e.trigger = true;
			e.pulse = pulse;
			return e;
		}

		[Fact]
		public void CrossingsFireTheirEventsOnce()
		{
			string dir = Fresh();
			using (frmMain main = NewProject("demo"))
			{
				Answer(typeof(frmEditEvent), (Action<Form>)(f =>
				{
					Click(f, "btnAdd");
					Get<TextBox>(f, "txtDescription").Text = "line 0 high";
					Get<CheckBox>(f, "cbHardware").Checked = true;
					Click(f, "btnAdd");
					Get<TextBox>(f, "txtDescription").Text = "run";
					Get<CheckBox>(f, "cbSoftware").Checked = true;
					Get<TextBox>(f, "txtDirectory").Text = dir;
					Get<TextBox>(f, "txtApplication").Text = "/bin/sh";
					Get<TextBox>(f, "txtArgument").Text = "-c \"echo started >> trace.txt\"";
					Click(f, "btnOK");
				}));
				Click(main, "mnuEvents");
				AddProcess(main, "watch", f =>
				{
					AddChannel(f, 0, 0, 0);
					Get<CheckBox>(f, "cbActive").Checked = true;
					Type(f, "txtInputHigh", "2");
					Type(f, "txtInputLow", "1");
					Get<ComboBox>(f, "cbbEventHigh").SelectedIndex = 1;
					Get<ComboBox>(f, "cbbEventLow").SelectedIndex = 2;
					Interval(f, 0, 1);
				});
				Click(main, "btnStart");
				Pump(500);
				SetBoards(3000000);
				Pump(600);
				Assert.Equal(1, Port(BOARD1, 1));
				Assert.Equal(1, frmMain.m_DeviceSpec[0].dio[1].dio);
				SetBoards(200000);
				Pump(800);
				Click(main, "btnStop");

				string[] log = File.ReadAllLines(frmMain.m_projectDirectory + "events.csv");
				// A header row plus one row per event shows each crossing fired only once.
				Assert.Equal(3, log.Length);
				Assert.Equal("Event,Date/Time", log[0]);
				Assert.StartsWith("line 0 high,", log[1]);
				Assert.StartsWith("run,", log[2]);
				Pump(300);
				Assert.Equal("started", File.ReadAllText(Path.Combine(dir, "trace.txt")).Trim());
			}
		}

		[Fact]
		public void APulseWritesTheLineAndPutsThePortBack()
		{
			Fresh();
			using (new frmMain())
			{
				frmMain.m_DeviceSpec[0].dio[1].dio = 4;
				Fire(new ArrayList { Hardware("pulse", 1, 0, true) }, 0);
				Assert.Equal(4, Port(BOARD1, 1));
				Assert.Equal(4, frmMain.m_DeviceSpec[0].dio[1].dio);
				// Header plus the one pulse row.
				Assert.Equal(2, File.ReadAllLines(frmMain.m_projectDirectory + "events.csv").Length);
			}
		}

		[Fact]
		public void AnEventThatCannotBeLoggedStillSetsTheLine()
		{
			Fresh();
			using (new frmMain())
			{
				workerprocess worker = new workerprocess();
				worker.EditEventList(new ArrayList { Hardware("line", 1, 0, false) }, frmMain.m_DeviceSpec, frmMain.m_projectDirectory + "events.csv");
				File.Delete(frmMain.m_projectDirectory + "events.csv");
				// A directory in place of events.csv makes the log write fail, while the line
				// write is still expected to happen.
				Directory.CreateDirectory(frmMain.m_projectDirectory + "events.csv");
				Get<Queue>(typeof(workerprocess), "m_eventQueue").Enqueue(0);
				worker.ThreadEventQueue();
				Assert.Equal(1, Port(BOARD1, 1));
			}
		}

		[Fact]
		public void AFailedMailStillLogsAndStartsTheProgram()
		{
			string dir = Fresh();
			using (new frmMain())
			{
				EVENT e = new EVENT();
				e.description = "mail";
				e.emailActive = true;
				e.SMTP = "localhost";
				e.emailSender = "rec@localhost";
				e.emailReceiver = "me@localhost";
				e.softwareActive = true;
				e.directory = dir;
				e.application = "/usr/bin/touch";
				e.argument = "ran";
				// First confirms that mail to this server fails, so the event below runs with a
				// failing mail step.
				Assert.False(new Settings(e.SMTP, e.emailReceiver, "s", e.emailSender).Sendmail("no server"));

				Fire(new ArrayList { e }, 0);
				Assert.StartsWith("mail,", File.ReadAllLines(frmMain.m_projectDirectory + "events.csv")[1]);
				// Waits for the started program to create its file before checking for it.
				Pump(300);
				Assert.True(File.Exists(Path.Combine(dir, "ran")));
			}
		}
	}
}
