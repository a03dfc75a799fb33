/*
 * Runs a background thread that checks the clock about once a millisecond and, each time the
 * interval has passed, fires the static trigger delegate without waiting for it to finish. Start
 * resets the shared state and launches the thread; Stop clears the run flag under the mutex and
 * joins the thread. Every field but the thread is static, so all instances share one interval,
 * counter, run flag and callback.
 */
namespace Chart_Recorder
{
    using System;
    using System.Threading;

    public class crTimer
    {
        public static Chart_Recorder.Trigger trigger;
        private static long _interval;
        private static float _counter;
        private Thread thread;
        private static bool _run;
        private static Mutex mut = new Mutex();

        public crTimer()
        {
            // The default of 1,000,000 ticks is what Interval reports as 100 ms.
            _interval = 1000000L;
        }

        public void ThreadProc()
        {
            bool run;
            DateTime last;
            DateTime now;
            long overshoot = 0L;
            last = DateTime.Now;
            do
            {
                now = DateTime.Now;
                // The late overshoot shortens the next wait, so drift does not pile up over many
                // ticks.
                if ((now.Ticks - last.Ticks) >= (_interval - overshoot))
                {
                    // Example: interval 1,000,000 ticks and 1,030,000 elapsed gives an overshoot of
                    // 30,000, so the next tick waits 970,000.
                    overshoot = (now.Ticks - last.Ticks) - (_interval - overshoot);
                    // _counter adds the elapsed time as a fraction of the interval, e.g. 1,030,000
                    // ticks over 1,000,000 adds 1.03.
                    _counter += ((float) (now.Ticks - last.Ticks)) / _interval;
                    // trigger must be set before Start; BeginInvoke returns at once, so a handler
                    // slower than the interval overlaps the next call.
                    trigger.BeginInvoke(null, null);
                    // A tick more than a whole interval late leaves the next threshold below zero,
                    // e.g. 2,500,000 elapsed against 1,000,000 gives an overshoot of 1,500,000, so
                    // the next pass fires at once.
                    last = now;
                }
                Thread.Sleep(1);
                mut.WaitOne();
                run = _run;
                mut.ReleaseMutex();
            }
            while (run);
        }

        public void Start()
        {
            mut.WaitOne();
            _counter = 0f;
            _run = true;
            mut.ReleaseMutex();
            this.thread = new Thread(new ThreadStart(this.ThreadProc));
            this.thread.Name = "Chart Recorder Timer";
            this.thread.Start();
        }

        public void Stop()
        {
            mut.WaitOne();
            if (!_run)
            {
                mut.ReleaseMutex();
            }
            else
            {
                _run = false;
                // The mutex is released before Join because the loop needs it to read _run;
                // holding it here would leave both threads waiting.
                mut.ReleaseMutex();
                this.thread.Join();
            }
        }

        /// <summary>
        /// Interval is in milliseconds; _interval holds the same time in DateTime ticks.
        /// </summary>
        public long Interval
        {
            get
            {
                return (_interval / TimeSpan.TicksPerMillisecond);
            }
            set
            {
                // Values under 100 ms are raised to 100, so setting 50 stores 1,000,000 ticks.
                if (value < 100L)
                {
                    value = 100L;
                }
                _interval = value * TimeSpan.TicksPerMillisecond;
            }
        }
    }
}
