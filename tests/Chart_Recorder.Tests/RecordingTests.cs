/*
 * Each test first calls Fresh to give it a new working folder and reset the static state shared by
 * frmMain and workerprocess. The first two tests drive the main window through the Ui helpers. The
 * last two call workerprocess's static TimerWorker and TimerCheck directly, then inspect private
 * fields through reflection.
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
	public class RecordingTests
	{
		[Fact]
		public void StartAndStopRecordEveryChannelIntoTheFileAndChart()
		{
			Fresh();
			using (frmMain main = NewProject("demo"))
			{
				AddProcess(main, "fast", f =>
				{
					AddChannel(f, 0, 0, 0);
					Type(f, "txtMultiplier", "2");
					Type(f, "txtOffset", "1");
					AddChannel(f, 0, 2, 0);
					Get<ComboBox>(f, "cbbSetting1").SelectedIndex = 2;
					AddChannel(f, 0, 3, 0);
					AddChannel(f, 0, 1, 0);
					Interval(f, 0, 5);
				});
				frmChart chart = Worker(0).chart;
				// The second click happens while recording is already running, and the test
				// expects it to leave "Start failed" in the history without stopping the first
				// run.
				Click(main, "btnStart");
				Click(main, "btnStart");
				// After Close the form is still expected to exist and to have received every
				// sample, as checked below.
				chart.Close();
				Pump(700);
				// This raises analog input 0 from the default 1500000 to 2500000, so later rows
				// read 2.5 V * 2 + 1 = 6 where the first row read 4.
				SetBoards(2500000);
				Pump(1000);
				Click(main, "btnStop");
				Pump(1100);

				string[] rows = File.ReadAllLines(frmMain.m_projectDirectory + "fast.crs");
				// About 2.8 s are pumped at a 0.5 s interval, so the range allows for timer
				// jitter.
				Assert.InRange(rows.Length, 3, 5);
				// analog 1.5 V * 2 + 1, line 2 of 5, counter load 1 + 100 pulses, J couple 19.23 + 0.25 C
				Assert.EndsWith(",4,1,101,19.48", rows[0]);
				Assert.EndsWith(",6,1,101,19.48", rows[rows.Length - 1]);
				Assert.Contains("Started", History(main));
				Assert.Contains("Start failed", History(main));
				Assert.Contains("Stopped", History(main));
				Assert.Equal(rows.Length.ToString(), Get<Label>(main, "lblSamples").Text);
				Assert.Equal("0", Get<Label>(main, "lblError").Text);
				Assert.False(chart.IsDisposed);
				Assert.Equal(rows.Length, Samples(chart));
			}
		}

		[Fact]
		public void ExitWhileRecordingStopsTheWorker()
		{
			Fresh();
			frmMain main = NewProject("demo");
			AddProcess(main, "fast", f => { AddChannel(f, 0, 0, 0); Interval(f, 0, 1); });
			Click(main, "btnStart");
			Pump(300);
			// Exit is clicked while the worker thread is still running. After it returns, the
			// worker's status must be STOP and its thread must have ended.
			Click(main, "btnExit");
			workerprocess worker = Get<workerprocess>(main, "m_workerProcess");
			Assert.Equal(PROCESS_STATUS.STOP, Get<PROCESS_STATUS>(worker, "m_status"));
			Assert.False(Get<System.Threading.Thread>(worker, "m_procThread").IsAlive);
		}

		[Fact]
		public void RtdIsRoutedToItsCalculationAndAFailedReadStaysRawWithoutEvent()
		{
			Fresh();
			INPUT_CHANNEL missing = new INPUT_CHANNEL();
			missing.serial_number = 999;
			missing.chan_type = CONSTANT.INPUT_TYPE.ADC;
			missing.multiplier = 10;
			missing.offset = 5;
			missing.eventActive = true;
			missing.event_high = 2;
			missing.event_low = 1;
			INPUT_CHANNEL rtd = new INPUT_CHANNEL();
			rtd.serial_number = BOARD1;
			rtd.chan_type = CONSTANT.INPUT_TYPE.TMP;
			rtd.chan_number = 1;
			rtd.tmp_offset = 6;
			rtd.setting1 = 9;
			rtd.multiplier = 1;
			PROCESS p = new PROCESS("p");
			p.listchan.Add(missing);
			p.listchan.Add(rtd);
			p.event_state = new EVENT_STATE[2];
			p.writefile = new FileCSV.WriteFile("p.csv");

			// Serial 999 matches no board, so that channel's read fails. Its column stays the raw
			// 0, not 0 * 10 + 5, and its event thresholds are never checked.
			workerprocess.TimerWorker(p);

			// PT100 at 110 ohm: (110 - 100) / 0.385 C
			Assert.Equal("0,25.974", File.ReadAllText("p.csv").Trim());
			Assert.Equal(EVENT_STATE.none, p.event_state[0]);
			Assert.Empty(Get<Queue>(typeof(workerprocess), "m_eventQueue"));
		}

		[Fact]
		public void ADueProcessStillBusyCountsAnErrorAndIsNotQueued()
		{
			Fresh();
			workerprocess worker = new workerprocess();
			PROCESS p = new PROCESS("p");
			p.interval = 1;
			worker.AddProcess(p);
			((PROCESS[])Get<PROCESS[]>(typeof(workerprocess), "m_process"))[0].busy = true;

			// With a 1 s interval the process is due, but because it is busy, TimerCheck only adds
			// to its error count.
			workerprocess.TimerCheck();

			Assert.Equal(1, worker.GetErrorCount(0));
			Assert.Empty(Get<Queue>(typeof(workerprocess), "m_processQueue"));
		}
	}
}
