/*
 * Runs the main window of a chart recorder. It keeps one project, a fixed set of process slots and
 * an event list in static fields, and its menus and toolbar create, open, save and close that
 * project and add, edit or delete processes. Each process change is passed to the workerprocess
 * instance and followed by a Configure call, and Start and Stop are also handed to that instance.
 * SaveProject writes an XML-serialized project file, one events.cre file and one .crc file per
 * used process into a folder named after the project, and LoadProject reads them back into the
 * same fields. Most actions are recorded through AddHistory, which feeds both the on-screen list
 * and the project log, and a one-second timer shows the selected process's counts and the run
 * time.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using FileCSV;

using EagleChart;
using EDRE;

namespace Chart_Recorder
{
	/// <summary>
	/// Holds all of the application's state. The static project, slot and event fields are reset by
	/// CloseProject and the New project handler, not by creating a new form.
	/// </summary>
	public class frmMain : Form
	{
		
		private MainMenu mainMenu;
		private XmlTextWriter m_xmlwrite = new XmlTextWriter(Console.Out);

		//Param
		public static DEVICE_SPEC[] m_DeviceSpec;
		
        /// <summary>
        /// Fixed array of MAX_PROCESSES process slots, and a slot counts only while its used flag
        /// is set. The slot index is also the position of its edtN and delN menu items and the
        /// index passed to the worker, so slots are not shifted when one is deleted.
        /// </summary>
        private static PROCESS[] m_process = new PROCESS[workerprocess.MAX_PROCESSES];
		/// <summary>
		/// The current project record. SaveProject serializes it whole as the project file, and
		/// LoadProject uses its processname and processCount fields to find the process files.
		/// </summary>
		private static PROJECT m_project;
		/// <summary>
		/// Events of the current project, stored as EVENT items. The list is written to events.cre,
		/// given to the worker on start and to the event and process dialogs, and replaced as a
		/// whole when the event editor is accepted.
		/// </summary>
		private static ArrayList m_events = new ArrayList();

		/// <summary>
		/// Port status codes that BuildResourceList stores in each DEV_DIO.status, translated from
		/// the CONSTANT values the device query returns.
		/// </summary>
		private const int DIO_NONE = 0;
		private const int DIO_IN = 1;
		private const int DIO_OUT = 2;
		private const int DIO_INANDOUT = 3;

		/// <summary>
		/// Runs the acquisition. It receives each added, edited or deleted process by slot, and
		/// every such change in this form is followed by a Configure call.
		/// </summary>
		private workerprocess m_workerProcess = new workerprocess();
		/// <summary>
		/// Number of used slots. AddProcess depends on it matching the used flags, and it is copied
		/// into m_project.processCount after each add or delete so that the saved project file
		/// agrees with it.
		/// </summary>
		private int m_processCount;
		/// <summary>
		/// Opened, written and closed inside each call that uses it, so no log handle stays open
		/// between history entries.
		/// </summary>
		private StreamWriter m_projectLogFile;
		/// <summary>
		/// Base folder for projects, where each project's folder is this path plus the project
		/// name. Save As replaces it with the folder of the chosen file.
		/// </summary>
		private string m_rootDirectory;
		private MenuItem menuItem1;
		private MenuItem menuItem3;
		private MenuItem menuItem6;
		private MenuItem menuItem11;
		private MenuItem menuItem15;
		private MenuItem menuItem16;
		private MenuItem menuItem17;
		private MenuItem btnAddProcess;
		private MenuItem menuItem21;
		private MenuItem btnEditProcess;
        private MenuItem btnDelProcess;
        private MenuItem menuItem24;
		private System.Diagnostics.Process process1;
		private MenuItem btnStart;
		private MenuItem btnStop;
		private OpenFileDialog openFileDialog1;
		private SaveFileDialog saveFileDialog1;
		private MenuItem btnnewproject;
	/// <summary>
	/// Folder of the current project. Every assignment ends it with a directory separator, because
	/// file names are appended to it by plain string concatenation.
	/// </summary>
	public static string m_projectDirectory;
		private GroupBox groupBox1;
		private Label label1;
		private Label lblPrName;
		private Label label2;
		private Label lblProcessCount;
		private Label label3;
		private Label label4;
		private Label lblFilename;
		private Label lblLogFile;
		private GroupBox groupBox2;
		private ListBox listHistory;
		private MenuItem edt0;
		private MenuItem edt1;
		private MenuItem edt2;
		private MenuItem edt3;
		private MenuItem edt4;
		private MenuItem edt5;
		private MenuItem edt6;
		private MenuItem edt7;
		private MenuItem edt8;
		private MenuItem edt9;
		private MenuItem mnuProject;
		private MenuItem del0;
		private MenuItem del1;
		private MenuItem del2;
		private MenuItem del3;
		private MenuItem del4;
		private MenuItem del5;
		private MenuItem del6;
		private MenuItem del7;
		private MenuItem del8;
		private MenuItem del9;
		private ToolBar toolBar1;
		private ImageList imageList1;
		private MenuItem mnuEvents;
		private MenuItem menuItem8;
		private MenuItem mnuSave;
		private MenuItem mnuSaveAs;
		private ToolBarButton toolBarOpen;
		private ToolBarButton toolBarSave;
		private ToolBarButton toolBarSpace1;
		private ToolBarButton toolBarStart;
		private ToolBarButton toolBarStop;
		private MenuItem btnExit;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Set by OnStart. timer1_Tick subtracts it from the current time to show the run duration.
		/// </summary>
		private DateTime m_starttime;
		/// <summary>
		/// True from a successful start until a successful stop. New, Open, Close and Save As
		/// refuse to run while it is set, and the timer updates the duration only while it is set.
		/// </summary>
		private bool m_started = false;
		private GroupBox groupBox3;
		private ComboBox cbbProcess;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label lblError;
		private Label lblSamples;
		private MenuItem btnOpenProject;
		private MenuItem btnCloseProject;
		private Label label8;
		private Label lblStartTime;
		private Label label9;
		private Label lblDuration;
		private MenuItem mnuView;
		private MenuItem menuItem2;
		private MenuItem mnuHelp;
		private MenuItem mnuAbout;
		private MenuItem menuItem4;
		private MenuItem mnuDO;
		private IContainer components;

		/// <summary>
		/// The controls must exist before anything writes to them, and the root folder and device
		/// list are filled here, before any menu handler can use them.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			LoadData();
			BuildResourceList();
		}
		//*****************************************************************************************************
		// Initialisation
		//*****************************************************************************************************
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the menus, toolbar, labels and timer. The items edt0 to edt9 and del0 to del9
		/// start hidden with placeholder text; UpdateDisplayInfo shows one of each per used slot
		/// and sets its text to the process name, which the click handlers match. The Project menu
		/// starts disabled, timer1 ticks every 1000 ms from the start, and the order of the toolbar
		/// buttons fixes the indexes that toolBar1_ButtonClick switches on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.btnnewproject = new System.Windows.Forms.MenuItem();
			this.btnOpenProject = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.btnCloseProject = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.btnExit = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuProject = new System.Windows.Forms.MenuItem();
			this.btnAddProcess = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.btnEditProcess = new System.Windows.Forms.MenuItem();
			this.edt0 = new System.Windows.Forms.MenuItem();
			this.edt1 = new System.Windows.Forms.MenuItem();
			this.edt2 = new System.Windows.Forms.MenuItem();
			this.edt3 = new System.Windows.Forms.MenuItem();
			this.edt4 = new System.Windows.Forms.MenuItem();
			this.edt5 = new System.Windows.Forms.MenuItem();
			this.edt6 = new System.Windows.Forms.MenuItem();
			this.edt7 = new System.Windows.Forms.MenuItem();
			this.edt8 = new System.Windows.Forms.MenuItem();
			this.edt9 = new System.Windows.Forms.MenuItem();
			this.btnDelProcess = new System.Windows.Forms.MenuItem();
			this.del0 = new System.Windows.Forms.MenuItem();
			this.del1 = new System.Windows.Forms.MenuItem();
			this.del2 = new System.Windows.Forms.MenuItem();
			this.del3 = new System.Windows.Forms.MenuItem();
			this.del4 = new System.Windows.Forms.MenuItem();
			this.del5 = new System.Windows.Forms.MenuItem();
			this.del6 = new System.Windows.Forms.MenuItem();
			this.del7 = new System.Windows.Forms.MenuItem();
			this.del8 = new System.Windows.Forms.MenuItem();
			this.del9 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuEvents = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.btnStart = new System.Windows.Forms.MenuItem();
			this.btnStop = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuDO = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.process1 = new System.Diagnostics.Process();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblDuration = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblLogFile = new System.Windows.Forms.Label();
			this.lblFilename = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblProcessCount = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblPrName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.listHistory = new System.Windows.Forms.ListBox();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarSpace1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarStart = new System.Windows.Forms.ToolBarButton();
			this.toolBarStop = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblSamples = new System.Windows.Forms.Label();
			this.lblError = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cbbProcess = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem3,
				this.mnuView,
				this.mnuProject,
				this.menuItem6,
				this.menuItem1});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.btnnewproject,
				this.btnOpenProject,
				this.menuItem11,
				this.btnCloseProject,
				this.mnuSave,
				this.mnuSaveAs,
				this.menuItem15,
				this.menuItem16,
				this.menuItem17,
				this.btnExit});
			this.menuItem3.Text = "&File";
			// 
			// btnnewproject
			// 
			this.btnnewproject.Index = 0;
			this.btnnewproject.Text = "&New project";
			this.btnnewproject.Click += new System.EventHandler(this.btnnewproject_Click);
			// 
			// btnOpenProject
			// 
			this.btnOpenProject.Index = 1;
			this.btnOpenProject.Text = "&Open project";
			this.btnOpenProject.Click += new System.EventHandler(this.btnOpenProject_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 2;
			this.menuItem11.Text = "-";
			// 
			// btnCloseProject
			// 
			this.btnCloseProject.Index = 3;
			this.btnCloseProject.Text = "&Close project";
			this.btnCloseProject.Click += new System.EventHandler(this.btnCloseProject_Click);
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 4;
			this.mnuSave.Text = "&Save project";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuSaveAs
			// 
			this.mnuSaveAs.Index = 5;
			this.mnuSaveAs.Text = "Save project &As...";
			this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 6;
			this.menuItem15.Text = "-";
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 7;
			this.menuItem16.Text = "Recent pro&jects";
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 8;
			this.menuItem17.Text = "-";
			// 
			// btnExit
			// 
			this.btnExit.Index = 9;
			this.btnExit.Text = "E&xit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// mnuView
			// 
			this.mnuView.Index = 1;
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem2});
			this.mnuView.Text = "&View";
			this.mnuView.Visible = false;
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "&View status";
			// 
			// mnuProject
			// 
			this.mnuProject.Enabled = false;
			this.mnuProject.Index = 2;
			this.mnuProject.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.btnAddProcess,
				this.menuItem21,
				this.btnEditProcess,
				this.btnDelProcess,
				this.menuItem8,
				this.mnuEvents,
				this.menuItem24});
			this.mnuProject.Text = "Project";
			// 
			// btnAddProcess
			// 
			this.btnAddProcess.Index = 0;
			this.btnAddProcess.Text = "&Add process";
			this.btnAddProcess.Click += new System.EventHandler(this.btnAddProcess_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 1;
			this.menuItem21.Text = "-";
			// 
			// btnEditProcess
			// 
			this.btnEditProcess.Index = 2;
			this.btnEditProcess.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.edt0,
				this.edt1,
				this.edt2,
				this.edt3,
				this.edt4,
				this.edt5,
				this.edt6,
				this.edt7,
				this.edt8,
				this.edt9});
			this.btnEditProcess.Text = "&Edit process";
			this.btnEditProcess.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt0
			// 
			this.edt0.Index = 0;
			this.edt0.Text = "edt0";
			this.edt0.Visible = false;
			this.edt0.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt1
			// 
			this.edt1.Index = 1;
			this.edt1.Text = "edt1";
			this.edt1.Visible = false;
			this.edt1.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt2
			// 
			this.edt2.Index = 2;
			this.edt2.Text = "edt2";
			this.edt2.Visible = false;
			this.edt2.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt3
			// 
			this.edt3.Index = 3;
			this.edt3.Text = "edt3";
			this.edt3.Visible = false;
			this.edt3.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt4
			// 
			this.edt4.Index = 4;
			this.edt4.Text = "edt4";
			this.edt4.Visible = false;
			this.edt4.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt5
			// 
			this.edt5.Index = 5;
			this.edt5.Text = "edt5";
			this.edt5.Visible = false;
			this.edt5.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt6
			// 
			this.edt6.Index = 6;
			this.edt6.Text = "edt6";
			this.edt6.Visible = false;
			this.edt6.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt7
			// 
			this.edt7.Index = 7;
			this.edt7.Text = "edt7";
			this.edt7.Visible = false;
			this.edt7.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt8
			// 
			this.edt8.Index = 8;
			this.edt8.Text = "edt8";
			this.edt8.Visible = false;
			this.edt8.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// edt9
			// 
			this.edt9.Index = 9;
			this.edt9.Text = "edt9";
			this.edt9.Visible = false;
			this.edt9.Click += new System.EventHandler(this.btnEditProcess_Click);
			// 
			// btnDelProcess
			// 
			this.btnDelProcess.Index = 3;
			this.btnDelProcess.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.del0,
				this.del1,
				this.del2,
				this.del3,
				this.del4,
				this.del5,
				this.del6,
				this.del7,
				this.del8,
				this.del9});
			this.btnDelProcess.Text = "&Delete process";
			// 
			// del0
			// 
			this.del0.Index = 0;
			this.del0.Text = "del0";
			this.del0.Visible = false;
			this.del0.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del1
			// 
			this.del1.Index = 1;
			this.del1.Text = "del1";
			this.del1.Visible = false;
			this.del1.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del2
			// 
			this.del2.Index = 2;
			this.del2.Text = "del2";
			this.del2.Visible = false;
			this.del2.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del3
			// 
			this.del3.Index = 3;
			this.del3.Text = "del3";
			this.del3.Visible = false;
			this.del3.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del4
			// 
			this.del4.Index = 4;
			this.del4.Text = "del4";
			this.del4.Visible = false;
			this.del4.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del5
			// 
			this.del5.Index = 5;
			this.del5.Text = "del5";
			this.del5.Visible = false;
			this.del5.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del6
			// 
			this.del6.Index = 6;
			this.del6.Text = "del6";
			this.del6.Visible = false;
			this.del6.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del7
			// 
			this.del7.Index = 7;
			this.del7.Text = "del7";
			this.del7.Visible = false;
			this.del7.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del8
			// 
			this.del8.Index = 8;
			this.del8.Text = "del8";
			this.del8.Visible = false;
			this.del8.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// del9
			// 
			this.del9.Index = 9;
			this.del9.Text = "del9";
			this.del9.Visible = false;
			this.del9.Click += new System.EventHandler(this.btnDelProcess_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 4;
			this.menuItem8.Text = "-";
			// 
			// mnuEvents
			// 
			this.mnuEvents.Index = 5;
			this.mnuEvents.Text = "Edit e&vents";
			this.mnuEvents.Click += new System.EventHandler(this.mnuEvents_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 6;
			this.menuItem24.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 3;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.btnStart,
				this.btnStop,
				this.menuItem4,
				this.mnuDO});
			this.menuItem6.Text = "&Control";
			// 
			// btnStart
			// 
			this.btnStart.Index = 0;
			this.btnStart.Text = "&Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnStop
			// 
			this.btnStop.Index = 1;
			this.btnStop.Text = "St&op";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// mnuDO
			// 
			this.mnuDO.Index = 3;
			this.mnuDO.Text = "&Digital output";
			this.mnuDO.Click += new System.EventHandler(this.mnuDO_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuHelp,
				this.mnuAbout});
			this.menuItem1.Text = "&Help";
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 0;
			this.mnuHelp.Text = "&Help";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 1;
			this.mnuAbout.Text = "&About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// process1
			// 
			this.process1.StartInfo.Domain = "";
			this.process1.StartInfo.LoadUserProfile = false;
			this.process1.StartInfo.Password = null;
			this.process1.StartInfo.StandardErrorEncoding = null;
			this.process1.StartInfo.StandardOutputEncoding = null;
			this.process1.StartInfo.UserName = "";
			this.process1.SynchronizingObject = this;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "*.crp";
			this.openFileDialog1.Filter = "Chart Recorder Project |*.crp";
			this.openFileDialog1.Title = "Open Chart Recorder Project";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "*.crp";
			this.saveFileDialog1.Filter = "Chart Recorder Project | *.crp";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblDuration);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.lblStartTime);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.lblLogFile);
			this.groupBox1.Controls.Add(this.lblFilename);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lblProcessCount);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.lblPrName);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 168);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Project Information";
			// 
			// lblDuration
			// 
			this.lblDuration.Location = new System.Drawing.Point(128, 144);
			this.lblDuration.Name = "lblDuration";
			this.lblDuration.Size = new System.Drawing.Size(120, 16);
			this.lblDuration.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 144);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 16);
			this.label9.TabIndex = 10;
			this.label9.Text = "Duration:";
			// 
			// lblStartTime
			// 
			this.lblStartTime.Location = new System.Drawing.Point(128, 120);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(120, 16);
			this.lblStartTime.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Start Time:";
			// 
			// lblLogFile
			// 
			this.lblLogFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLogFile.Location = new System.Drawing.Point(128, 96);
			this.lblLogFile.Name = "lblLogFile";
			this.lblLogFile.Size = new System.Drawing.Size(120, 16);
			this.lblLogFile.TabIndex = 7;
			// 
			// lblFilename
			// 
			this.lblFilename.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFilename.Location = new System.Drawing.Point(128, 72);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(120, 16);
			this.lblFilename.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(8, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Log File :";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Filename :";
			// 
			// lblProcessCount
			// 
			this.lblProcessCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblProcessCount.Location = new System.Drawing.Point(128, 48);
			this.lblProcessCount.Name = "lblProcessCount";
			this.lblProcessCount.Size = new System.Drawing.Size(120, 16);
			this.lblProcessCount.TabIndex = 3;
			this.lblProcessCount.Text = "0";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Processes :";
			// 
			// lblPrName
			// 
			this.lblPrName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrName.Location = new System.Drawing.Point(128, 24);
			this.lblPrName.Name = "lblPrName";
			this.lblPrName.Size = new System.Drawing.Size(120, 16);
			this.lblPrName.TabIndex = 1;
			this.lblPrName.Text = "None";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Project :";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.listHistory);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(272, 32);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(360, 272);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Project History";
			// 
			// listHistory
			// 
			this.listHistory.Location = new System.Drawing.Point(8, 16);
			this.listHistory.Name = "listHistory";
			this.listHistory.Size = new System.Drawing.Size(344, 225);
			this.listHistory.TabIndex = 0;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.toolBarOpen,
				this.toolBarSave,
				this.toolBarSpace1,
				this.toolBarStart,
				this.toolBarStop});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(763, 28);
			this.toolBar1.TabIndex = 5;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarOpen
			// 
			this.toolBarOpen.ImageIndex = 0;
			this.toolBarOpen.Name = "toolBarOpen";
			this.toolBarOpen.ToolTipText = "Open project setup";
			// 
			// toolBarSave
			// 
			this.toolBarSave.ImageIndex = 1;
			this.toolBarSave.Name = "toolBarSave";
			this.toolBarSave.ToolTipText = "Save project setup";
			// 
			// toolBarSpace1
			// 
			this.toolBarSpace1.Name = "toolBarSpace1";
			this.toolBarSpace1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarStart
			// 
			this.toolBarStart.ImageIndex = 9;
			this.toolBarStart.Name = "toolBarStart";
			this.toolBarStart.ToolTipText = "Start project";
			// 
			// toolBarStop
			// 
			this.toolBarStop.ImageIndex = 10;
			this.toolBarStop.Name = "toolBarStop";
			this.toolBarStop.ToolTipText = "Stop project";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "32_FastForward_Circle_Square copy.ico");
			this.imageList1.Images.SetKeyName(6, "32_Pause_Circle_Square copy.ico");
			this.imageList1.Images.SetKeyName(7, "32_Record_Circle_Square copy.ico");
			this.imageList1.Images.SetKeyName(8, "32_Rewind_Circle_Square copy.ico");
			this.imageList1.Images.SetKeyName(9, "32_Play_Circle_Square copy.ico");
			this.imageList1.Images.SetKeyName(10, "32_Stop_Circle_Square copy.ico");
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblSamples);
			this.groupBox3.Controls.Add(this.lblError);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.cbbProcess);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(8, 200);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(256, 104);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Process Information";
			// 
			// lblSamples
			// 
			this.lblSamples.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSamples.Location = new System.Drawing.Point(128, 72);
			this.lblSamples.Name = "lblSamples";
			this.lblSamples.Size = new System.Drawing.Size(100, 16);
			this.lblSamples.TabIndex = 5;
			// 
			// lblError
			// 
			this.lblError.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblError.Location = new System.Drawing.Point(128, 48);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(100, 16);
			this.lblError.TabIndex = 4;
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(8, 72);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 3;
			this.label7.Text = "Samples:";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(8, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Error count:";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(8, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "Process:";
			// 
			// cbbProcess
			// 
			this.cbbProcess.Location = new System.Drawing.Point(128, 16);
			this.cbbProcess.Name = "cbbProcess";
			this.cbbProcess.Size = new System.Drawing.Size(121, 21);
			this.cbbProcess.TabIndex = 0;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(763, 357);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Chart Recorder II";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		// The main entry point for the application.
		[STAThread]
		static void Main() 
		{
			// Visual styles have to be enabled before any form is created for them to apply to its
			// controls.
			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.Run(new frmMain());
		}
		//*****************************************************************************************************
		// Add the History in the list and the project log file!
		//*****************************************************************************************************
		private void AddHistory(string strHistory)
		{
			// Each entry is stamped with the local time, shown in listHistory and appended as the
			// same line to the project log.
			DateTime dtTime = System.DateTime.Now;

			string strCombine = strHistory + " - " + dtTime.ToString();
			listHistory.Items.Add(strCombine);

			
 
			// Any failure to open or write the log is silently ignored, so the on-screen entry is
			// kept even when no log can be written, for example before a project folder exists.
			try
			{
			
				// File.AppendText creates the log if it is missing, so a deleted log is recreated
				// and holds only the entries written after that.
				m_projectLogFile = File.AppendText(m_projectDirectory + m_project.log);
				m_projectLogFile.WriteLine(strCombine);
				m_projectLogFile.Close();
			}
			catch
			{
			}

		}


		//*****************************************************************************************************
		// Save the project!
		//*****************************************************************************************************
		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{
									/* quit if running */
			if(m_started)
			{
				MessageBox.Show("Please stop project first.");
				return;
			}
			/* new project */
			saveFileDialog1.InitialDirectory = m_rootDirectory;
			// Cancelling the dialog leaves the current folder, names and files unchanged.
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// For a path such as /data/test.crp, index points just past the last separator.
				// The folder becomes /data/ and the file becomes test.crp.
				int index = saveFileDialog1.FileName.LastIndexOf(Path.DirectorySeparatorChar) + 1;
				// Save As moves m_rootDirectory to the chosen folder, so later project folders and
				// Open lookups are resolved against it.
				m_rootDirectory = saveFileDialog1.FileName.Substring(0, index);
				
				m_project.file = saveFileDialog1.FileName.Substring(index);
				// The last four characters, the .crp extension, are cut off to get the project
				// name. For /data/test.crp the length is 14 and index is 6, so 14 - (6 + 4) = 4
				// characters give test.
				m_project.name = saveFileDialog1.FileName.Substring(index ,(saveFileDialog1.FileName.Length - (index + 4))); //crp
				// The project folder sits in the chosen folder and is named after the project.
				// CreateDirectory does nothing if the folder already exists.
				m_projectDirectory = m_rootDirectory + m_project.name + Path.DirectorySeparatorChar;
				System.IO.Directory.CreateDirectory(m_projectDirectory);

				/* Create Log File */
				m_project.log = m_project.name + ".txt";
				// The log always starts empty here, because File.CreateText overwrites any file of
				// that name and the previous project's log is not copied over.
				m_projectLogFile = File.CreateText(m_projectDirectory + m_project.log);
				m_projectLogFile.Close();

				// SaveProject then writes the project, events and process files into the new
				// folder.
				SaveProject();
			}



		}

		/// <summary>
		/// Writes the project in three steps and in this order: the project file, events.cre, then
		/// one .crc file per used process. A failure in any step skips all the steps after it.
		/// </summary>
		private void SaveProject()
		{
			
			bool failed = false;
			XmlTextWriter writer = null;
			TextWriter textwriter = null;

			// Without a project file name there is nowhere to write, so nothing is saved and no
			// history entry is made.
			if(m_project.file == null)
				return;
			try		
			{
			
				XmlSerializer serializer = new XmlSerializer(typeof(PROJECT));
				// The PROJECT record is written with XmlSerializer, while events and processes go
				// to separate files written by hand. LoadProject reads these files back in the
				// same two ways.
				// The project file names the used processes, whatever their slots, in slot order.
				int count = 0;
				// A fresh array replaces the old one on each save, so names of deleted processes
				// are not left in the file. For example, used slots 0 and 2 named A and C give
				// processname {A, C, null, ...}, and LoadProject then reads A into slot 0 and C
				// into slot 1.
				m_project.processname = new string[workerprocess.MAX_PROCESSES];
				for(int n = 0; n < m_process.Length; n++)
				{
					if(m_process[n].used)
						m_project.processname[count++] = m_process[n].name;
				}
				// The project file is written inside m_projectDirectory, not at the exact path
				// chosen in the dialog, so Save As of /data/test.crp writes /data/test/test.crp.
				// StreamWriter replaces any earlier file there.
				textwriter = new StreamWriter(m_projectDirectory + m_project.file);
				serializer.Serialize(textwriter, m_project);
				textwriter.Close();

				/* Send Result to events.cre file*/
				writer = new XmlTextWriter(m_projectDirectory + "events.cre", System.Text.Encoding.UTF8);
				// Indented output puts whitespace nodes between elements. The loaders step over
				// these because they act only on element and text nodes.
				writer.Formatting = Formatting.Indented;
				/* warite the header */
				writer.WriteStartDocument(true);
				writer.WriteStartElement("chart_recorder_events");
				writer.WriteAttributeString("version", "1.0");
				

				writer.WriteStartElement("Setup");
				// The count is written before the events because LoadProject reads it first and
				// then expects that many events.
				writer.WriteElementString("count", XmlConvert.ToString(m_events.Count ));

				for(int i = 0; i < m_events.Count;i++)
				{
					EVENT temp_event = (EVENT)m_events[i];
					// The elements are named event0, event1 and so on. LoadProject ignores these
					// names and matches only the field elements inside them.
					writer.WriteStartElement("event" + XmlConvert.ToString(i));
					writer.WriteElementString("hardwareActive", XmlConvert.ToString(temp_event.hardwareActive));
					writer.WriteElementString("serial_number", XmlConvert.ToString(temp_event.serial_number));
					writer.WriteElementString("port_number", XmlConvert.ToString(temp_event.port_number));
					writer.WriteElementString("chan_number", XmlConvert.ToString(temp_event.chan_number));
					// Enum values are stored as their integer values and cast back on load, so
					// renumbering CONSTANT.INPUT_TYPE would change the meaning of saved files.
					writer.WriteElementString("chan_type", XmlConvert.ToString((int)temp_event.chan_type));
					writer.WriteElementString("description", temp_event.description);
					writer.WriteElementString("pulse", XmlConvert.ToString(temp_event.pulse));
					writer.WriteElementString("trigger", XmlConvert.ToString(temp_event.trigger));
					writer.WriteElementString("emailActive", XmlConvert.ToString(temp_event.emailActive));
					writer.WriteElementString("SMTP", temp_event.SMTP);
					writer.WriteElementString("emailSender", temp_event.emailSender);
					writer.WriteElementString("emailReceiver", temp_event.emailReceiver);
					writer.WriteElementString("subject", temp_event.subject);
					writer.WriteElementString("message", temp_event.message);
					writer.WriteElementString("softwareActive", XmlConvert.ToString(temp_event.softwareActive));
					writer.WriteElementString("directory", temp_event.directory);
					writer.WriteElementString("application", temp_event.application);
					writer.WriteElementString("argument", temp_event.argument);
					
					writer.WriteEndElement();
				}
				writer.WriteEndElement(); //end setup
				writer.WriteEndElement(); //end chart recorder events
				writer.WriteEndDocument();
				writer.Flush();
				writer.Close();
				/* Send each process to its .crc file*/
				
				for(int n = 0; n < m_process.Length; n++)
				{
					if(m_process[n].used == false)
						continue;
					// The file name comes from the process name, so two used processes with the
					// same name would write to the same file, and the later one would replace the
					// earlier.
					writer = new XmlTextWriter(m_projectDirectory + m_process[n].name + ".crc", System.Text.Encoding.UTF8);
					writer.Formatting = Formatting.Indented;
					/* warite the header */
					writer.WriteStartDocument(true);
					writer.WriteStartElement("chart_recorder_process");
					writer.WriteAttributeString("version", "1.0");
	
					writer.WriteStartElement("Setup");
					writer.WriteElementString("name", m_process[n].name);
					writer.WriteElementString("interval", XmlConvert.ToString(m_process[n].interval));
					writer.WriteElementString("chartmax", XmlConvert.ToString(m_process[n].chartmax));
					writer.WriteElementString("chartmin", XmlConvert.ToString(m_process[n].chartmin));
					writer.WriteStartElement("INPUTS");
					// As with the events, the channel count comes before the channels it
					// describes.
					writer.WriteElementString("count", XmlConvert.ToString(m_process[n].listchan.Count ));
					for(int i = 0; i < m_process[n].listchan.Count;i++)
					{
						INPUT_CHANNEL temp_chan = (INPUT_CHANNEL)m_process[n].listchan[i];
						writer.WriteStartElement("chan" + XmlConvert.ToString(i));
						//Save Input Channel
						writer.WriteElementString("description", temp_chan.description);
						writer.WriteElementString("serialnumber", XmlConvert.ToString(temp_chan.serial_number));
						writer.WriteElementString("type", XmlConvert.ToString((int)temp_chan.chan_type));
						writer.WriteElementString("channel", XmlConvert.ToString(temp_chan.chan_number));
						writer.WriteElementString("tmp_offset", XmlConvert.ToString(temp_chan.tmp_offset));
						writer.WriteElementString("setting1", XmlConvert.ToString(temp_chan.setting1));
						writer.WriteElementString("setting2", XmlConvert.ToString(temp_chan.setting2));
						writer.WriteElementString("setting3", XmlConvert.ToString(temp_chan.setting3));
						writer.WriteElementString("event_active", XmlConvert.ToString(temp_chan.eventActive));
						writer.WriteElementString("event_high_index", XmlConvert.ToString(temp_chan.event_high_index));
						writer.WriteElementString("event_low_index", XmlConvert.ToString(temp_chan.event_low_index));
						writer.WriteElementString("event_default_index", XmlConvert.ToString(temp_chan.event_default_index));
						writer.WriteElementString("event_high", XmlConvert.ToString(temp_chan.event_high));
						writer.WriteElementString("event_low", XmlConvert.ToString(temp_chan.event_low));
						writer.WriteElementString("offset", XmlConvert.ToString(temp_chan.offset));
						writer.WriteElementString("multiplier", XmlConvert.ToString(temp_chan.multiplier));
						writer.WriteEndElement();
					}
					writer.WriteEndElement(); //end inputs
					//Save Output Channel
					writer.WriteStartElement("OUTPUTS");
					writer.WriteElementString("name", m_process[n].output.title);
					// LoadProject compares this element name as a literal string, so it has to be
					// changed in both places together.
					writer.WriteElementString("heigth", XmlConvert.ToString(m_process[n].output.height));
					writer.WriteElementString("width", XmlConvert.ToString(m_process[n].output.width));
					writer.WriteEndElement();
					
					writer.WriteEndElement(); //end setup
					writer.WriteEndElement(); //end chart recorder process
					writer.WriteEndDocument();
					writer.Flush();
					writer.Close();
				}
				
					
			}
			catch 
			{
				// Any failure while writing stops the save at that point. Files already written
				// stay on disk, and the file being written is closed.
				if(textwriter != null)
					textwriter.Close();
				if(writer != null)
					writer.Close();
				failed = true;
				AddHistory("Fialed to save project");
				MessageBox.Show("Fail to save project");
			}
			// "Project saved" is recorded only when no step threw.
			if(failed == false)
                AddHistory("Project saved");
		}

		//*****************************************************************************************************
		// Open the project!
		//*****************************************************************************************************
		private void LoadProject()
		{

			// Reads a project chosen in the open dialog: first the serialized PROJECT, then
			// events.cre, then one .crc file per name in processname, and it registers each
			// process with the worker as it goes. The three reads have separate try blocks, so a
			// failure in one still lets the later ones run, and all failures share one LoadFailed
			// flag and one history entry.
			int n;
			int temp_count = 0;
			int i = 0;
			EVENT temp_Event = new EVENT();
			INPUT_CHANNEL temp_Channel = new INPUT_CHANNEL();
			OUTPUT_SETUP temp_Output;
			string filename;
			bool binloop;
			bool LoadFailed = false;
			

			XmlTextReader reader = null;
			TextReader textreader = null;
			// Cancelling leaves the open project untouched, because CloseProject runs only after a
			// file has been chosen.
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				filename = openFileDialog1.FileName;
				// The current project is closed first. This deletes its processes from the worker
				// and empties m_events before the new data is added.
				CloseProject();
				/* load the projct file */
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(PROJECT));
					textreader = new StreamReader(filename);
					// m_project is replaced as a whole. If deserialization throws, it keeps the
					// values CloseProject left: an empty name, file and log, and a process count
					// of zero.
					m_project = (PROJECT)serializer.Deserialize(textreader);
					textreader.Close();
			
				}
				catch 
				{
					if(textreader != null)
						textreader.Close();
					LoadFailed = true;
				}
				/* Load the Event list file */
				m_projectDirectory = m_rootDirectory + m_project.name + Path.DirectorySeparatorChar;
				// events.cre is looked up in the root folder plus the stored project name, as set
				// just above, and not in the folder of the file that was opened.
				try
				{
					reader = new XmlTextReader(File.OpenRead(m_projectDirectory + "events.cre"));
					// With XmlResolver set to null, the reader does not fetch external resources
					// named in the file.
					reader.XmlResolver = null;
			
					while(reader.Read())
					{
						// Event parsing starts only at the Setup element, and everything before it
						// is skipped.
						if((reader.Name == "Setup" )&& (reader.NodeType == XmlNodeType.Element))
						{
							binloop = false;
							// The condition calls Read before it tests binloop, so once the count
							// is found one more node, the count's end tag, is used up before the
							// loop exits.
							while(reader.Read() && !binloop)
							{
								if((reader.NodeType == XmlNodeType.Element) && (reader.Name == "count") && (reader.NodeType == XmlNodeType.Element))
								{
									if(!reader.Read())
										throw new ApplicationException();
									if(reader.NodeType == XmlNodeType.Text)
									{
										// temp_count is shared with the channel parsing below, and
										// each count element sets it again before it is used.
										temp_count = XmlConvert.ToInt32(reader.Value);
										binloop = true;
									}
								}
							}
							
							// Exactly temp_count events are read, and each pass ends only when its
							// argument element has been handled.
							for(i = 0; i < temp_count; i++)
							{
								// Each event is read into an empty one, so a field saved empty
								// comes back empty.
								temp_Event = new EVENT("");
								binloop = false;
								// Fields are matched by element name, so their order inside an
								// event does not matter, except that argument must come last.
								while(!binloop)
								{
									reader.Read();
									if(reader.NodeType == XmlNodeType.Element)
									{
										// Each branch steps to the next node and uses its value
										// only when that node is text. A value XmlConvert cannot
										// parse throws and abandons the rest of the events file.
										if((reader.Name == "hardwareActive") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.hardwareActive = XmlConvert.ToBoolean(reader.Value);
											}
										}
										if((reader.Name == "serial_number") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.serial_number = XmlConvert.ToInt32(reader.Value);
											}
										}
										if((reader.Name == "port_number") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.port_number = XmlConvert.ToInt32(reader.Value);
											}
										}
										if((reader.Name == "chan_number") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.chan_number = XmlConvert.ToInt32(reader.Value);
											}
										}
										if((reader.Name == "chan_type") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												// The stored integer is cast straight back to the
												// enum, the reverse of how SaveProject wrote it.
												temp_Event.chan_type = (CONSTANT.INPUT_TYPE)XmlConvert.ToInt32(reader.Value);
											}
										}
										if((reader.Name == "description") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.description = reader.Value;
											}
										}
										if((reader.Name == "pulse") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.pulse = XmlConvert.ToBoolean(reader.Value);
											}
										}
										if((reader.Name == "trigger") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.trigger = XmlConvert.ToBoolean(reader.Value);
											}
										}
										if((reader.Name == "emailActive") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.emailActive = XmlConvert.ToBoolean(reader.Value);
											}
										}
										if((reader.Name == "SMTP") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.SMTP = reader.Value;
											}
										}
										if((reader.Name == "emailSender") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.emailSender = reader.Value;
											}
										}
										if((reader.Name == "emailReceiver") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.emailReceiver = reader.Value;
											}
										}
										if((reader.Name == "subject") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.subject = reader.Value;
											}
										}
										if((reader.Name == "message") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.message = reader.Value;
											}
										}
										if((reader.Name == "softwareActive") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.softwareActive = XmlConvert.ToBoolean(reader.Value);
											}
										}
										if((reader.Name == "directory") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.directory = reader.Value;
											}
										}
										if((reader.Name == "application") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
							
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.application = reader.Value;
											}
										}
										if((reader.Name == "argument") && (reader.NodeType == XmlNodeType.Element))
										{
											// IsEmptyElement has to be read before Read moves the
											// reader on. An empty argument element has no text
											// node, so without this check the event would never be
											// added.
											bool empty = reader.IsEmptyElement;
											if(!reader.Read())
												throw new ApplicationException();
							
											// An event is added to the list when its argument is
											// read, empty or not, so argument must stay the last
											// field SaveProject writes for each event.
											if(empty || reader.NodeType == XmlNodeType.Text)
											{
												temp_Event.argument = empty ? "" : reader.Value;
												m_events.Add(temp_Event);
	                                            
												binloop = true;
											}
										}
									}
								}
							}
						}
					}
				}
				catch 
				{
					if(reader != null)
						reader.Close();
					LoadFailed = true;
				}
				finally
				{
					if(reader != null)
						reader.Close();
				}

				/* Load the Input list file */
				for(n = 0; n < m_project.processCount; n++)
				{
					// This recomputes the same folder that was set before the events file was
					// read.
					m_projectDirectory = m_rootDirectory + m_project.name + Path.DirectorySeparatorChar;
					// Process n goes into slot n, so after loading the processes fill slots 0 to
					// processCount - 1, whatever slots they had when they were saved.
					m_process[n] = new PROCESS(m_project.processname[n]);
					

					try
					{
						// Each process file is named after its entry in processname, the same way
						// SaveProject named it.
						reader = new XmlTextReader(File.OpenRead(m_projectDirectory + m_project.processname[n] + ".crc"));
						reader.XmlResolver = null;
			
						// The outer loop visits every node, so the Setup fields are matched
						// wherever they occur in the file.
						while(reader.Read())
						{
							if(reader.NodeType == XmlNodeType.Element)
							{
								// This branch handles the process name inside Setup. Once OUTPUTS
								// is reached, that section's own loop handles its later name
								// element.
								if((reader.Name == "name") && (reader.NodeType == XmlNodeType.Element))
								{
									if(!reader.Read())
										throw new ApplicationException();
							
									if(reader.NodeType == XmlNodeType.Text)
									{
										m_process[n].name = reader.Value;
									}
								}
								if((reader.Name == "interval") && (reader.NodeType == XmlNodeType.Element))
								{
									if(!reader.Read())
										throw new ApplicationException();
							
									if(reader.NodeType == XmlNodeType.Text)
									{
										m_process[n].interval = XmlConvert.ToInt32(reader.Value);
									}
								}
								if((reader.Name == "chartmax") && (reader.NodeType == XmlNodeType.Element))
								{
									if(!reader.Read())
										throw new ApplicationException();
							
									if(reader.NodeType == XmlNodeType.Text)
									{
										m_process[n].chartmax = XmlConvert.ToInt32(reader.Value);
									}
								}
								if((reader.Name == "chartmin") && (reader.NodeType == XmlNodeType.Element))
								{
									if(!reader.Read())
										throw new ApplicationException();
							
									if(reader.NodeType == XmlNodeType.Text)
									{
										m_process[n].chartmin = XmlConvert.ToInt32(reader.Value);
									}
								}
							
								//We read the input description
								if((reader.Name == "INPUTS") && (reader.NodeType == XmlNodeType.Element))
								{
									// Same count pattern as for the events: the loop exits one
									// node past the count text.
									binloop = false;
									while(reader.Read() && !binloop)
									{
										if((reader.NodeType == XmlNodeType.Element) && (reader.Name == "count") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
											if(reader.NodeType == XmlNodeType.Text)
											{
												temp_count = XmlConvert.ToInt32(reader.Value);
												binloop = true;
											}
										}
									}
							
									// Each pass builds one channel and ends only when that
									// channel's multiplier has been read.
									for(i = 0; i < temp_count; i++)
									{
										// Each channel is read into an empty one, so a description
										// saved empty comes back empty.
										temp_Channel = new INPUT_CHANNEL();
										temp_Channel.description = "";
										binloop = false;
										while(!binloop)
										{
											reader.Read();
											if(reader.NodeType == XmlNodeType.Element)
											{
												if((reader.Name == "description") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.description = reader.Value;
													}
												}
												if((reader.Name == "serialnumber") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.serial_number = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "type") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
													if(reader.NodeType == XmlNodeType.Text)
													{
												
														temp_Channel.chan_type = (CONSTANT.INPUT_TYPE)XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "channel") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.chan_number = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "tmp_offset") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.tmp_offset = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "setting1") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.setting1 = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "setting2") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.setting2 = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "setting3") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.setting3 = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "event_active") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.eventActive = XmlConvert.ToBoolean(reader.Value);
													}
												}
												if((reader.Name == "event_high_index") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.event_high_index = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "event_low_index") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.event_low_index = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "event_default_index") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.event_default_index = XmlConvert.ToInt32(reader.Value);
													}
												}
												if((reader.Name == "event_high") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.event_high = XmlConvert.ToDouble(reader.Value);
													}
												}
												if((reader.Name == "event_low") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.event_low = XmlConvert.ToDouble(reader.Value);
													}
												}
												if((reader.Name == "offset") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.offset = XmlConvert.ToSingle(reader.Value);
													}
												}
												if((reader.Name == "multiplier") && (reader.NodeType == XmlNodeType.Element))
												{
													if(!reader.Read())
														throw new ApplicationException();
							
													// A channel is added only when its multiplier text
													// is read, so multiplier must stay the last field
													// written per channel.
													if(reader.NodeType == XmlNodeType.Text)
													{
														temp_Channel.multiplier = XmlConvert.ToSingle(reader.Value);
														// Channels are appended in file order, which is the
														// order they were saved in.
														m_process[n].listchan.Add(temp_Channel);
														binloop = true;
													}
												}
											}
										}
							
									}
								}
								//We read the output description
								if((reader.Name == "OUTPUTS") && (reader.NodeType == XmlNodeType.Element))
								{
									// This loop reads to the end of the file, so OUTPUTS must be
									// the last section of a .crc file. Elements after it are
									// checked only for name, heigth and width.
									while(reader.Read())
									{
										if((reader.NodeType == XmlNodeType.Element) && (reader.Name == "name") && (reader.NodeType == XmlNodeType.Element))
										{
											if(!reader.Read())
												throw new ApplicationException();
											if(reader.NodeType == XmlNodeType.Text)
											{
												// The name element replaces the whole output setup,
												// so it has to come before height and width, which
												// are set on the replacement.
												temp_Output = new OUTPUT_SETUP(reader.Value);
												m_process[n].output = temp_Output;
											}
										}
										if((reader.NodeType == XmlNodeType.Element) && (reader.Name == "heigth"))
										{
											if(!reader.Read())
												throw new ApplicationException();
											if(reader.NodeType == XmlNodeType.Text)
												m_process[n].output.height = XmlConvert.ToInt32(reader.Value);
										}
										if((reader.NodeType == XmlNodeType.Element) && (reader.Name == "width"))
										{
											if(!reader.Read())
												throw new ApplicationException();
											if(reader.NodeType == XmlNodeType.Text)
												m_process[n].output.width = XmlConvert.ToInt32(reader.Value);
										}
									}
								}
							}
						}
					}
					catch 
					{
						if(reader != null)
							reader.Close();
						LoadFailed = true;
					}
					finally
					{
						if(reader != null)
							reader.Close();
					}

					// The slot is marked used and registered with the worker even when reading its
					// file failed, using whatever fields were read before the failure.
					m_process[n].used = true;
					// AddProcess also calls Configure and adds a history entry, so loading a
					// project with three processes configures the worker three times.
					AddProcess(m_process[n]);
					m_processCount++;
				
				}
				// One message covers all three steps, so the log does not say which file failed.
				if(LoadFailed)
					AddHistory("Failed to load project");
				else
					AddHistory("Project loaded");
				
				UpdateDisplayInfo();
			}
		}


		//*****************************************************************************************************
		// Start the project!
		//*****************************************************************************************************

		private void StartProject()
		{
			
			/* if no process configured */
			if(m_processCount > 0)
			{
				// With no processes, nothing is started and no history entry is made. Otherwise
				// the worker gets the event list, the device list and the path of events.csv in
				// the project folder before it is started.
				m_workerProcess.EditEventList(m_events, m_DeviceSpec, m_projectDirectory + "events.csv");
				// A STOP result leads to OnStart, RUN and NO_CONFIG are logged as failures, and
				// any other value is ignored. StopProject uses the opposite mapping, with RUN as
				// its success case.
				switch(m_workerProcess.Start())
				{
					case PROCESS_STATUS.STOP:
						OnStart();
						return ;
					case PROCESS_STATUS.RUN:
						AddHistory("Start failed");
						return ;
					case PROCESS_STATUS.NO_CONFIG:
						AddHistory("Start failed");
						return ;
					default:
						return ;

				}
			}
		}


		/// <summary>
		/// Runs only in the success case of Start. It records the start time, sets the running
		/// flag, logs the start and locks the configuration menus.
		/// </summary>
		private void OnStart()
		{
					/* update label */
		
			m_starttime = System.DateTime.Now;
			m_started = true;
			lblStartTime.Text = m_starttime.ToString();
			AddHistory("Started");
			/* close the menus */
			btnAddProcess.Enabled = false;
			// With these items disabled, the processes and events cannot change while the worker
			// runs with them. OnStop enables them again.
			btnEditProcess.Enabled = false;
			btnDelProcess.Enabled = false;
			mnuEvents.Enabled = false;
		}
		//*****************************************************************************************************
		// Stop the project!
		//*****************************************************************************************************
		private void StopProject()
		{			

			// Stop is sent without checking m_started, and the status the worker returns decides
			// whether OnStop runs.
			switch(m_workerProcess.Stop())
			{
				case PROCESS_STATUS.STOP:
					AddHistory("Stop failed");
					return ;
				case PROCESS_STATUS.RUN:
					OnStop();
					return ;
				case PROCESS_STATUS.NO_CONFIG:
					AddHistory("Stop failed");
					return ;
				default:
					return ;

			}
		}

		/// <summary>
		/// Reverses OnStart: it clears the running flag and enables the same four menu items.
		/// </summary>
		private void OnStop()
		{
			m_started = false;
			AddHistory("Stopped");
					/* open the menus */
			btnAddProcess.Enabled = true;
			btnDelProcess.Enabled = true;
			btnEditProcess.Enabled = true;
			mnuEvents.Enabled = true;
		}

		//*****************************************************************************************************
		// Update the display
		//*****************************************************************************************************
		private void UpdateDisplayInfo()
		{
			int i;
			// EditItem[i] and DelItem[i] stand for slot i, and the item text is the only link from
			// a click back to its slot.
			MenuItem[] EditItem = new MenuItem[10];
			EditItem[0] = edt0;
			EditItem[1] = edt1;
			EditItem[2] = edt2;
			EditItem[3] = edt3;
			EditItem[4] = edt4;
			EditItem[5] = edt5;
			EditItem[6] = edt6;
			EditItem[7] = edt7;
			EditItem[8] = edt8;
			EditItem[9] = edt9;
			
			MenuItem[] DelItem = new MenuItem[10];
			DelItem[0] = del0;
			DelItem[1] = del1;
			DelItem[2] = del2;
			DelItem[3] = del3;
			DelItem[4] = del4;
			DelItem[5] = del5;
			DelItem[6] = del6;
			DelItem[7] = del7;
			DelItem[8] = del8;
			DelItem[9] = del9;

			// The Project menu is enabled once a project, new or opened, has its process name
			// array, which Add process writes to.
			if(m_project.processname != null)
				mnuProject.Enabled = true;
			else
				mnuProject.Enabled = false;

			lblPrName.Text = m_project.name;
			lblFilename.Text = m_project.file;
			lblLogFile.Text = m_project.log;
			lblProcessCount.Text = m_processCount.ToString();

			// The combo box is rebuilt in slot order, so its previous selection is lost. The timer
			// then reads counts for whatever name is selected.
			cbbProcess.Items.Clear();

			// The menu arrays hold ten items each, so this loop depends on MAX_PROCESSES being at
			// most ten.
			for(i = 0; i < workerprocess.MAX_PROCESSES; i++)
			{
				if(m_process[i].used)
				{
					EditItem[i].Visible = true;
					DelItem[i].Visible = true;
					EditItem[i].Text = m_process[i].name;
					DelItem[i].Text = m_process[i].name;
					cbbProcess.Items.Add(m_process[i].name);
				}
				else
				{
					EditItem[i].Visible = false;
					DelItem[i].Visible = false;
				}
			}
			// The combo box must have a selection before the timer asks for the counts of the
			// selected process.
			if(m_processCount > 0)
				cbbProcess.SelectedIndex = 0;
		}
		//*****************************************************************************************************
		// Load Data, specially the last project file name
		//*****************************************************************************************************
		private void LoadData()
		{
			// Fixed base folder for all projects, and the starting folder of the Save As dialog.
			// Nothing else sets it at startup.
			m_rootDirectory = "C:\\Eagle\\WV2\\ChartRecorder\\";
		}
		//*****************************************************************************************************
		// Build the list of installed devices
		//*****************************************************************************************************
		private void BuildResourceList()
		{
			// Queries the device library once at startup and fills m_DeviceSpec, which the
			// configuration dialogs and the worker receive.
			int ndevice, i;
			int tmp;
			
			// The device count comes from a query with serial 0. Each device is then addressed by
			// its index to get its serial number, and by that serial number for everything else.
			ndevice = API.EDRE_Query(0, QUERY.APINUMDEV, 0);
			m_DeviceSpec = new DEVICE_SPEC[ndevice];
			for(i = 0; i < ndevice; i++)
			{
				m_DeviceSpec[i].serialnumber = API.EDRE_Query(0, QUERY.BRDSERIALNO, i);
				
				// Only devices whose serial number is above this value get their channel counts
				// queried; for the others only the serial number is set.
				if(m_DeviceSpec[i].serialnumber > 1000000000)
				{
					m_DeviceSpec[i].ADC_count = API.EDRE_Query(m_DeviceSpec[i].serialnumber, QUERY.ADNUMCHAN, 0);
					m_DeviceSpec[i].DAC_count = API.EDRE_Query(m_DeviceSpec[i].serialnumber, QUERY.DANUMCHAN, 0);
					m_DeviceSpec[i].DIO_count = API.EDRE_Query(m_DeviceSpec[i].serialnumber, QUERY.DIONUMPORT, 0);
					m_DeviceSpec[i].CT_count  = API.EDRE_Query(m_DeviceSpec[i].serialnumber, QUERY.CTNUM, 0);
					m_DeviceSpec[i].TMP_count = API.EDRE_Query(m_DeviceSpec[i].serialnumber, QUERY.ADNUMTMP, 0);
					m_DeviceSpec[i].bustype = (BOARDTYPE.BUS_TYPE)API.EDRE_Query(m_DeviceSpec[i].serialnumber, QUERY.BRDBUSTYPE, 0);
					// The dio array is sized from DIO_count, so DIO_count has to be queried before
					// this line.
					m_DeviceSpec[i].dio = new DEV_DIO[m_DeviceSpec[i].DIO_count];
					// The TMP channels are taken out of the analog input count, and the reduced
					// count is stored as tmp_offset. For example, 16 channels with 4 TMP channels
					// give ADC_count 12 and tmp_offset 12.
					m_DeviceSpec[i].ADC_count = m_DeviceSpec[i].ADC_count - m_DeviceSpec[i].TMP_count;
					m_DeviceSpec[i].tmp_offset = m_DeviceSpec[i].ADC_count;

					for(int j = 0; j < m_DeviceSpec[i].DIO_count; j++)
					{
						m_DeviceSpec[i].dio[j].dio = 0;
						m_DeviceSpec[i].dio[j].used = 0;

						tmp = API.EDRE_Query(m_DeviceSpec[i].serialnumber, QUERY.DIOQRYPORT, j);
						// Ports are classified in this order, with input-and-output first. Any
						// other value is stored as DIO_NONE.
						if(tmp == CONSTANT.DIOINANDOUT)
							m_DeviceSpec[i].dio[j].status = DIO_INANDOUT;
						else if(tmp == CONSTANT.DIOIN)
							m_DeviceSpec[i].dio[j].status = DIO_IN;
						else if(tmp == CONSTANT.DIOOUT)
							m_DeviceSpec[i].dio[j].status = DIO_OUT;
						else
							m_DeviceSpec[i].dio[j].status = DIO_NONE;
					}
				}
			}
		}

		#region Add, Edit, Delete Process
		//*****************************************************************************************************
		// Add process child forms
		//*****************************************************************************************************
		private bool AddProcess(out int index)
		{
			// Picks a free slot and asks for the new process's name and file. It returns true,
			// with index set to the slot, only when the dialog is accepted. The slot is not marked
			// used here; btnAddProcess_Click does that after the configuration dialog, so a
			// cancelled configuration leaves the slot free.
			int i;
			string strAddPr;
			int newProcessIndex = 0;			
			index = 0;

			
			
			
			 //Find first  unused process
			for(i = 0; i < workerprocess.MAX_PROCESSES; i++)
			{
				// The first unused slot is taken. If no slot is unused, newProcessIndex stays 0,
				// but then m_processCount equals MAX_PROCESSES and the check below stops the add.
				if(m_process[i].used == false)
				{
					newProcessIndex = i;
					break;
				}
			}
			
			if(m_processCount < workerprocess.MAX_PROCESSES)
			{
                
				
				// The dialog is given the index of the slot it will fill.
				frmAddProcess frmNewPr = new frmAddProcess(newProcessIndex);	
				if(DialogResult.OK == frmNewPr.ShowDialog())
				{
					/* get process name */
					strAddPr = frmNewPr.GetProcessName();
					
					/* add to project */
					m_project.processname[newProcessIndex] = strAddPr;					
					// A fresh PROCESS replaces whatever a deleted process left in the slot.
					m_process[newProcessIndex] = new PROCESS(strAddPr);
					m_process[newProcessIndex].file = frmNewPr.GetFileName();
					
					/* add history */
					AddHistory("Add process = \"" + strAddPr + "\"");
					
					
					frmNewPr.Dispose();
					index = newProcessIndex;
					return true;
				}
				frmNewPr.Dispose();

				
			}
			else
			{
				MessageBox.Show("You have reached the maximum number of processes");
			}
			return false;
		}
	
		/// <summary>
		/// Removes a slot's process from the worker and reconfigures the worker, while the caller
		/// adjusts m_processCount. The name stays in the slot, and the history entry uses it.
		/// </summary>
		private void DeleteProcess(int index)
		{
			m_process[index].listchan = null;
			m_process[index].used = false;
			m_workerProcess.DeleteProcess(index);			
			AddHistory("Delete process = \"" + m_process[index].name + "\"");
			m_workerProcess.Configure();
		}

		/// <summary>
		/// Registers a configured process with the worker, rebuilds the worker's configuration and
		/// logs the change.
		/// </summary>
		private void AddProcess(PROCESS process)
		{
			m_workerProcess.AddProcess(process);
			AddHistory("Configure process = \"" + process.name + "\"");
			m_workerProcess.Configure();
		}

		/// <summary>
		/// Replaces the worker's copy of a process. The count argument carries the slot index, and
		/// Configure runs again afterwards.
		/// </summary>
		private void EditProcesses(PROCESS process, int count)
		{
			m_workerProcess.EditProcess(process, count);
			AddHistory("Edit process = \"" + process.name + "\"");
			m_workerProcess.Configure();
		}
		#endregion

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The worker is stopped on every close, running or not. Its result is ignored and
			// e.Cancel is never set, so closing always goes ahead.
			m_workerProcess.Stop();
		}
		//*****************************************************************************************************
		// Start the paticular project
		//*****************************************************************************************************
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			StartProject();
		}
		//*****************************************************************************************************
		// Stop the project
		//*****************************************************************************************************
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			StopProject();
		}
		//*****************************************************************************************************
		// Open a project using a child win
		//*****************************************************************************************************
		private void btnOpenProject_Click(object sender, System.EventArgs e)
		{	
			/* quit if running */
			if(m_started)
			{
				MessageBox.Show("Please stop project first.");
				return;
			}
			LoadProject();
		}
		//*****************************************************************************************************
		// Add Process
		//*****************************************************************************************************
		private void btnAddProcess_Click(object sender, System.EventArgs e)
		{
            int pos;
			

			// AddProcess returns false when the name dialog is cancelled or no slot is free; then
			// only the display is refreshed.
			if(AddProcess(out pos))
			{
				// The configuration dialog starts from the slot's new PROCESS and from the shared
				// device and event lists.
				frmProcessConfig frmConfigPr = new frmProcessConfig(m_DeviceSpec, m_process[pos], m_events);
				if(DialogResult.OK ==  frmConfigPr.ShowDialog())
				{
					// used is set after the dialog's result is copied in, so the flag does not
					// depend on what the dialog returns.
					m_process[pos] = frmConfigPr.GetProcess();
					m_process[pos].used = true;
					// The process reaches the worker only after the dialog is accepted, so a
					// cancelled add never registers anything there.
					AddProcess(m_process[pos]);
					m_processCount++;
	
				}
				else
				{
					AddHistory("Add process canceled");
				}
				frmConfigPr.Dispose();
				// processCount goes into the project file and is what LoadProject loops over, so it
				// is kept equal to m_processCount after each add.
				m_project.processCount = m_processCount;

				
			}
			UpdateDisplayInfo();
		}

		//*****************************************************************************************************
		// Create a new project
		//*****************************************************************************************************
		private void btnnewproject_Click(object sender, System.EventArgs e)
		{
			/* quit if running */
			if(m_started)
			{
				MessageBox.Show("Please stop project first.");
				return;
			}

			/* new project */
			frmNewProject frmNew = new frmNewProject();
			// Cancelling changes nothing except the display refresh at the end.
			if(frmNew.ShowDialog(this) == DialogResult.OK)
			{
				/* update display */
				CloseProject();
				// The name, file and log names all come from the dialog, and the project folder is
				// the root folder plus that name.
				m_project = new PROJECT(frmNew.GetProjectName());
				m_project.file = frmNew.GetFileName();
				m_project.log = frmNew.GetLogName();
                 // A new slot array and a cleared worker start the project with no processes in
                 // either place.
                 m_process = new PROCESS[workerprocess.MAX_PROCESSES];
				m_workerProcess.ClearProcesses();
				// The list is cleared after CloseProject has logged its entry, so it starts with
				// the new project's first line.
				listHistory.Items.Clear();

				m_projectDirectory = m_rootDirectory + m_project.name + Path.DirectorySeparatorChar;
				System.IO.Directory.CreateDirectory(m_projectDirectory);

				/* Create Log File */
				m_projectLogFile = File.CreateText(m_projectDirectory + m_project.log);
				// An empty log is created now so that later AddHistory calls append to it.
				m_projectLogFile.Close();
				AddHistory("New project started = \"" + m_project.name + "\"");
			}
			frmNew.Dispose();
			UpdateDisplayInfo();
		}
		//*****************************************************************************************************
		// Edit a process
		//*****************************************************************************************************
		private void btnEditProcess_Click(object sender, System.EventArgs e)
		{
			int i;
			int index = 0;
			// All edtN items and the Edit process item share this handler. The clicked item's
			// text, which UpdateDisplayInfo sets from the process name, identifies the slot.
			MenuItem tItem = (MenuItem)sender;

			/* get process index*/
			for(i = 0; i < m_process.Length; i++)
			{
				if(tItem.Text == m_process[i].name)
				{
					index = i;
					// Setting i to the length ends the loop at the first slot whose name matches;
					// with no match, index stays 0.
					i = m_process.Length;
				}
			}
			

			frmProcessConfig frmEditPr = new frmProcessConfig(m_DeviceSpec, m_process[index], m_events);
			if(DialogResult.OK ==  frmEditPr.ShowDialog())
			{
				m_process[index] = frmEditPr.GetProcess();
				
				EditProcesses(m_process[index], index);
			}
			frmEditPr.Dispose();
		}
		//*****************************************************************************************************
		// Delete a process
		//*****************************************************************************************************
		private void btnDelProcess_Click(object sender, System.EventArgs e)
		{
			int i;
			int index = 0;
			MenuItem tItem = (MenuItem)sender;

			/* get process index*/
			for(i = 0; i < m_process.Length; i++)
			{
				// Same lookup as in btnEditProcess_Click: the first slot whose name equals the
				// item text is used.
				if(tItem.Text == m_process[i].name)
				{
					index = i;
					i = m_process.Length;
				}
			}
			if (MessageBox.Show(this, "Are you sure?", "Caution",	MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				DeleteProcess(index);
				// The count is lowered only after confirmation and copied into the project record,
				// so both stay equal to the number of used slots.
				m_processCount--;
				m_project.processCount = m_processCount;
			}
			UpdateDisplayInfo();
		}
		//*****************************************************************************************************
		// About
		//*****************************************************************************************************
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
            string strVersion;
			
			strVersion = Application.ProductVersion.ToString();
            frmAbout frmWin = new frmAbout(strVersion);
            frmWin.ShowDialog();
            frmWin.Dispose();
		}
		//*****************************************************************************************************
		// Events Editor
		//*****************************************************************************************************
		private void mnuEvents_Click(object sender, System.EventArgs e)
		{
			ArrayList newEvents;
			frmEditEvent frmWin = new frmEditEvent(m_DeviceSpec, m_events);
			
			// Cancelling keeps the current list. On OK, the list the dialog returns replaces
			// m_events entirely, and StartProject later gives the worker whichever list is
			// current.
			if(frmWin.ShowDialog() == DialogResult.OK)
			{
				
				frmWin.GetEventArrayList(out newEvents);
				m_events = newEvents;

				AddHistory("Event list edited");
			}
			frmWin.Dispose();
		}
		//*****************************************************************************************************
		// Save the project when user clicks Save
		//*****************************************************************************************************
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			// Save writes to the current project file and folder and, unlike Save As, does not
			// check m_started.
			SaveProject();
		}
		//*****************************************************************************************************
		// Toolbar buttons
		//*****************************************************************************************************
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The cases follow the order of toolBar1.Buttons, where index 2 is the separator.
			switch(toolBar1.Buttons.IndexOf(e.Button))
			{
				case 0:
					// The toolbar Open makes the menu's "stop first" check.
					btnOpenProject_Click(sender, e);
					break;
				case 1:
					SaveProject();
					break;
				case 2:
					break;
				case 3:
					StartProject();
					break;
				case 4:
					StopProject();
					break;
			}
		}
		//*****************************************************************************************************
		// Exit applicaiton
		//*****************************************************************************************************
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		//*****************************************************************************************************
		// Update the numbers every second
		//*****************************************************************************************************
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			TimeSpan RunTime;
			int i;
			// index defaults to 0, so when no used slot's name matches the selected text, the
			// counts for slot 0 are shown.
			int index = 0;
			
			/* update the error count */
			if(m_processCount > 0)
			{
				// The combo box lists the used processes by name. As in the edit and delete
				// handlers, the slot is found by that name, and the worker keeps the same slots.
				for(i = 0; i < m_process.Length; i++)
				{
					// The loop does not stop at a match, so if two used slots share a name, the
					// later one is shown.
					if(m_process[i].used && m_process[i].name == cbbProcess.Text)
						index = i;
				}
				lblError.Text = m_workerProcess.GetErrorCount(index).ToString();
				lblSamples.Text = m_workerProcess.GetSampleCount(index).ToString();
			}
			if(m_started == true)
			{
				RunTime = System.DateTime.Now - m_starttime;
				// TotalHours includes whole days. For example, 1 day 2 h 5 min 9 s shows as
				// 26:05:09.
				lblDuration.Text = ((int)RunTime.TotalHours).ToString("##00") + ":" + RunTime.Minutes.ToString("00") + ":" + RunTime.Seconds.ToString("00");
			}  
		}
		//*****************************************************************************************************
		// Close current project
		//*****************************************************************************************************
		private void CloseProject()
		{

			// Removes every used process from the worker, resets the counters and names and
			// empties the event list. While running, it does nothing except show a message.
			int i;

			/* quit if running */
			if(m_started)
			{
				MessageBox.Show("Please stop project first.");
				return;
			}

		

			/* delete all processes */
			for(i = 0; i < workerprocess.MAX_PROCESSES; i++)
			{
				if(m_process[i].used == true)
				{
					// Each DeleteProcess call reconfigures the worker and adds its own history
					// entry.
					DeleteProcess(i);
				}
			}
			// processname is left as it was, and UpdateDisplayInfo keeps the Project menu enabled
			// whenever that array is set.
			m_processCount = m_project.processCount = 0;
			m_project.file = "";
			m_project.name = "";
			m_project.log = "";
			// The events belong to the project; Open adds the opened project's events to the list.
			m_events.Clear();

			AddHistory("Close project");
			UpdateDisplayInfo();
		}

		private void btnCloseProject_Click(object sender, System.EventArgs e)
		{
			
			/* quit if running */
			if(m_started)
			{
				MessageBox.Show("Please stop project first.");
				return;
			}
			// While running, the message is shown here and CloseProject is not called.
			CloseProject();
		}

		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The help file path is relative, and any exception from showing it ends in a
				// message box.
				Help.ShowHelp(this, "help\\main.htm");
			}
			catch
			{
				MessageBox.Show("Help file not available", "Error");
			}
		}

		private void mnuDO_Click(object sender, System.EventArgs e)
		{
			// The digital output dialog receives the device list built at startup.
			frmDigitalOut frmDO = new frmDigitalOut(m_DeviceSpec);
			frmDO.ShowDialog();
			frmDO.Dispose();
		}
	}
}
