namespace Chart_Recorder
{
    using System;
    using System.Threading;

    /// <summary>
    /// Polls the clock on its own thread and fires the static trigger once per interval; all
    /// instances share the static state, so only one timer can run at a time.
    /// </summary>
    public class crTimer
    {
        public static Chart_Recorder.Trigger trigger;
        private static long _interval;
        private static float _counter;
        private Thread t;
        private static bool _run;
        private static Mutex mut = new Mutex();

        public crTimer()
        {
            _interval = 1000000L;
        }

        public void ThreadProc()
        {
            bool flag;
            DateTime now;
            DateTime time2;
            long z = 0L;
            now = DateTime.Now;
            do
            {
                time2 = DateTime.Now;
                // The late overshoot z shortens the next wait, so drift does not pile up over many
                // ticks.
                if ((time2.Ticks - now.Ticks) >= (_interval - z))
                {
                    // Example: interval 1,000,000 ticks and 1,030,000 elapsed gives z 30,000, so
                    // the next tick waits 970,000.
                    z = (time2.Ticks - now.Ticks) - (_interval - z);
                    // Adds elapsed time in whole intervals, so a late tick counts as slightly more
                    // than one.
                    _counter += ((float) (time2.Ticks - now.Ticks)) / _interval;
                    // BeginInvoke does not wait for the handler, so a slow sampling step never
                    // holds up the timer loop.
                    trigger.BeginInvoke(null, null);
                    now = time2;
                }
                // Sleeping 1 ms keeps the poll loop from spinning a whole core; it also limits how
                // exactly a tick can land.
                Thread.Sleep(1);
                // The run flag is read under the mutex that Stop uses to clear it.
                mut.WaitOne();
                flag = _run;
                mut.ReleaseMutex();
            }
            while (flag);
        }

        /// <summary>
        /// Calling Start while already running starts a second thread over the same static state.
        /// </summary>
        public void Start()
        {
            mut.WaitOne();
            _counter = 0f;
            _run = true;
            mut.ReleaseMutex();
            this.t = new Thread(new ThreadStart(this.ThreadProc));
            this.t.Name = "Chart Recorder Timer";
            this.t.Start();
        }

        /// <summary>
        /// Join waits for the loop to see the cleared flag; the mutex is let go first so the loop
        /// can take it.
        /// </summary>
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
                mut.ReleaseMutex();
                this.t.Join();
            }
        }

        /// <summary>
        /// Interval is in milliseconds; one millisecond is 10,000 DateTime ticks (0x2710).
        /// </summary>
        public long Interval
        {
            get
            {
                return (_interval / 0x2710L);
            }
            set
            {
                // Values below 100 ms are raised to 100 ms, so the timer never fires more than ten
                // times a second.
                if (value < 100L)
                {
                    value = 100L;
                }
                _interval = value * 0x2710L;
            }
        }
    }
}
