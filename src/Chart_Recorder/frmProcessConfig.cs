/*
 * Lets the user edit one recording process: which device channels it samples, each channel's
 * hardware settings, scaling, description and event hooks, the sampling interval and the chart's
 * vertical range. The constructor fills the header fields, Load builds a tree of device channels
 * and lists the process's channels, and picking a tree leaf then pressing Add appends a new
 * INPUT_CHANNEL. Selecting a listSetup entry loads it into the tabbed editors, whose handlers
 * write each change back into m_process.listchan at the selected index. Accept refreshes digital
 * port status and stores the interval; chart bounds are stored as soon as they change.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chart_Recorder
{
	/// <summary>
	/// Summary description for frmProcessConfig.
	/// </summary>
	public class frmProcessConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView devTree;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.MenuItem menuAdd;
		private System.Windows.Forms.ListBox listSetup;
		private System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblFilename;
		/// <summary>
		/// Channel built by devTree_AfterSelect from the last usable tree leaf; menuAdd_Click
		/// completes and appends it only while m_validchan is true.
		/// </summary>
		private INPUT_CHANNEL m_input;
		private System.Windows.Forms.NumericUpDown hour;
		private System.Windows.Forms.NumericUpDown min;
		private System.Windows.Forms.NumericUpDown sec;
		private System.Windows.Forms.NumericUpDown msec;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage Info;
		private System.Windows.Forms.TabPage General;
		private System.Windows.Forms.TabPage Math;
		private System.Windows.Forms.TabPage Event;
		private System.Windows.Forms.TabPage Settings;
		private System.Windows.Forms.Label lblDes;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblSerialNumber;
		private System.Windows.Forms.Label lblChannel;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtMultiplier;
		private System.Windows.Forms.TextBox txtOffset;
		private System.Windows.Forms.Label lblType;
		/// <summary>
		/// Events offered in the three event combos; combo position p refers to m_events[p - 1],
		/// because position 0 holds the "-1" entry that stands for no event.
		/// </summary>
		private ArrayList m_events = new ArrayList();
		private System.Windows.Forms.ComboBox cbbSetting3;
		private System.Windows.Forms.ComboBox cbbSetting2;
		private System.Windows.Forms.Label lblSetting3;
		private System.Windows.Forms.Label lblSetting2;
		private System.Windows.Forms.Label lblSetting1;
		private System.Windows.Forms.ComboBox cbbSetting1;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox cbbEventHigh;
		private System.Windows.Forms.ComboBox cbbEventLow;
		private System.Windows.Forms.ComboBox cbbEventDefault;
		private System.Windows.Forms.Button btnLowEvent;
		private System.Windows.Forms.Button btnDefaultEvent;
		private System.Windows.Forms.Button btnHighEvent;
		private System.Windows.Forms.ListBox lbProperties;
		private System.Windows.Forms.TextBox txtInputLow;
		private System.Windows.Forms.TextBox txtInputHigh;
		private System.Windows.Forms.CheckBox cbActive;
		private System.Windows.Forms.NumericUpDown numSetting3;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.NumericUpDown numMax;
		private System.Windows.Forms.NumericUpDown numMin;
		/// <summary>
		/// Device specs that the resource tree is built from; UpdateDevDioStatus writes digital
		/// port status back into these elements.
		/// </summary>
		private DEVICE_SPEC[] m_devspec;
		/// <summary>
		/// Process being edited; its listchan, chartmax and chartmin change while the form is open,
		/// but its interval only changes on Accept.
		/// </summary>
		private PROCESS m_process;
		/// <summary>
		/// True only while the selected tree node is an addable channel leaf (tag 3); menuAdd_Click
		/// does nothing while it is false.
		/// </summary>
		private bool m_validchan;
		/// <summary>
		/// Serial number of the channel last loaded by listSetup_SelectedIndexChanged;
		/// cbbSetting1_SelectedIndexChanged queries the driver with it, so it must be set before
		/// cbbSetting1 gets a selection.
		/// </summary>
		private int m_tmpSerialNumber;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Copies the process header into the controls and splits the interval, stored in tenths of
		/// a second, across the hour, min, sec and tenths spinners. Unlike the events, the channel
		/// list is not cloned, so channel edits made in this form go straight into
		/// process.listchan.
		/// </summary>
		public frmProcessConfig(DEVICE_SPEC[] devspec, PROCESS process, ArrayList events)
		{
			InitializeComponent();

			m_devspec = devspec;
			m_process = process;
			lblName.Text = m_process.name;
			lblFilename.Text = m_process.file;

			// Example: 37234 tenths gives hour 1 (remainder 1234), min 2 (remainder 34), sec 3 and
			// tenths 4. The spinners accept at most 99 h, 59 min, 59 s and 9 tenths, so the stored
			// interval must stay below 100 hours.
			int tenths = process.interval;
			hour.Value = tenths / (36000);
			tenths = tenths - (int)(hour.Value) * 36000;
			min.Value = tenths / 600;
			tenths = tenths - (int)(min.Value) * 600;
			sec.Value = tenths / 10;
			tenths = tenths - (int)(sec.Value) * 10;
			msec.Value = tenths;

			// Both spinners accept -1000 to 100000; assigning Value raises their ValueChanged
			// handlers, which write the same bounds straight back into m_process.
			numMax.Value = m_process.chartmax;
			numMin.Value = m_process.chartmin;

			// make a copy of the event list. to make changing easy
			m_events = (ArrayList) events.Clone();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose; the base call runs in
			// both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProcessConfig));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnAccept = new System.Windows.Forms.Button();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuAdd = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.devTree = new System.Windows.Forms.TreeView();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.msec = new System.Windows.Forms.NumericUpDown();
			this.sec = new System.Windows.Forms.NumericUpDown();
			this.min = new System.Windows.Forms.NumericUpDown();
			this.hour = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.lblFilename = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lbProperties = new System.Windows.Forms.ListBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.Info = new System.Windows.Forms.TabPage();
			this.lblChannel = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblSerialNumber = new System.Windows.Forms.Label();
			this.lblDes = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.Settings = new System.Windows.Forms.TabPage();
			this.numSetting3 = new System.Windows.Forms.NumericUpDown();
			this.cbbSetting3 = new System.Windows.Forms.ComboBox();
			this.cbbSetting2 = new System.Windows.Forms.ComboBox();
			this.lblSetting3 = new System.Windows.Forms.Label();
			this.lblSetting2 = new System.Windows.Forms.Label();
			this.lblSetting1 = new System.Windows.Forms.Label();
			this.cbbSetting1 = new System.Windows.Forms.ComboBox();
			this.Math = new System.Windows.Forms.TabPage();
			this.label14 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtMultiplier = new System.Windows.Forms.TextBox();
			this.txtOffset = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.General = new System.Windows.Forms.TabPage();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.Event = new System.Windows.Forms.TabPage();
			this.btnLowEvent = new System.Windows.Forms.Button();
			this.btnDefaultEvent = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.cbbEventDefault = new System.Windows.Forms.ComboBox();
			this.txtInputLow = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cbbEventLow = new System.Windows.Forms.ComboBox();
			this.txtInputHigh = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.btnHighEvent = new System.Windows.Forms.Button();
			this.cbActive = new System.Windows.Forms.CheckBox();
			this.cbbEventHigh = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnRemove = new System.Windows.Forms.Button();
			this.listSetup = new System.Windows.Forms.ListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.numMin = new System.Windows.Forms.NumericUpDown();
			this.numMax = new System.Windows.Forms.NumericUpDown();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.msec)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sec)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.min)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hour)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.Info.SuspendLayout();
			this.Settings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSetting3)).BeginInit();
			this.Math.SuspendLayout();
			this.General.SuspendLayout();
			this.Event.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMax)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(384, 683);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 27);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			// 
			// btnAccept
			// 
			this.btnAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAccept.Location = new System.Drawing.Point(490, 683);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(90, 27);
			this.btnAccept.TabIndex = 1;
			this.btnAccept.Text = "Accept";
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuAdd});
			// 
			// menuAdd
			// 
			this.menuAdd.Index = 0;
			this.menuAdd.Text = "Add to Process";
			this.menuAdd.Click += new System.EventHandler(this.menuAdd_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnAdd);
			this.groupBox1.Controls.Add(this.devTree);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(10, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(326, 646);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "System Resources";
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
			this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAdd.Location = new System.Drawing.Point(19, 600);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(288, 28);
			this.btnAdd.TabIndex = 8;
			this.btnAdd.Text = "Add channel";
			this.btnAdd.Click += new System.EventHandler(this.menuAdd_Click);
			// 
			// devTree
			// 
			this.devTree.Location = new System.Drawing.Point(19, 28);
			this.devTree.Name = "devTree";
			this.devTree.Size = new System.Drawing.Size(288, 567);
			this.devTree.TabIndex = 7;
			this.devTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.devTree_AfterSelect);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.msec);
			this.groupBox2.Controls.Add(this.sec);
			this.groupBox2.Controls.Add(this.min);
			this.groupBox2.Controls.Add(this.hour);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.lblFilename);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.lblName);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(346, 9);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(364, 148);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Process Properies";
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(298, 83);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(57, 19);
			this.label7.TabIndex = 14;
			this.label7.Text = "0.1 sec";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(240, 83);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(29, 19);
			this.label6.TabIndex = 13;
			this.label6.Text = "sec";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(182, 83);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(29, 19);
			this.label5.TabIndex = 12;
			this.label5.Text = "min";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(125, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(38, 19);
			this.label4.TabIndex = 11;
			this.label4.Text = "hour";
			// 
			// msec
			// 
			this.msec.Location = new System.Drawing.Point(298, 102);
			this.msec.Maximum = new System.Decimal(new int[] {
																 9,
																 0,
																 0,
																 0});
			this.msec.Name = "msec";
			this.msec.Size = new System.Drawing.Size(38, 22);
			this.msec.TabIndex = 10;
			this.msec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// sec
			// 
			this.sec.Location = new System.Drawing.Point(240, 102);
			this.sec.Maximum = new System.Decimal(new int[] {
																59,
																0,
																0,
																0});
			this.sec.Name = "sec";
			this.sec.Size = new System.Drawing.Size(48, 22);
			this.sec.TabIndex = 9;
			this.sec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sec.Value = new System.Decimal(new int[] {
															  1,
															  0,
															  0,
															  0});
			// 
			// min
			// 
			this.min.Location = new System.Drawing.Point(182, 102);
			this.min.Maximum = new System.Decimal(new int[] {
																59,
																0,
																0,
																0});
			this.min.Name = "min";
			this.min.Size = new System.Drawing.Size(48, 22);
			this.min.TabIndex = 8;
			this.min.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// hour
			// 
			this.hour.Location = new System.Drawing.Point(125, 102);
			this.hour.Maximum = new System.Decimal(new int[] {
																 99,
																 0,
																 0,
																 0});
			this.hour.Name = "hour";
			this.hour.Size = new System.Drawing.Size(48, 22);
			this.hour.TabIndex = 7;
			this.hour.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(19, 102);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 18);
			this.label3.TabIndex = 6;
			this.label3.Text = "Interval :";
			// 
			// lblFilename
			// 
			this.lblFilename.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFilename.Location = new System.Drawing.Point(125, 55);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(230, 19);
			this.lblFilename.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(19, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 19);
			this.label2.TabIndex = 4;
			this.label2.Text = "Filename :";
			// 
			// lblName
			// 
			this.lblName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblName.Location = new System.Drawing.Point(125, 28);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(230, 18);
			this.lblName.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(19, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "Name :";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lbProperties);
			this.groupBox3.Controls.Add(this.tabControl1);
			this.groupBox3.Controls.Add(this.btnRemove);
			this.groupBox3.Controls.Add(this.listSetup);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(346, 166);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(585, 489);
			this.groupBox3.TabIndex = 8;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Current Setup";
			// 
			// lbProperties
			// 
			this.lbProperties.ItemHeight = 16;
			this.lbProperties.Location = new System.Drawing.Point(269, 222);
			this.lbProperties.Name = "lbProperties";
			this.lbProperties.Size = new System.Drawing.Size(297, 244);
			this.lbProperties.TabIndex = 4;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.Info);
			this.tabControl1.Controls.Add(this.Settings);
			this.tabControl1.Controls.Add(this.Math);
			this.tabControl1.Controls.Add(this.General);
			this.tabControl1.Controls.Add(this.Event);
			this.tabControl1.Location = new System.Drawing.Point(259, 28);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(317, 184);
			this.tabControl1.TabIndex = 3;
			// 
			// Info
			// 
			this.Info.Controls.Add(this.lblChannel);
			this.Info.Controls.Add(this.lblType);
			this.Info.Controls.Add(this.lblSerialNumber);
			this.Info.Controls.Add(this.lblDes);
			this.Info.Controls.Add(this.label9);
			this.Info.Controls.Add(this.label8);
			this.Info.Location = new System.Drawing.Point(4, 25);
			this.Info.Name = "Info";
			this.Info.Size = new System.Drawing.Size(309, 155);
			this.Info.TabIndex = 0;
			this.Info.Text = "Info";
			// 
			// lblChannel
			// 
			this.lblChannel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblChannel.Location = new System.Drawing.Point(144, 65);
			this.lblChannel.Name = "lblChannel";
			this.lblChannel.Size = new System.Drawing.Size(154, 18);
			this.lblChannel.TabIndex = 5;
			this.lblChannel.Text = "0";
			this.lblChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblType
			// 
			this.lblType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblType.Location = new System.Drawing.Point(144, 37);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(154, 18);
			this.lblType.TabIndex = 4;
			this.lblType.Text = "0";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSerialNumber
			// 
			this.lblSerialNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSerialNumber.Location = new System.Drawing.Point(144, 9);
			this.lblSerialNumber.Name = "lblSerialNumber";
			this.lblSerialNumber.Size = new System.Drawing.Size(154, 19);
			this.lblSerialNumber.TabIndex = 3;
			this.lblSerialNumber.Text = "0";
			this.lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDes
			// 
			this.lblDes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDes.Location = new System.Drawing.Point(10, 65);
			this.lblDes.Name = "lblDes";
			this.lblDes.Size = new System.Drawing.Size(120, 18);
			this.lblDes.TabIndex = 2;
			this.lblDes.Text = "Channel :";
			this.lblDes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Location = new System.Drawing.Point(10, 37);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 18);
			this.label9.TabIndex = 1;
			this.label9.Text = "Input Type :";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Location = new System.Drawing.Point(10, 9);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(120, 19);
			this.label8.TabIndex = 0;
			this.label8.Text = "Serial Number :";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Settings
			// 
			this.Settings.Controls.Add(this.numSetting3);
			this.Settings.Controls.Add(this.cbbSetting3);
			this.Settings.Controls.Add(this.cbbSetting2);
			this.Settings.Controls.Add(this.lblSetting3);
			this.Settings.Controls.Add(this.lblSetting2);
			this.Settings.Controls.Add(this.lblSetting1);
			this.Settings.Controls.Add(this.cbbSetting1);
			this.Settings.Location = new System.Drawing.Point(4, 25);
			this.Settings.Name = "Settings";
			this.Settings.Size = new System.Drawing.Size(309, 155);
			this.Settings.TabIndex = 4;
			this.Settings.Text = "Settings";
			// 
			// numSetting3
			// 
			this.numSetting3.Location = new System.Drawing.Point(144, 65);
			this.numSetting3.Maximum = new System.Decimal(new int[] {
																		100000,
																		0,
																		0,
																		0});
			this.numSetting3.Name = "numSetting3";
			this.numSetting3.Size = new System.Drawing.Size(154, 22);
			this.numSetting3.TabIndex = 6;
			this.numSetting3.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.numSetting3.Visible = false;
			this.numSetting3.ValueChanged += new System.EventHandler(this.numSetting3_ValueChanged);
			this.numSetting3.Validated += new System.EventHandler(this.numSetting3_ValueChanged);
			// 
			// cbbSetting3
			// 
			this.cbbSetting3.Location = new System.Drawing.Point(144, 65);
			this.cbbSetting3.Name = "cbbSetting3";
			this.cbbSetting3.Size = new System.Drawing.Size(154, 24);
			this.cbbSetting3.TabIndex = 5;
			this.cbbSetting3.Visible = false;
			// 
			// cbbSetting2
			// 
			this.cbbSetting2.Location = new System.Drawing.Point(144, 37);
			this.cbbSetting2.Name = "cbbSetting2";
			this.cbbSetting2.Size = new System.Drawing.Size(154, 24);
			this.cbbSetting2.TabIndex = 4;
			this.cbbSetting2.Visible = false;
			this.cbbSetting2.SelectedIndexChanged += new System.EventHandler(this.cbbSetting2_SelectedIndexChanged);
			// 
			// lblSetting3
			// 
			this.lblSetting3.Location = new System.Drawing.Point(10, 65);
			this.lblSetting3.Name = "lblSetting3";
			this.lblSetting3.Size = new System.Drawing.Size(120, 18);
			this.lblSetting3.TabIndex = 3;
			this.lblSetting3.Text = "Channel:";
			this.lblSetting3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSetting3.Visible = false;
			// 
			// lblSetting2
			// 
			this.lblSetting2.Location = new System.Drawing.Point(10, 37);
			this.lblSetting2.Name = "lblSetting2";
			this.lblSetting2.Size = new System.Drawing.Size(120, 18);
			this.lblSetting2.TabIndex = 2;
			this.lblSetting2.Text = "Voltage Range:";
			this.lblSetting2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSetting2.Visible = false;
			// 
			// lblSetting1
			// 
			this.lblSetting1.Location = new System.Drawing.Point(10, 9);
			this.lblSetting1.Name = "lblSetting1";
			this.lblSetting1.Size = new System.Drawing.Size(120, 19);
			this.lblSetting1.TabIndex = 1;
			this.lblSetting1.Text = "Mode:";
			this.lblSetting1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSetting1.Visible = false;
			// 
			// cbbSetting1
			// 
			this.cbbSetting1.Location = new System.Drawing.Point(144, 9);
			this.cbbSetting1.Name = "cbbSetting1";
			this.cbbSetting1.Size = new System.Drawing.Size(154, 24);
			this.cbbSetting1.TabIndex = 0;
			this.cbbSetting1.Visible = false;
			this.cbbSetting1.SelectedIndexChanged += new System.EventHandler(this.cbbSetting1_SelectedIndexChanged);
			// 
			// Math
			// 
			this.Math.Controls.Add(this.label14);
			this.Math.Controls.Add(this.panel2);
			this.Math.Controls.Add(this.txtMultiplier);
			this.Math.Controls.Add(this.txtOffset);
			this.Math.Controls.Add(this.label13);
			this.Math.Controls.Add(this.label12);
			this.Math.Location = new System.Drawing.Point(4, 25);
			this.Math.Name = "Math";
			this.Math.Size = new System.Drawing.Size(309, 155);
			this.Math.TabIndex = 2;
			this.Math.Text = "Math";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(19, 92);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(269, 19);
			this.label14.TabIndex = 5;
			this.label14.Text = "Output = (Input * Multiplier) + Offset";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Location = new System.Drawing.Point(10, 74);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(288, 4);
			this.panel2.TabIndex = 4;
			// 
			// txtMultiplier
			// 
			this.txtMultiplier.Location = new System.Drawing.Point(144, 37);
			this.txtMultiplier.Name = "txtMultiplier";
			this.txtMultiplier.Size = new System.Drawing.Size(154, 22);
			this.txtMultiplier.TabIndex = 3;
			this.txtMultiplier.Text = "1";
			this.txtMultiplier.Leave += new System.EventHandler(this.txtMultiplier_Leave);
			// 
			// txtOffset
			// 
			this.txtOffset.Location = new System.Drawing.Point(144, 9);
			this.txtOffset.Name = "txtOffset";
			this.txtOffset.Size = new System.Drawing.Size(154, 22);
			this.txtOffset.TabIndex = 2;
			this.txtOffset.Text = "0";
			this.txtOffset.Leave += new System.EventHandler(this.txtOffset_Leave);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(10, 37);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(120, 18);
			this.label13.TabIndex = 1;
			this.label13.Text = "Multiplier :";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(10, 9);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(120, 19);
			this.label12.TabIndex = 0;
			this.label12.Text = "Offset :";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// General
			// 
			this.General.Controls.Add(this.txtDescription);
			this.General.Controls.Add(this.label11);
			this.General.Location = new System.Drawing.Point(4, 25);
			this.General.Name = "General";
			this.General.Size = new System.Drawing.Size(309, 155);
			this.General.TabIndex = 1;
			this.General.Text = "General";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(144, 9);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(154, 22);
			this.txtDescription.TabIndex = 1;
			this.txtDescription.Leave += new System.EventHandler(this.txtDescription_Leave);
			this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_Leave);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(10, 9);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 19);
			this.label11.TabIndex = 0;
			this.label11.Text = "Description :";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Event
			// 
			this.Event.Controls.Add(this.btnLowEvent);
			this.Event.Controls.Add(this.btnDefaultEvent);
			this.Event.Controls.Add(this.label18);
			this.Event.Controls.Add(this.cbbEventDefault);
			this.Event.Controls.Add(this.txtInputLow);
			this.Event.Controls.Add(this.label17);
			this.Event.Controls.Add(this.cbbEventLow);
			this.Event.Controls.Add(this.txtInputHigh);
			this.Event.Controls.Add(this.label16);
			this.Event.Controls.Add(this.label15);
			this.Event.Controls.Add(this.btnHighEvent);
			this.Event.Controls.Add(this.cbActive);
			this.Event.Controls.Add(this.cbbEventHigh);
			this.Event.Controls.Add(this.label10);
			this.Event.Location = new System.Drawing.Point(4, 25);
			this.Event.Name = "Event";
			this.Event.Size = new System.Drawing.Size(309, 155);
			this.Event.TabIndex = 3;
			this.Event.Text = "Event";
			// 
			// btnLowEvent
			// 
			this.btnLowEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnLowEvent.Image")));
			this.btnLowEvent.Location = new System.Drawing.Point(269, 120);
			this.btnLowEvent.Name = "btnLowEvent";
			this.btnLowEvent.Size = new System.Drawing.Size(29, 27);
			this.btnLowEvent.TabIndex = 17;
			this.btnLowEvent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnLowEvent.Click += new System.EventHandler(this.btnLowEvent_Click);
			// 
			// btnDefaultEvent
			// 
			this.btnDefaultEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnDefaultEvent.Image")));
			this.btnDefaultEvent.Location = new System.Drawing.Point(269, 92);
			this.btnDefaultEvent.Name = "btnDefaultEvent";
			this.btnDefaultEvent.Size = new System.Drawing.Size(29, 27);
			this.btnDefaultEvent.TabIndex = 16;
			this.btnDefaultEvent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDefaultEvent.Click += new System.EventHandler(this.btnDefaultEvent_Click);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(19, 92);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(58, 19);
			this.label18.TabIndex = 15;
			this.label18.Text = "Default";
			// 
			// cbbEventDefault
			// 
			this.cbbEventDefault.Items.AddRange(new object[] {
																 "-1"});
			this.cbbEventDefault.Location = new System.Drawing.Point(154, 92);
			this.cbbEventDefault.Name = "cbbEventDefault";
			this.cbbEventDefault.Size = new System.Drawing.Size(105, 24);
			this.cbbEventDefault.TabIndex = 14;
			this.cbbEventDefault.SelectedIndexChanged += new System.EventHandler(this.cbbEventDefault_SelectedIndexChanged);
			// 
			// txtInputLow
			// 
			this.txtInputLow.Location = new System.Drawing.Point(58, 120);
			this.txtInputLow.Name = "txtInputLow";
			this.txtInputLow.Size = new System.Drawing.Size(86, 22);
			this.txtInputLow.TabIndex = 13;
			this.txtInputLow.Text = "0";
			this.txtInputLow.Leave += new System.EventHandler(this.txtInputLow_Leave);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(19, 120);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(29, 18);
			this.label17.TabIndex = 12;
			this.label17.Text = "<=";
			// 
			// cbbEventLow
			// 
			this.cbbEventLow.Items.AddRange(new object[] {
															 "-1"});
			this.cbbEventLow.Location = new System.Drawing.Point(154, 120);
			this.cbbEventLow.Name = "cbbEventLow";
			this.cbbEventLow.Size = new System.Drawing.Size(105, 24);
			this.cbbEventLow.TabIndex = 11;
			this.cbbEventLow.SelectedIndexChanged += new System.EventHandler(this.cbbEventLow_SelectedIndexChanged);
			// 
			// txtInputHigh
			// 
			this.txtInputHigh.Location = new System.Drawing.Point(58, 65);
			this.txtInputHigh.Name = "txtInputHigh";
			this.txtInputHigh.Size = new System.Drawing.Size(86, 22);
			this.txtInputHigh.TabIndex = 10;
			this.txtInputHigh.Text = "0";
			this.txtInputHigh.Leave += new System.EventHandler(this.txtInputHigh_Leave);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(10, 37);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(38, 18);
			this.label16.TabIndex = 9;
			this.label16.Text = "Input";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(19, 65);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(29, 18);
			this.label15.TabIndex = 8;
			this.label15.Text = ">=";
			// 
			// btnHighEvent
			// 
			this.btnHighEvent.Image = ((System.Drawing.Image)(resources.GetObject("btnHighEvent.Image")));
			this.btnHighEvent.Location = new System.Drawing.Point(269, 65);
			this.btnHighEvent.Name = "btnHighEvent";
			this.btnHighEvent.Size = new System.Drawing.Size(29, 26);
			this.btnHighEvent.TabIndex = 7;
			this.btnHighEvent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnHighEvent.Click += new System.EventHandler(this.btnHighEvent_Click);
			// 
			// cbActive
			// 
			this.cbActive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbActive.Location = new System.Drawing.Point(10, 9);
			this.cbActive.Name = "cbActive";
			this.cbActive.Size = new System.Drawing.Size(153, 19);
			this.cbActive.TabIndex = 2;
			this.cbActive.Text = "Active:";
			this.cbActive.CheckedChanged += new System.EventHandler(this.cbActive_CheckedChanged);
			// 
			// cbbEventHigh
			// 
			this.cbbEventHigh.Items.AddRange(new object[] {
															  "-1"});
			this.cbbEventHigh.Location = new System.Drawing.Point(154, 65);
			this.cbbEventHigh.Name = "cbbEventHigh";
			this.cbbEventHigh.Size = new System.Drawing.Size(105, 24);
			this.cbbEventHigh.TabIndex = 1;
			this.cbbEventHigh.SelectedIndexChanged += new System.EventHandler(this.cbbEventHigh_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(154, 37);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 18);
			this.label10.TabIndex = 0;
			this.label10.Text = "Event:";
			// 
			// btnRemove
			// 
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
			this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRemove.Location = new System.Drawing.Point(10, 443);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(240, 28);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "Remove channel";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// listSetup
			// 
			this.listSetup.ItemHeight = 16;
			this.listSetup.Location = new System.Drawing.Point(10, 28);
			this.listSetup.Name = "listSetup";
			this.listSetup.Size = new System.Drawing.Size(240, 388);
			this.listSetup.TabIndex = 1;
			this.listSetup.SelectedIndexChanged += new System.EventHandler(this.listSetup_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(10, 665);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(921, 4);
			this.panel1.TabIndex = 9;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.numMin);
			this.groupBox4.Controls.Add(this.numMax);
			this.groupBox4.Controls.Add(this.label20);
			this.groupBox4.Controls.Add(this.label19);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Location = new System.Drawing.Point(720, 9);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(211, 148);
			this.groupBox4.TabIndex = 10;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Output Chart";
			// 
			// numMin
			// 
			this.numMin.Location = new System.Drawing.Point(86, 55);
			this.numMin.Maximum = new System.Decimal(new int[] {
																   100000,
																   0,
																   0,
																   0});
			this.numMin.Minimum = new System.Decimal(new int[] {
																   1000,
																   0,
																   0,
																   -2147483648});
			this.numMin.Name = "numMin";
			this.numMin.Size = new System.Drawing.Size(96, 22);
			this.numMin.TabIndex = 3;
			this.numMin.Value = new System.Decimal(new int[] {
																 10,
																 0,
																 0,
																 -2147483648});
			this.numMin.ValueChanged += new System.EventHandler(this.numMin_ValueChanged);
			// 
			// numMax
			// 
			this.numMax.Location = new System.Drawing.Point(86, 28);
			this.numMax.Maximum = new System.Decimal(new int[] {
																   100000,
																   0,
																   0,
																   0});
			this.numMax.Minimum = new System.Decimal(new int[] {
																   1000,
																   0,
																   0,
																   -2147483648});
			this.numMax.Name = "numMax";
			this.numMax.Size = new System.Drawing.Size(96, 22);
			this.numMax.TabIndex = 2;
			this.numMax.Value = new System.Decimal(new int[] {
																 10,
																 0,
																 0,
																 0});
			this.numMax.ValueChanged += new System.EventHandler(this.numMax_ValueChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(10, 55);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(48, 19);
			this.label20.TabIndex = 1;
			this.label20.Text = "Min:";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(10, 28);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(48, 18);
			this.label19.TabIndex = 0;
			this.label19.Text = "Max:";
			// 
			// frmProcessConfig
			// 
			this.AcceptButton = this.btnAccept;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(936, 717);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnAccept);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmProcessConfig";
			this.ShowInTaskbar = false;
			this.Text = "Edit Process";
			this.Load += new System.EventHandler(this.frmProcessConfig_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.msec)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sec)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.min)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hour)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.Info.ResumeLayout(false);
			this.Settings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numSetting3)).EndInit();
			this.Math.ResumeLayout(false);
			this.Math.PerformLayout();
			this.General.ResumeLayout(false);
			this.General.PerformLayout();
			this.Event.ResumeLayout(false);
			this.Event.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMax)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the resource tree, then lists the process's channels and fills the event combos;
		/// it indexes devTree.Nodes by device position, so the tree must start empty. Each device
		/// is a root tagged 1 with four group nodes tagged 2 in fixed order: Analog, Temperature,
		/// Digital, Counter. Their leaves are channel numbers tagged 3, or 4 for a digital port
		/// whose status is 2; devTree_AfterSelect reads these tags and node texts back.
		/// </summary>
		private void frmProcessConfig_Load(object sender, System.EventArgs e)
		{
			// Load available resources
			for (int i = 0; i < m_devspec.Length; i++)
			{
				// Serial Number
				devTree.Nodes.Add(m_devspec[i].serialnumber.ToString());
				devTree.Nodes[i].Tag = 1;// type 1 -> serial number

				// ADC
				devTree.Nodes[i].Nodes.Add("Analog");
				devTree.Nodes[i].Nodes[0].Tag = 2; // type 2 -> input type

				// ADC
				for (int j = 0; j < m_devspec[i].ADC_count; j++)
				{
					devTree.Nodes[i].Nodes[0].Nodes.Add(j.ToString());
					devTree.Nodes[i].Nodes[0].Nodes[j].Tag = 3; // type 3 -> input channel
				}

				// TMP
				devTree.Nodes[i].Nodes.Add("Temperature");
				devTree.Nodes[i].Nodes[1].Tag = 2;

				// TMP
				for (int j = 0; j < m_devspec[i].TMP_count; j++)
				{
					devTree.Nodes[i].Nodes[1].Nodes.Add(j.ToString());
					devTree.Nodes[i].Nodes[1].Nodes[j].Tag = 3;
				}

				// DIO
				devTree.Nodes[i].Nodes.Add("Digital");
				devTree.Nodes[i].Nodes[2].Tag = 2;

				// DIO
				for (int j = 0; j < m_devspec[i].DIO_count; j++)
				{
					devTree.Nodes[i].Nodes[2].Nodes.Add(j.ToString());

					// UpdateDevDioStatus sets status 2 for ports the driver reports as
					// output-only; such a leaf gets tag 4, which devTree_AfterSelect does not
					// accept as addable.
					if (m_devspec[i].dio[j].status == 2)
					{
						devTree.Nodes[i].Nodes[2].Nodes[j].Tag = 4;//indicated that it is an output channel
					}
					else
					{
						devTree.Nodes[i].Nodes[2].Nodes[j].Tag = 3;
					}
				}

				// CT
				devTree.Nodes[i].Nodes.Add("Counter");
				devTree.Nodes[i].Nodes[3].Tag = 2;

				// CT
				for (int j = 0; j < m_devspec[i].CT_count; j++)
				{
					devTree.Nodes[i].Nodes[3].Nodes.Add(j.ToString());
					devTree.Nodes[i].Nodes[3].Nodes[j].Tag = 3;
				}
			}

			// Load current setup
			for (int i = 0; i < m_process.listchan.Count; i++)
			{
				// listSetup items are kept parallel to listchan, so the handlers below use
				// listSetup.SelectedIndex directly as the listchan index.
				INPUT_CHANNEL temp = (INPUT_CHANNEL) m_process.listchan[i];
				listSetup.Items.Add(temp.description);
			}

			// Load events
			for (int i = 0; i < m_events.Count; i++)
			{
				cbbEventHigh.Items.Add(((EVENT)m_events[i]).description);
				cbbEventDefault.Items.Add(((EVENT)m_events[i]).description);
				cbbEventLow.Items.Add(((EVENT)m_events[i]).description);
			}
			// Position 0 is the designer-added "-1" entry. No channel is selected yet, so the
			// SelectedIndexChanged handlers raised here return without writing anything.
			cbbEventHigh.SelectedIndex = 0;
			cbbEventDefault.SelectedIndex = 0;
			cbbEventLow.SelectedIndex = 0;
		}

		/// <summary>
		/// Add the channel to the current config setup
		/// </summary>
		private void menuAdd_Click(object sender, System.EventArgs e)
		{
			// Wired to both the context menu item and btnAdd. Nothing is added unless the last
			// tree selection was a usable channel; the same channel can be appended more than
			// once.
			if (m_validchan == true)
			{
				// Default description is the serial number, " - ", then the channel type's text
				// followed directly by the channel number; it can be changed later on the General
				// tab.
				m_input.description = 
					m_input.serial_number.ToString()
					+ " - " + m_input.chan_type.ToString()
					+ m_input.chan_number.ToString();
				
				m_input.multiplier = 1;
				// -1 stands for no event and matches the "-1" entry at combo position 0.
				m_input.event_high_index = -1;
				m_input.event_default_index = -1;
				m_input.event_low_index = -1;

				m_process.listchan.Add(m_input);
				listSetup.Items.Add(m_input.description);
				// Selecting the new entry raises listSetup_SelectedIndexChanged, which loads it
				// into the editors.
				listSetup.SelectedIndex = (listSetup.Items.Count - 1);
			}
		}

		/// <summary>
		/// Load the corresponding properties of the selected channel
		/// </summary>
		private void listSetup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also raised with -1 when the selection is cleared; nothing is loaded then.
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL) m_process.listchan[listSetup.SelectedIndex];

			lblSerialNumber.Text = temp.serial_number.ToString();
			// Must be stored before cbbSetting1.SelectedIndex is assigned below, because that
			// assignment raises cbbSetting1_SelectedIndexChanged, which queries this serial
			// number.
			m_tmpSerialNumber = temp.serial_number;

			switch(temp.chan_type)
			{
				// For digital channels the channel number is a port and setting1 picks a line
				// within it; only the first setting row is shown.
				case EDRE.CONSTANT.INPUT_TYPE.DIO:
					lblDes.Text = "Port:";
					lblType.Text = "Digital";

					lblSetting1.Text = "Line:";
					lblSetting1.Visible = true;
					lblSetting2.Visible = false;
					lblSetting3.Visible = false;

					cbbSetting1.Visible = true;
					cbbSetting2.Visible = false;
					cbbSetting3.Visible = false;
					numSetting3.Visible = false;
					
					cbbSetting1.Items.Clear();
					// One entry per line, counted by the driver's port-width query for this
					// device.
					for (int i=0; i < EDRE.API.EDRE_Query(temp.serial_number,EDRE.QUERY.DIOPORTWIDTH,0); i++)
					{
						cbbSetting1.Items.Add(i.ToString());
					}
					// Items.Clear left the combo with no selection, so this assignment raises
					// cbbSetting1_SelectedIndexChanged, which stores setting1 back and, for the
					// other types, rebuilds cbbSetting2.
					cbbSetting1.SelectedIndex = temp.setting1;

					break;
				case EDRE.CONSTANT.INPUT_TYPE.ADC:
					lblDes.Text = "Channels:";
					lblType.Text = "Analog";

					lblSetting1.Text = "Mode:";
					lblSetting2.Text = "Voltage Range:";
					lblSetting1.Visible = true;
					lblSetting2.Visible = true;
					lblSetting3.Visible = false;
				
					cbbSetting1.Visible = true;
					cbbSetting2.Visible = true;
					cbbSetting3.Visible = false;
					numSetting3.Visible = false;

					cbbSetting1.Items.Clear();

					// Each entry's text is chosen from the mode code the driver reports at that
					// index; codes other than 0 to 3 add no entry.
					for (int i=0; i < EDRE.API.EDRE_Query(temp.serial_number,EDRE.QUERY.ADNUMMODES,0); i++)
					{
						switch (EDRE.API.EDRE_Query(temp.serial_number,EDRE.QUERY.ADMODES,i))
						{
							case 0:
								cbbSetting1.Items.Add("Single ended, Unipolare");
								break;
							case 1:
								cbbSetting1.Items.Add("Single ended, Bipolare");
								break;
							case 2:
								cbbSetting1.Items.Add("Differential ended, Unipolare");
								break;
							case 3:
								cbbSetting1.Items.Add("Differential ended, Bipolare");
								break;
						}
					}
					
					cbbSetting1.SelectedIndex = temp.setting1;

					break;
				// Counter channels show three settings: setting1 and setting2 as Internal/External
				// choices and setting3 as a number from 0 to 100000.
				case EDRE.CONSTANT.INPUT_TYPE.CT:
					lblDes.Text = "Channels:";
					lblType.Text = "Counter Timer";

					lblSetting1.Text = "Clock source:";
					lblSetting2.Text = "Gate Source:";
					lblSetting3.Text = "Value:";

					lblSetting1.Visible = true;
					lblSetting2.Visible = true;
					lblSetting3.Visible = true;

					cbbSetting1.Visible = true;
					cbbSetting2.Visible = true;
					cbbSetting3.Visible = false;
					numSetting3.Visible = true;

					cbbSetting1.Items.Clear();
					cbbSetting1.Items.Add("Internal");
					cbbSetting1.Items.Add("External");
					cbbSetting1.SelectedIndex = temp.setting1;
					// Assigning Value raises numSetting3_ValueChanged, which writes setting3 back
					// to the channel.
					numSetting3.Value = temp.setting3;

					break;
				// setting1 indexes the ten probe types listed below; setting2 is the unit, whose
				// choices cbbSetting1_SelectedIndexChanged fills.
				case EDRE.CONSTANT.INPUT_TYPE.TMP:
					lblDes.Text = "Channels:";
					lblType.Text = "Temperature";

					lblSetting1.Text = "Probe Type:";
					lblSetting2.Text = "Units:";
					lblSetting1.Visible = true;
					lblSetting2.Visible = true;
					lblSetting3.Visible = false;
				
					cbbSetting1.Visible = true;
					cbbSetting2.Visible = true;
					cbbSetting3.Visible = false;
					numSetting3.Visible = false;

					cbbSetting1.Items.Clear();
					cbbSetting1.Items.Add("Thermo Couple - J");
					cbbSetting1.Items.Add("Thermo Couple - K");
					cbbSetting1.Items.Add("Thermo Couple - E");
					cbbSetting1.Items.Add("Thermo Couple - T");
					cbbSetting1.Items.Add("Thermo Couple - S");
					cbbSetting1.Items.Add("Thermo Couple - R");
					cbbSetting1.Items.Add("Thermo Couple - B");
					cbbSetting1.Items.Add("Thermo Couple - N");
					cbbSetting1.Items.Add("Thermo Couple - C");
					cbbSetting1.Items.Add("RTD - (PT100/PT1000");
					cbbSetting1.SelectedIndex = temp.setting1;

					break;
			}

			lblChannel.Text = temp.chan_number.ToString();
			
			txtDescription.Text = temp.description;
			txtOffset.Text = temp.offset.ToString();
			txtMultiplier.Text = temp.multiplier.ToString();
			
			cbActive.Checked = temp.eventActive;

			txtInputHigh.Text = temp.event_high.ToString();
			txtInputLow.Text = temp.event_low.ToString();
			// Stored event indices are one less than combo positions, so -1 selects the "-1"
			// entry. Each assignment raises the matching handler, which writes the same index
			// back.
			cbbEventHigh.SelectedIndex = temp.event_high_index + 1;
			cbbEventDefault.SelectedIndex = temp.event_default_index + 1;
			cbbEventLow.SelectedIndex = temp.event_low_index + 1;
		}

		/// <summary>
		/// Temporarily store the new channel selected from the current
		/// detected devices
		/// </summary>
		private void devTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Tag 3 marks an addable channel leaf; device, group and output-only (tag 4) nodes
			// clear m_validchan instead. Channel number, type and serial are read back from the
			// leaf, parent and grandparent texts set in frmProcessConfig_Load, so those texts and
			// this switch must match.
			if ((int)devTree.SelectedNode.Tag == 3)
			{
				// indicated that it is a usable channel
				m_input.chan_number = System.Convert.ToInt32(devTree.SelectedNode.Text);
				switch (devTree.SelectedNode.Parent.Text)
				{
					case "Analog":
						m_input.chan_type = EDRE.CONSTANT.INPUT_TYPE.ADC;
						break;
					case "Digital":
						m_input.chan_type = EDRE.CONSTANT.INPUT_TYPE.DIO;
						break;
					case "Temperature":
						m_input.chan_type = EDRE.CONSTANT.INPUT_TYPE.TMP;
						break;
					case "Counter":
						m_input.chan_type = EDRE.CONSTANT.INPUT_TYPE.CT;
						break;
				}
				// Each new pick starts from default settings; setting3 = 1 matches numSetting3's
				// designer value.
				m_input.setting1 = 0;
				m_input.setting2 = 0;
				m_input.setting3 = 1;
				m_input.serial_number = System.Convert.ToInt32(devTree.SelectedNode.Parent.Parent.Text);
				// The serial comes from a tree built from m_devspec, so DevIndex finds a matching
				// device here.
				m_input.tmp_offset = m_devspec[DevIndex(m_input.serial_number)].tmp_offset;

				m_validchan = true;
			}
			else
			{
				m_validchan = false;
			}
		}

		/// <summary>
		/// Linear search for the spec with this serial number; returns the first match's position,
		/// or -1 when none matches. Callers index m_devspec with the result directly.
		/// </summary>
		private int DevIndex(int serialnumber)
		{
			for(int i=0; i < m_devspec.Length; i++)
			{
				if (m_devspec[i].serialnumber == serialnumber)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Return the current process that is being edited
		/// </summary>
		public PROCESS GetProcess()
		{
			// Read by the caller after the dialog closes; the interval in it is only current after
			// Accept.
			return m_process;
		}

		/// <summary>
		/// Cancel runs none of this, though chart bounds and channel edits have already been
		/// written into m_process.
		/// </summary>
		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			// The port refresh runs first; the spinners are then recombined into tenths, e.g. 1 h,
			// 2 min, 3 s, 4 tenths gives 36000 + 1200 + 30 + 4 = 37234.
			UpdateDevDioStatus();

			// update the interval in tenths of a second
			m_process.interval =
				  (int) (hour.Value * 36000
				+ min.Value * 600
				+ sec.Value * 10
				+ msec.Value);

			// Reports OK to the ShowDialog caller before the form closes.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Recomputes each digital port's status in m_devspec in two passes. The first maps the
		/// driver's port query for every device: DIOINANDOUT to 3, DIOIN to 1, DIOOUT to 2. The
		/// second marks every port used by this process's digital channels as 3 or 1.
		/// frmProcessConfig_Load later turns status 2 into leaves that cannot be added.
		/// </summary>
		private void UpdateDevDioStatus()
		{
			INPUT_CHANNEL temp;
			// Reset the status of the all digital channels
			for (int i=0; i < m_devspec.Length; i++)
			{
				for (int j=0; j < m_devspec[i].DIO_count; j++)
				{
					int result = 
						EDRE.API.EDRE_Query(
							m_devspec[i].serialnumber,
							EDRE.QUERY.DIOQRYPORT,
							j);

					if(result == EDRE.CONSTANT.DIOINANDOUT)
					{
						m_devspec[i].dio[j].status = 3;
					}
					else if (result == EDRE.CONSTANT.DIOIN)
					{
						m_devspec[i].dio[j].status = 1;
					}
					else if (result == EDRE.CONSTANT.DIOOUT)
					{
						m_devspec[i].dio[j].status = 2;
					}
					else if (m_devspec[i].dio[j].status == 1)
					{
						// No recognised query result: a status of 1 drops to 0, while 0, 2 and 3
						// are left as they were.
						m_devspec[i].dio[j].status = 0;
					}
				}
			}
			// setup the digital channels
			for (int i = 0; i < m_process.listchan.Count; i++)
			{
				temp = (INPUT_CHANNEL) m_process.listchan[i];
				// Only digital channels affect port status; chan_number is the port index into
				// dio.
				if (temp.chan_type == EDRE.CONSTANT.INPUT_TYPE.DIO)
				{
					int result = 
						EDRE.API.EDRE_Query(
						temp.serial_number,
						EDRE.QUERY.DIOQRYPORT,
						temp.chan_number);

					if(result == EDRE.CONSTANT.DIOINANDOUT)
					{
						m_devspec[DevIndex(temp.serial_number)].dio[temp.chan_number].status = 3;
					}
					else
					{
						// Any other result, output-only included, marks the port 1.
						m_devspec[DevIndex(temp.serial_number)].dio[temp.chan_number].status = 1;
					}
				}
			}
		}

		/// <summary>
		/// Stores the new setting1 for the selected channel, then rebuilds cbbSetting2 for that
		/// channel type and reselects the stored setting2. Digital channels have no case here, so
		/// their cbbSetting2 is left as it is.
		/// </summary>
		private void cbbSetting1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int voltage;
			if (listSetup.SelectedIndex < 0)
				return;

			// The edited channel is written back by replacing the list entry at the same index;
			// every editor handler below uses this remove-and-insert step.
			INPUT_CHANNEL temp = (INPUT_CHANNEL) m_process.listchan[listSetup.SelectedIndex];
			temp.setting1 = cbbSetting1.SelectedIndex;
			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,temp);

			switch (temp.chan_type)
			{
				case EDRE.CONSTANT.INPUT_TYPE.ADC:
					cbbSetting2.Items.Clear();
					// Queries the device saved in m_tmpSerialNumber rather than
					// temp.serial_number; listSetup_SelectedIndexChanged sets the two equal before
					// this runs.
					int mode = EDRE.API.EDRE_Query 
						(m_tmpSerialNumber, 
						EDRE.QUERY.ADMODES, 
						cbbSetting1.SelectedIndex);

					switch (mode)
					{
						case 0: // single ended, unipolar
						case 2: // differential, unipolar
							// Unipolar: range 0 shows half the reported value, later ranges the
							// full value; e.g. reported values 10000 and 2000 give "0-5000mV" and
							// "0-2000mV".
							for (int i=0; i < EDRE.API.EDRE_Query 
								(m_tmpSerialNumber, EDRE.QUERY.ADNUMRANGES, 0); i++)
							{
								voltage = EDRE.API.EDRE_Query
									(m_tmpSerialNumber, EDRE.QUERY.ADRANGES, i);
								if (i == 0)
								{
									cbbSetting2.Items.Add("0-" + (voltage/2).ToString() + "mV");
								}
								else
								{
									cbbSetting2.Items.Add("0-" + (voltage).ToString() + "mV");
								}
							}
							break;
						case 1: // single ended, bipolar
						case 3: // differential, bipolar
							// Bipolar: every range shows plus or minus half the reported value,
							// e.g. 10000 gives "+-5000mV".
							for (int i=0; i < EDRE.API.EDRE_Query 
								(m_tmpSerialNumber, EDRE.QUERY.ADNUMRANGES, 0); i++)
							{
								voltage = EDRE.API.EDRE_Query
									(m_tmpSerialNumber, EDRE.QUERY.ADRANGES, i);
								cbbSetting2.Items.Add("+-" + (voltage/2).ToString() + "mV");
							}
							break;
					}						
					// Raises cbbSetting2_SelectedIndexChanged, which stores setting2 back to the
					// channel.
					cbbSetting2.SelectedIndex = temp.setting2;

					break;
				case EDRE.CONSTANT.INPUT_TYPE.CT:
					cbbSetting2.Items.Clear();
					cbbSetting2.Items.Add("Internal");
					cbbSetting2.Items.Add("External");
					cbbSetting2.SelectedIndex = temp.setting2;

					break;
				case EDRE.CONSTANT.INPUT_TYPE.TMP:
					cbbSetting2.Items.Clear();
					cbbSetting2.Items.Add("Degree C");
					cbbSetting2.Items.Add("Degree F");
					cbbSetting2.SelectedIndex = temp.setting2;
					break;
			}
		}

		/// <summary>
		/// Remove the selected channel from the current process
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			int index = listSetup.SelectedIndex;
			if (index < 0)
				return;

			// Selection moves to the first entry before removal, loading entry 0 into the editors;
			// the same index is then removed from both listchan and listSetup so the two stay
			// aligned.
			listSetup.SelectedIndex = 0;
			m_process.listchan.RemoveAt(index);
			listSetup.Items.RemoveAt(index);
		}

		/// <summary>
		/// Stores setting2 for the selected channel with the same replace-at-index write-back.
		/// </summary>
		private void cbbSetting2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL) m_process.listchan[listSetup.SelectedIndex];
			temp.setting2 = cbbSetting2.SelectedIndex;
			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,temp);
		}

		/// <summary>
		/// Upadte the description on change
		/// </summary>
		private void txtDescription_Leave(object sender, System.EventArgs e)
		{
			// Wired to both Leave and TextChanged, so it runs on every keystroke and keeps the
			// listSetup text in step with the stored description.
			int index = listSetup.SelectedIndex;
			if (index < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL) m_process.listchan[index];
			temp.description = txtDescription.Text;
			m_process.listchan.RemoveAt(index);
			m_process.listchan.Insert(index,temp);
			// The list text is replaced at the same index; reselecting afterwards keeps the edited
			// entry selected.
			listSetup.Items.RemoveAt(index);
			listSetup.Items.Insert(index,
				((INPUT_CHANNEL)m_process.listchan[index]).description);
			listSetup.SelectedIndex = index;
		}

		/// <summary
		/// Update the offset on change
		/// </summary>
		private void txtOffset_Leave(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];

			try
			{
				temp.offset = (float)System.Convert.ToDouble(txtOffset.Text);
			}
			catch (System.OverflowException)
			{
				txtOffset.Text = "0";
				temp.offset = 0;
			}
			catch (System.FormatException)
			{
				txtOffset.Text = "0";
				temp.offset = 0;
			}
			catch (System.ArgumentException)
			{
				txtOffset.Text = "0";
				temp.offset = 0;
			}

			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,
				temp);
		}

		/// <summary>
		/// update the multiplier on change
		/// </summary>
		private void txtMultiplier_Leave(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];

			try
			{
				// Same parsing as txtOffset_Leave, but bad text resets to 1, which leaves the
				// input unscaled in Output = (Input * Multiplier) + Offset.
				temp.multiplier = (float)System.Convert.ToDouble(txtMultiplier.Text);
			}
			catch (System.OverflowException)
			{
				txtMultiplier.Text = "1";
				temp.multiplier = 1;
			}
			catch (System.FormatException)
			{
				txtMultiplier.Text = "1";
				temp.multiplier = 1;
			}
			catch (System.ArgumentException)
			{
				txtMultiplier.Text = "1";
				temp.multiplier = 1;
			}

			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,
				temp);
		}

		/// <summary>
		/// display properties of the high event...
		/// </summary>
		private void btnHighEvent_Click(object sender, System.EventArgs e)
		{
			// Combo position 0 is the "-1" entry, so position p shows m_events[p - 1]; with no
			// event chosen the listing is left unchanged.
			int index = cbbEventHigh.SelectedIndex - 1;
			if ( index < 0 )
				return;

			EVENT temp = (EVENT)m_events[index];

			// Lists the event description, then a section after a blank line for each enabled
			// part: hardware, email and software.
			lbProperties.Items.Clear();
			lbProperties.Items.Add(temp.description);
			if (temp.hardwareActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("HARDWARE:");
				lbProperties.Items.Add("Serial Number: " + temp.serial_number.ToString());
				lbProperties.Items.Add("Port: " + temp.port_number.ToString());
				lbProperties.Items.Add("Line: " + temp.chan_number.ToString());
				if (temp.trigger == true)
				{
					lbProperties.Items.Add("Triggered state: high");
				}
				else
				{
					lbProperties.Items.Add("Triggered state: low");
				}
				if (temp.pulse == true)
				{
					lbProperties.Items.Add("Pulsed output: yes");
				}
				else
				{
					lbProperties.Items.Add("Pulsed output: no");
				}
			}
			if (temp.emailActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("EMAIL:");
				lbProperties.Items.Add("SMTP: " + temp.SMTP);
				lbProperties.Items.Add("Sender email: " + temp.emailSender);
				lbProperties.Items.Add("Receiver email: " + temp.emailReceiver);
				lbProperties.Items.Add("Subject: " + temp.subject);
				lbProperties.Items.Add("Message: " + temp.message);
			}
			if (temp.softwareActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("SOFTWARE:");
				lbProperties.Items.Add("Directory: " + temp.directory);
				lbProperties.Items.Add("Application: " + temp.application);
				lbProperties.Items.Add("Arguments: " + temp.argument);
			}
		}

		/// <summary>
		/// display properties of the default event...
		/// </summary>
		private void btnDefaultEvent_Click(object sender, System.EventArgs e)
		{
			// Same listing as btnHighEvent_Click, for the event chosen in the default combo.
			int index = cbbEventDefault.SelectedIndex - 1;
			if ( index < 0 )
				return;

			EVENT temp = (EVENT)m_events[index];

			lbProperties.Items.Clear();
			lbProperties.Items.Add(temp.description);
			if (temp.hardwareActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("HARDWARE:");
				lbProperties.Items.Add("Serial Number: " + temp.serial_number.ToString());
				lbProperties.Items.Add("Port: " + temp.port_number.ToString());
				lbProperties.Items.Add("Line: " + temp.chan_number.ToString());
				if (temp.trigger == true)
				{
					lbProperties.Items.Add("Triggered state: high");
				}
				else
				{
					lbProperties.Items.Add("Triggered state: low");
				}
				if (temp.pulse == true)
				{
					lbProperties.Items.Add("Pulsed output: yes");
				}
				else
				{
					lbProperties.Items.Add("Pulsed output: no");
				}
			}
			if (temp.emailActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("EMAIL:");
				lbProperties.Items.Add("SMTP: " + temp.SMTP);
				lbProperties.Items.Add("Sender email: " + temp.emailSender);
				lbProperties.Items.Add("Receiver email: " + temp.emailReceiver);
				lbProperties.Items.Add("Subject: " + temp.subject);
				lbProperties.Items.Add("Message: " + temp.message);
			}
			if (temp.softwareActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("SOFTWARE:");
				lbProperties.Items.Add("Directory: " + temp.directory);
				lbProperties.Items.Add("Application: " + temp.application);
				lbProperties.Items.Add("Arguments: " + temp.argument);
			}
		}

		/// <summary>
		/// display properties of the low event...
		/// </summary>
		private void btnLowEvent_Click(object sender, System.EventArgs e)
		{
			// Same listing as btnHighEvent_Click, for the event chosen in the low combo.
			int index = cbbEventLow.SelectedIndex - 1;
			if ( index < 0 )
				return;

			EVENT temp = (EVENT)m_events[index];

			lbProperties.Items.Clear();
			lbProperties.Items.Add(temp.description);
			if (temp.hardwareActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("HARDWARE:");
				lbProperties.Items.Add("Serial Number: " + temp.serial_number.ToString());
				lbProperties.Items.Add("Port: " + temp.port_number.ToString());
				lbProperties.Items.Add("Line: " + temp.chan_number.ToString());
				if (temp.trigger == true)
				{
					lbProperties.Items.Add("Triggered state: high");
				}
				else
				{
					lbProperties.Items.Add("Triggered state: low");
				}
				if (temp.pulse == true)
				{
					lbProperties.Items.Add("Pulsed output: yes");
				}
				else
				{
					lbProperties.Items.Add("Pulsed output: no");
				}
			}
			if (temp.emailActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("EMAIL:");
				lbProperties.Items.Add("SMTP: " + temp.SMTP);
				lbProperties.Items.Add("Sender email: " + temp.emailSender);
				lbProperties.Items.Add("Receiver email: " + temp.emailReceiver);
				lbProperties.Items.Add("Subject: " + temp.subject);
				lbProperties.Items.Add("Message: " + temp.message);
			}
			if (temp.softwareActive == true)
			{
				lbProperties.Items.Add("");
				lbProperties.Items.Add("SOFTWARE:");
				lbProperties.Items.Add("Directory: " + temp.directory);
				lbProperties.Items.Add("Application: " + temp.application);
				lbProperties.Items.Add("Arguments: " + temp.argument);
			}
		}

		/// <summary>
		/// update input low on change
		/// </summary>
		private void txtInputLow_Leave(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];

			try
			{
				// Kept as a double; any SystemException from parsing, format and overflow errors
				// included, resets the threshold and the box to 0.
				temp.event_low =
					System.Convert.ToDouble(txtInputLow.Text);
			}
			catch (System.SystemException)
			{
				txtInputLow.Text = "0";
				temp.event_low = 0;
			}

			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,
				temp);
		}

		/// <summary>
		/// update input high on change
		/// </summary>
		private void txtInputHigh_Leave(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];

			try
			{
				// Same parsing and fallback as txtInputLow_Leave, for the high threshold.
				temp.event_high =
					System.Convert.ToDouble(txtInputHigh.Text);
			}
			catch (System.SystemException)
			{
				txtInputHigh.Text = "0";
				temp.event_high = 0;
			}

			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,
				temp);
		}

		/// <summary>
		/// update event high on change
		/// </summary>
		private void cbbEventHigh_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];

			// Position 0 ("-1") stores -1; position p stores p - 1, the index into m_events.
			temp.event_high_index = cbbEventHigh.SelectedIndex - 1;

			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,
				temp);
		}

		/// <summary>
		/// Update default event on change
		/// </summary>
		private void cbbEventDefault_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];

			// Same offset rule as the high combo: position p stores p - 1.
			temp.event_default_index = cbbEventDefault.SelectedIndex - 1;

			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,
				temp);
		}

		/// <summary>
		/// update event low on change
		/// </summary>
		private void cbbEventLow_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];

			// Same offset rule as the high combo: position p stores p - 1.
			temp.event_low_index = cbbEventLow.SelectedIndex - 1;

			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,
				temp);
		}

		private void cbActive_CheckedChanged(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];

			// Copies the Active checkbox into the selected channel's eventActive.
			temp.eventActive = cbActive.Checked;

			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,
				temp);
		}

		/// <summary>
		/// Wired to both ValueChanged and Validated. The spinner allows 0 to 100000, so the int
		/// cast keeps the value exactly.
		/// </summary>
		private void numSetting3_ValueChanged(object sender, System.EventArgs e)
		{
			if (listSetup.SelectedIndex < 0)
				return;

			INPUT_CHANNEL temp = (INPUT_CHANNEL)m_process.listchan[listSetup.SelectedIndex];
			temp.setting3 = (int)numSetting3.Value;
			m_process.listchan.RemoveAt(listSetup.SelectedIndex);
			m_process.listchan.Insert(listSetup.SelectedIndex,temp);
		}

		private void numMax_ValueChanged(object sender, System.EventArgs e)
		{
			// Chart bounds go into m_process as soon as the spinner changes, not on Accept.
			m_process.chartmax = (int)numMax.Value;
		}

		private void numMin_ValueChanged(object sender, System.EventArgs e)
		{
			// Written immediately like chartmax; the two spinners are not checked against each
			// other.
			m_process.chartmin = (int)numMin.Value;
		}
	}
}
