namespace Chart_Recorder
{
    using System.Collections;
    using EDRE;

    /// <summary>
    /// The timer's tick callback.
    /// </summary>
    public delegate void Trigger();

    /// <summary>
    /// A new worker has no configuration; it stops once a process exists and runs between Start
    /// and Stop.
    /// </summary>
    public enum PROCESS_STATUS
    {
        NO_CONFIG,
        STOP,
        RUN
    }

    /// <summary>
    /// The band a channel was last seen in; none, the first, counts any band as a new crossing.
    /// </summary>
    public enum EVENT_STATE
    {
        none,
        high,
        low,
        normal
    }

    public struct EMAIL
    {
        public string smtp;
        public string to;
        public string subject;
        public string from;
    }

    /// <summary>
    /// One digital port: the value last written to it, and its direction as BuildResourceList
    /// codes it (0 none, 1 in, 2 out, 3 in and out).
    /// </summary>
    public struct DEV_DIO
    {
        public int dio;
        public int used;
        public int status;
    }

    /// <summary>
    /// One board as the driver reports it.
    /// </summary>
    public struct DEVICE_SPEC
    {
        public int serialnumber;
        public int ADC_count;
        public int DAC_count;
        public int DIO_count;
        public int CT_count;
        public int TMP_count;
        public int tmp_offset;
        public BOARDTYPE.BUS_TYPE bustype;
        public DEV_DIO[] dio;
    }

    /// <summary>
    /// One channel of a process; the settings mean what the channel type gives them (digital:
    /// line; analog: mode and range; counter: clock, gate and value; temperature: probe and units).
    /// </summary>
    public struct INPUT_CHANNEL
    {
        public string description;
        public int serial_number;
        public CONSTANT.INPUT_TYPE chan_type;
        public int chan_number;
        public int tmp_offset;
        public int setting1;
        public int setting2;
        public int setting3;
        public bool eventActive;
        public int event_high_index;
        public int event_low_index;
        public int event_default_index;
        public double event_high;
        public double event_low;
        public float offset;
        public float multiplier;
    }

    /// <summary>
    /// What an event does: set a line of an output port, send an e-mail, start a program.
    /// </summary>
    public struct EVENT
    {
        public bool hardwareActive;
        public int serial_number;
        public int port_number;
        public int chan_number;
        public CONSTANT.INPUT_TYPE chan_type;
        public string description;
        public bool pulse;
        public bool trigger;
        public bool emailActive;
        public string SMTP;
        public string emailSender;
        public string emailReceiver;
        public string subject;
        public string message;
        public bool softwareActive;
        public string directory;
        public string application;
        public string argument;
        /// <summary>
        /// An event that does nothing yet: its texts empty, its flags and numbers zero.
        /// </summary>
        public EVENT(string d)
        {
            this = new EVENT();
            description = d;
            SMTP = emailSender = emailReceiver = subject = message = "";
            directory = application = argument = "";
        }
    }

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
            processname = new string[workerprocess.MAX_PROCESSES];
            eventname = "";
        }
    }
}
