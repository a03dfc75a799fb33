namespace Chart_Recorder
{
    using System.Collections;

    /// <summary>
    /// One recording process; it is a struct, so copies share the list, chart and writer but not
    /// the counters or flags.
    /// </summary>
    public struct PROCESS
    {
        public string name;
        public string file;
        public ArrayList listchan;
        public int interval;
        public int counter;
        public frmChart chart;
        public int chartmax;
        public int chartmin;
        public bool busy;
        public OUTPUT_SETUP output;
        public int error_count;
        public int sample_count;
        public bool used;
        public EVENT_STATE[] event_state;
        public FileCSV.WriteFile writefile;
        public PROCESS(string des)
        {
            name = des;
            // The settings file name is the process name plus ".crs".
            file = name + ".crs";
            output = new OUTPUT_SETUP(name);
            listchan = new ArrayList();
            counter = 0;
            // Default sample interval of 50; the timer itself will not tick faster than every 100
            // ms.
            interval = 50;
            chart = new frmChart();
            error_count = 0;
            sample_count = 0;
            busy = false;
            used = false;
            // Starts with an empty event array rather than null, so loops over it need no null
            // check.
            event_state = new EVENT_STATE[0];
            writefile = new FileCSV.WriteFile();
            // Default chart axis runs from -10 to 10.
            chartmax = 10;
            chartmin = -10;
        }
    }

    /// <summary>
    /// A project holds at most ten process names in the fixed array.
    /// </summary>
    public struct PROJECT
    {
        public string name;
        public string file;
        public string log;
        public int processCount;
        public string[] processname;
        public string eventname;
        public PROJECT(string n)
        {
            name = n;
            file = "";
            log = "";
            processCount = 0;
            processname = new string[10];
            eventname = "";
        }
    }
}
