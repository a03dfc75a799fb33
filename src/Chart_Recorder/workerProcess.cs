/***********************************************************
 * workerProcess.cs
 *	Maintain multithread queue processes
 ***********************************************************/
using System;
using System.Threading;
using System.Collections;
using System.IO;
using System.Diagnostics;
using FileCSV;

using EDRE;

namespace Chart_Recorder
{
	/// <summary>
	/// Runs acquisition. A timer callback queues the index of each process that is due, one worker
	/// thread samples those processes and writes to file and chart, and a second thread acts on
	/// queued event indices by logging, driving digital outputs, sending mail or starting programs.
	/// Most state is static, so every instance shares one process table, both queues and both
	/// flags.
	/// </summary>
	public class workerprocess
	{
		/// <summary>
		/// Size of the process table. It is declared before m_process, so it is set by the time
		/// that array is allocated.
		/// </summary>
		public static int MAX_PROCESSES = 10;
		// The timer and sampling threads fill the queues while the worker threads empty them.
		private static Queue m_processQueue = Queue.Synchronized(new Queue(10));	
		/// <summary>
		/// Holds indices into m_events: TimerWorker adds one on each threshold state change, and
		/// ThreadEventQueue removes them.
		/// </summary>
		private static Queue m_eventQueue = Queue.Synchronized(new Queue(10));	
		/// <summary>
		/// Guards m_run, which both thread loops read after each pass.
		/// </summary>
		private static Mutex m_mutexQueue = new Mutex();
		/// <summary>
		/// Set while a TimerWorker call is running, so only one sample is taken at a time across
		/// all processes and TestSampleSpeed.
		/// </summary>
		private static bool m_busy = false;
		/// <summary>
		/// Guards m_busy.
		/// </summary>
		private static Mutex m_mutex = new Mutex();
		/// <summary>
		/// Event definitions, indexed by the values placed in m_eventQueue.
		/// </summary>
		private static ArrayList m_events = new ArrayList();
		private crTimer m_timer = new crTimer();

		private Thread m_procThread;
		private Thread m_eventThread;
		/// <summary>
		/// Cleared by Stop so that both thread loops exit.
		/// </summary>
		private static bool m_run;				

		private static PROCESS[] m_process = new PROCESS[MAX_PROCESSES];
		/// <summary>
		/// AddProcess, DeleteProcess and ClearProcesses keep this in step with the used flags;
		/// Configure only moves the status to STOP when it is above zero.
		/// </summary>
		private static int m_processCount;			// Count of active processes
		private PROCESS_STATUS m_status;
		/// <summary>
		/// Device specs whose dio port values ThreadEventQueue reads and updates as the current
		/// output state of each port.
		/// </summary>
		private DEVICE_SPEC[] m_devspec;

		private string m_eventfilename;			// Eventlogfilename
		private StreamWriter m_eventLogFile;	// Eventlogfile

		public workerprocess()
		{
			// Timer ticks call the static TimerCheck; the delegate is static, so the last instance
			// constructed is the one that sets it.
			crTimer.trigger = new Trigger(TimerCheck);
		}

		/***********************************************************
		 * Configure()
		 *	Configure Windows
		 ***********************************************************/
		public bool Configure()
		{
			// Reconfiguring is refused while running. Otherwise each used process gets a chart,
			// which is shown and configured with one description per channel, in channel order.
			if(m_status == PROCESS_STATUS.RUN)
				return false;

			for(int i=0;i<MAX_PROCESSES;i++)
			{
				if(m_process[i].used == true)
				{
					if(m_process[i].chart == null)
						m_process[i].chart = new frmChart();
					
					m_process[i].chart.Show();
					m_process[i].output.count = m_process[i].listchan.Count;
					m_process[i].output.title = m_process[i].name;
					m_process[i].output.description.Clear();
					for(int j=0;j<m_process[i].listchan.Count;j++)
						m_process[i].output.description.Add(((INPUT_CHANNEL)m_process[i].listchan[j]).description);

					m_process[i].chart.Configure(m_process[i].output);
				}
			}

			// With no processes the status is left as it was, so Configure alone cannot enable
			// Start.
			if(m_processCount > 0)
				m_status = PROCESS_STATUS.STOP;		// Set to stop
			return true;
		}


		/***********************************************************
		 * ClearProcesses()
		 *	Clear all 
		 ***********************************************************/
		public bool ClearProcesses()
		{
			for(int i=0;i<MAX_PROCESSES;i++)
			{
				if(m_process[i].used == true)
				{
					// Charts are closed and the slots released; the slot data stays until
					// AddProcess overwrites it.
					m_process[i].chart.Close();
					m_process[i].used = false;
				}
			}
			m_processCount = 0;
			return true;
		}

		/***********************************************************
		 * EditEventList()
		 *	Configures list of events
		 ***********************************************************/
		public bool EditEventList(ArrayList events, DEVICE_SPEC[] devspec, string eventfile)
		{
			m_devspec = devspec;
			// ArrayList.Clone is a shallow copy: later adds or removes in the caller's list do not
			// reach the event thread, but both lists refer to the same items.
			m_events = (ArrayList)events.Clone();
			m_eventfilename = eventfile;
			
			// The header row is written only when the file does not exist yet, so an existing log
			// keeps its rows and new events go below them.
			if(File.Exists(m_eventfilename) == false)
			{
				m_eventLogFile = File.CreateText(m_eventfilename);
				m_eventLogFile.WriteLine("Event,Date/Time");
				m_eventLogFile.Close();
			}

			return true;
		}

		/***********************************************************
		 * AddProcess()
		 *	Add a process to the list
		 ***********************************************************/
		public bool AddProcess(PROCESS proc)
		{
			// Find empty spot in list
			for(int i=0;i<MAX_PROCESSES;i++)
			{
				// The first free slot is reused; when all MAX_PROCESSES slots are taken, false is
				// returned.
				if(m_process[i].used == false)	// Found it
				{
					m_process[i] = new PROCESS(proc.name);
					m_process[i].listchan = (ArrayList)proc.listchan.Clone();	// Copy Process list
					m_process[i].chart.Show();
					m_process[i].chart.ChartMax = proc.chartmax;
					m_process[i].chart.ChartMin = proc.chartmin;
					m_process[i].interval = proc.interval;
					// The counter starts equal to the interval, so TimerCheck queues the process
					// on the first tick after Start.
					m_process[i].counter = proc.interval;
					m_process[i].used = true;

					// The path is a plain concatenation of the project directory and proc.file, so
					// any separator must already be part of one of them.
					m_process[i].writefile = new WriteFile(frmMain.m_projectDirectory + proc.file);
					m_process[i].writefile.TimeStamp = true;
					m_process[i].writefile.Append = true;

					m_processCount++;
					return true;
				}
			}
			return false;
		}

		/***********************************************************
		 * DeleteProcess()
		 *	Delete a process from the list by index
		 ***********************************************************/
		public bool DeleteProcess(int index)
		{
			// index is not range checked; an index outside 0 to MAX_PROCESSES-1 throws
			// IndexOutOfRangeException.
			if(m_process[index].used == true)
			{
				m_process[index].used = false;
				// The chart is disposed here, whereas ClearProcesses only closes it.
				m_process[index].chart.Dispose();
				m_processCount--;
				return true;
			}
			else
				return false;
		}

		/***********************************************************
		 * EditProcess()
		 *	Edit a process in the process list
		 ***********************************************************/
		public bool EditProcess(PROCESS proc, int index)
		{
			if(m_process[index].used == true)
			{
				// The data file and the event states are kept. The counter is reset so that the
				// edited process samples on the next tick.
				m_process[index].listchan = (ArrayList)proc.listchan.Clone();	// Copy Process list
				m_process[index].chart.Show();
				m_process[index].chart.ChartMax = proc.chartmax;
				m_process[index].chart.ChartMin = proc.chartmin;
				m_process[index].interval = proc.interval;
				m_process[index].counter = proc.interval;
				m_process[index].name = proc.name;
				return true;
			}
			else
				return false;
		}

		/***********************************************************
		 * Set sampling interval of a process
		 ***********************************************************/
		public void SetInterval(int index, int interval)
		{
			// The counter is not reset. If it already equals or exceeds the new interval, the
			// process is queued on the next tick: counter 5 with new interval 3 gives 3 <= 5.
			m_process[index].interval = interval;
		}

		/***********************************************************
		 * Start()
		 *	Start all processing
		 ***********************************************************/
		public PROCESS_STATUS Start()
		{
			// Only STOP, which is reached through Configure, starts a run; the return value is the
			// status before the call.
			switch(m_status)
			{
				case PROCESS_STATUS.STOP:
					// Counter channels are configured and gated on before any sampling begins.
					DoPreStart();

					// Spawn threads
					m_mutexQueue.WaitOne();
					// m_run must be true before the threads start, or their first check would end
					// them at once.
					m_run = true;
					m_mutexQueue.ReleaseMutex();
					m_procThread = new Thread(new ThreadStart(ThreadQueue)); 
					m_procThread.Name = "Queue processor";
					m_procThread.Start();

					// Reset all process states
					for(int i=0;i<MAX_PROCESSES;i++)
					{
						if(m_process[i].used == true)
						{
							m_process[i].error_count = 0;
							m_process[i].sample_count = 0;
							// event_state is rebuilt with one entry per channel, since TimerWorker
							// indexes it by channel position and queues an event only when the
							// state changes.
							m_process[i].event_state = new EVENT_STATE[m_process[i].listchan.Count];
						}
					}

					// Spawn event processor thread
					m_eventThread = new Thread(new ThreadStart(ThreadEventQueue)); 
					m_eventThread.Name = "Queue processor";
					m_eventThread.Start();

					// Start Timer
					m_busy = false;
					// The timer starts last, so no index is queued before both threads and the
					// event states are ready.
					m_timer.Start();

					m_status = PROCESS_STATUS.RUN;
					return PROCESS_STATUS.STOP;
				case PROCESS_STATUS.NO_CONFIG:
					return PROCESS_STATUS.NO_CONFIG;
				case PROCESS_STATUS.RUN:
					return PROCESS_STATUS.RUN;
				default:
					return PROCESS_STATUS.NO_CONFIG;
			}
		}

		/***********************************************************
		 * DevIndex()
		 ***********************************************************/
		private int DevIndex(int serialnumber)
		{
			// Linear search by serial number; returns -1 when no spec matches.
			for(int i=0;i<m_devspec.Length;i++)
			{
				if(m_devspec[i].serialnumber == serialnumber)
					return i;
			}

			return -1;
		}

		/***********************************************************
		 * DoPreStart()
		 ***********************************************************/
		private void DoPreStart()
		{
			for(int i=0;i<MAX_PROCESSES;i++)
			{
				if(m_process[i].used == true)
				{
					for(int j=0;j<m_process[i].listchan.Count;j++)
					{
						INPUT_CHANNEL chan = (INPUT_CHANNEL)m_process[i].listchan[j];
						// Only counter channels need setup: each is configured with mode and type
						// 0 and its setting1 and setting2 as clock and gate sources, loaded with
						// setting3, then gated on.
						if(chan.chan_type == EDRE.CONSTANT.INPUT_TYPE.CT)
						{
							API.EDRE_CTConfig(chan.serial_number,chan.chan_number,0,0,chan.setting1,chan.setting2);
							API.EDRE_CTWrite(chan.serial_number, chan.chan_number, chan.setting3);
							API.EDRE_CTSoftGate(chan.serial_number, chan.chan_number, 1);
						}
					}
				}
			}
		}

		/***********************************************************
		 * DoPostStart()
		 ***********************************************************/
		private void DoPostStart()
		{
			for(int i=0;i<MAX_PROCESSES;i++)
			{
				if(m_process[i].used == true)
				{
					for(int j=0;j<m_process[i].listchan.Count;j++)
					{
						INPUT_CHANNEL chan = (INPUT_CHANNEL)m_process[i].listchan[j];
						// Gates off every counter channel that DoPreStart gated on.
						if(chan.chan_type == EDRE.CONSTANT.INPUT_TYPE.CT)
							API.EDRE_CTSoftGate(chan.serial_number, chan.chan_number, 0);
					}
				}
			}
		}

		/***********************************************************
		 * Stop()
		 *	Stop all processing
		 ***********************************************************/
		public PROCESS_STATUS Stop()
		{
			switch(m_status)
			{
				case PROCESS_STATUS.STOP:
					return PROCESS_STATUS.STOP;
				case PROCESS_STATUS.NO_CONFIG:
					return PROCESS_STATUS.NO_CONFIG;
				case PROCESS_STATUS.RUN:
					// Kill spawned threads
					m_mutexQueue.WaitOne();
					m_run = false;
					m_mutexQueue.ReleaseMutex();

					// wait for threads to terminate
					m_procThread.Join();
					m_eventThread.Join();

					// Stop timer
					m_timer.Stop();

					m_status = PROCESS_STATUS.STOP;		// Set to stop
					// Returns the previous status, once both threads have seen m_run cleared.
					return PROCESS_STATUS.RUN;
				default:
					return PROCESS_STATUS.NO_CONFIG;
			}
		}

		/***********************************************************
		 * ClearList()
		 *	Clear list of specified process
		 ***********************************************************/
		public bool ClearList(int process)
		{
			// The channel list is emptied without checking the used flag.
			m_process[process].listchan.Clear();
			return true;
		}

		/***********************************************************
		 * AddChannel()
		 *	Add channel to process index list
		 ***********************************************************/
		public bool AddChannel(int index, INPUT_CHANNEL chan)
		{
			// Channels are appended only to a used slot, at the end of its live list.
			if(m_process[index].used == false)
				return false;
			m_process[index].listchan.Add(chan);
			return true;
		}

		/***********************************************************
		 * TestSampleSpeed()
		 ***********************************************************/
		public long TestSampleSpeed()
		{
			DateTime initial, final;
			long max = 0;
			long[] testrun = new long[100];

			// Each run takes a real sample of process 0, so it also writes to that process's file
			// and chart; the slowest of the 100 runs is kept.
			for(int i=0;i<100;i++)
			{
				initial = DateTime.Now;
				TimerWorker(m_process[0]);
				final = DateTime.Now;
				testrun[i] = final.Ticks - initial.Ticks;

				if(testrun[i] > max)
					max = testrun[i];
			}

			// Ticks are 100 ns, so dividing by TicksPerMillisecond gives milliseconds; the integer
			// division happens before the 1.1 margin, e.g. 123456 ticks gives 12 ms, then 13.
			return (long)(max / TimeSpan.TicksPerMillisecond * 1.1);
		}

		/***********************************************************
		 * GetCount()
		 *	Get error count
		 ***********************************************************/
		public int GetErrorCount(int index)
		{
			// Counts intervals that came due while the previous sample of this process was still
			// queued or running.
			return m_process[index].error_count;
		}

		/***********************************************************
		 * GetSampleCount()
		 *	Get sample count
		 ***********************************************************/
		public int GetSampleCount(int index)
		{
			// ThreadQueue increments this after every TimerWorker call, including calls that
			// returned early.
			return m_process[index].sample_count;
		}

		/***********************************************************
		 * TimerCheck()
		 *	Main Timer callback
		 ***********************************************************/
		public static void TimerCheck()
		{
			// Each tick advances the counter of every used process. The counter is reset to 0 and
			// then incremented, so starting from counter equal to interval 3, the process is
			// queued on ticks 1, 4, 7 and so on.
			for(int i=0;i<MAX_PROCESSES;i++)
			{
				if(m_process[i].used == true)
				{
					if(m_process[i].interval <= m_process[i].counter)
					{
						// ThreadQueue clears busy only after the sample finishes, so a process
						// that is due but still busy counts as a missed sample and is never queued
						// twice.
						if(m_process[i].busy == true)	// Check missed process
						{
							m_process[i].error_count++;
							m_process[i].counter = 0;
							Console.WriteLine("fail " + i.ToString());
						}
						else
						{
							m_process[i].busy = true;
							m_process[i].counter = 0;
							m_processQueue.Enqueue(i);	// Submit process request
						}
					}
					m_process[i].counter++;
				}
			}
		}

		/***********************************************************
		 * ThreadEventQueue()
		 ***********************************************************/
		public void ThreadEventQueue()
		{
			EVENT ev;
			DateTime time;
			int chanvalue;
			bool repeat;
			string log;

			while(true)
			{
				// Process Que
				while(m_eventQueue.Count > 0)
				{
					int val = (int)m_eventQueue.Dequeue();
					// Negative values are dequeued and ignored.
					if(val >= 0)
					{
						Console.WriteLine("Event " + val.ToString());
						ev = (EVENT)m_events[val];

						// log event
						time = DateTime.Now;
						log = ev.description + "," + time.ToString();
						try
						{
							// The log is opened and closed for each event. A failed write is only
							// printed, so the actions below still run.
							m_eventLogFile = File.AppendText(m_eventfilename);
							m_eventLogFile.WriteLine(log);
							m_eventLogFile.Close();
						}
						catch (Exception ex)
						{
							Console.WriteLine("Error - " + ex.ToString());
						}

						if(ev.hardwareActive == true)
						{
							// Update channel value
							chanvalue = m_devspec[DevIndex(ev.serial_number)].dio[ev.port_number].dio;
							// The new port value is the stored value with bit chan_number set or
							// cleared: stored 0b0001 with chan_number 2 becomes 0b0101 when
							// triggered.
							if(ev.trigger == true)
								chanvalue |= 1 << ev.chan_number;
							else
								chanvalue &= ~(1 << ev.chan_number);

							if(ev.pulse == true)	// Reset state after a short delay
							{
								// A pulse writes the changed value, waits about 1 ms, then
								// rewrites the stored value, which was not updated, so the port
								// returns to its earlier state.
								API.EDRE_DioWrite(ev.serial_number, ev.port_number, chanvalue);
								Thread.Sleep(1);
								chanvalue = m_devspec[DevIndex(ev.serial_number)].dio[ev.port_number].dio;
								API.EDRE_DioWrite(ev.serial_number, ev.port_number, chanvalue);
							}
							else
							{// Just write the value & update.
								API.EDRE_DioWrite(ev.serial_number, ev.port_number, chanvalue);
								// Storing the value means later events on the same port build on
								// this state instead of undoing it.
								m_devspec[DevIndex(ev.serial_number)].dio[ev.port_number].dio = chanvalue;
							}
						}

						if(ev.emailActive == true)
						{
							// Configure Email settings
							Settings SettingData = new Settings(ev.SMTP,ev.emailReceiver,ev.subject,ev.emailSender);
							SettingData.Sendmail(ev.message);
						}

						if(ev.softwareActive == true)
						{
							try
							{
								// A failure to start the program is caught and printed; a program
								// that does start is not waited for.
								Process process = new Process();
								
								process.StartInfo.WorkingDirectory = ev.directory;

								// Enter the executable to run, including the complete path
								process.StartInfo.FileName =  ev.application;
								process.StartInfo.Arguments =	ev.argument;

								// Do you want to show a console window?
								process.StartInfo.CreateNoWindow = false;

								process.Start();
							}
							catch (Exception ex)
							{
								Console.WriteLine("Error - " + ex.ToString());
							}
							
						}
					}
				}

				// m_run is checked only after the queue is drained and a sleep of about 1 ms, so
				// shutdown takes at most one pass.
				Thread.Sleep(1);			// Other processes
				m_mutexQueue.WaitOne();
				repeat = m_run;
				m_mutexQueue.ReleaseMutex();
				if(repeat == false)
					break;
			}
		}

		/***********************************************************
		 * ThreadQueue()
		 *	Main worker thread
		 ***********************************************************/
		public void ThreadQueue()
		{
			while(true)
			{
				// Process Que
				while(m_processQueue.Count > 0)
				{
					int val = (int)m_processQueue.Dequeue();
					Console.WriteLine(val.ToString());
					// Samples run on this thread one at a time, in queue order. Clearing busy
					// afterwards lets TimerCheck queue the process again.
					TimerWorker(m_process[val]);
					m_process[val].sample_count++;
					m_process[val].busy = false;
				}

				Thread.Sleep(1);			// Other processes
				m_mutexQueue.WaitOne();
				bool repeat = m_run;
				m_mutexQueue.ReleaseMutex();
				if(repeat == false)
					break;
			}
		}

		/***********************************************************
		 * TimerWorker()
		 *	Timer callback 
		 ***********************************************************/
		public static void TimerWorker(PROCESS proc)
		{
			float[] results;
			int chanvalue;
			int nInput;
			int nStatus = 0;

			// If busy flag is set then ignore this timer callback
			m_mutex.WaitOne();
			// A call made while another is running returns at once, without sampling or writing
			// anything.
			if(m_busy)
			{
				m_mutex.ReleaseMutex();
				Console.WriteLine("Fail - " + proc.name);
				return;
			}
			m_busy = true;
			m_mutex.ReleaseMutex();

			// Acquire the data
			results = new float[proc.listchan.Count];
			chanvalue = 0;
			nStatus = 0;
			for(nInput=0;nInput<proc.listchan.Count;nInput++)
			{
				INPUT_CHANNEL chan = (INPUT_CHANNEL)proc.listchan[nInput];
				switch(chan.chan_type)
				{
					case EDRE.CONSTANT.INPUT_TYPE.DIO:
						nStatus = API.EDRE_DioRead(chan.serial_number,chan.chan_number,ref chanvalue);
						// Reads the whole port and keeps one bit: port value 0b0100 with setting1
						// 2 gives 1.
						results[nInput] = ((chanvalue & (1 << chan.setting1)) >> chan.setting1);
						break;
					case EDRE.CONSTANT.INPUT_TYPE.ADC:
						nStatus = API.EDRE_ADSingle(chan.serial_number,chan.chan_number,chan.setting2,chan.setting1,ref chanvalue);
						// The API names this value uVoltage; dividing by 1,000,000 gives volts,
						// e.g. 2500000 becomes 2.5.
						results[nInput] = chanvalue/1000000.0f;
						break;
					case EDRE.CONSTANT.INPUT_TYPE.CT:
						nStatus = API.EDRE_CTRead(chan.serial_number,chan.chan_number,ref chanvalue);
						results[nInput] = chanvalue;
						break;
					case EDRE.CONSTANT.INPUT_TYPE.TMP:
						int boardid;
						int brdtype = API.EDRE_Query(chan.serial_number, EDRE.QUERY.BRDTYPE, 0);
						// Boards with a type below the serial and USB codes (0x1000) have one
						// cold-junction channel; others have one per group of 8 thermocouple
						// channels.
						if(brdtype < BOARDTYPE.EDRE_SRL_DEVOFFSET)	// For UDAC boards
						{
							boardid = API.EDRE_Query(chan.serial_number, EDRE.QUERY.ADAMBCHAN, 0);
						}
						else
						{
							boardid = API.EDRE_Query(chan.serial_number, EDRE.QUERY.ADAMBCHAN, chan.chan_number/8);
						}
						int cjc = 0;
						// The cold-junction reading is converted by EDRE_CalcCJCmC and passed as
						// the ambient value to the thermocouple calculation.
						nStatus = API.EDRE_ADSingle(chan.serial_number,boardid,0,0,ref cjc);
						int cjctotal = API.EDRE_CalcCJCmC(cjc);

						nStatus = API.EDRE_ADSingle(chan.serial_number,chan.tmp_offset + chan.chan_number,0,0,ref chanvalue);
						if(chan.setting1 == 9)	// RTD Sensor
						{
							results[nInput] = API.EDRE_CalcRTDmC(chanvalue);
						}
						else
						{
							results[nInput] = API.EDRE_CalcTCmC(chan.setting1,chanvalue,cjctotal);													
						}
						// The EDRE_Calc results carry an mC suffix; dividing by 1000 scales them,
						// e.g. 23500 becomes 23.5.
						results[nInput] = results[nInput]/ 1000;
						break;
				}
				// Only the status of the last driver call is tested (for TMP, the channel read).
				// On failure the unscaled value is still stored and written, and event checks are
				// skipped.
				if(nStatus == 0)
				{
					// Apply scale & offset
					results[nInput] = results[nInput]*chan.multiplier + chan.offset;
			
					// Process events
					if(chan.eventActive == true)
					{
						// An event fires only on a state change. A value at or above event_high,
						// at or below event_low, or strictly between the two queues that state's
						// event index once, and nothing more is queued until the state changes
						// again.
						if(results[nInput] >= chan.event_high && proc.event_state[nInput] != EVENT_STATE.high)
						{	// high
							proc.event_state[nInput] = EVENT_STATE.high;
							m_eventQueue.Enqueue(chan.event_high_index);
						}
						else if(results[nInput] <= chan.event_low && proc.event_state[nInput] != EVENT_STATE.low)
						{	// low
							proc.event_state[nInput] = EVENT_STATE.low;
							m_eventQueue.Enqueue(chan.event_low_index);
						}
						else if(results[nInput] < chan.event_high && results[nInput] > chan.event_low && proc.event_state[nInput] != EVENT_STATE.normal)
						{	// normal
							proc.event_state[nInput] = EVENT_STATE.normal;
							m_eventQueue.Enqueue(chan.event_default_index);
						}
					}
				}
			}

			// All channel results go to the file and the chart together, including values whose
			// read failed.
			proc.writefile.AddToFile(ref results,(ulong)proc.listchan.Count, proc.listchan.Count); 
			proc.chart.AddData(results);

			// Clear busy flag
			m_mutex.WaitOne();
			m_busy = false;
			m_mutex.ReleaseMutex();			
		}
	}
}
