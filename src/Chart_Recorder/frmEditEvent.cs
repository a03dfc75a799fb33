/*
 * Edits the project's events master–detail style: the left list shows each event's description,
 * and the right-hand fields show the selected event. All edits go into the clone made in the
 * constructor, and GetEventArrayList hands that clone out. Selecting an event copies its fields
 * into the controls with m_loading set, so the controls' change handlers don't write back
 * half-loaded values. Any later edit runs editor_Changed, which copies every field into the
 * selected event and stores it at its index. Choosing a board rebuilds its port and line lists.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using EDRE;

namespace Chart_Recorder
{
	/// <summary>
	/// Edits a copy of the project's event list; OK hands the edited list back.
	/// </summary>
	public class frmEditEvent : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupEvents;
		private System.Windows.Forms.ListBox listEvents;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.GroupBox groupHardware;
		private System.Windows.Forms.CheckBox cbHardware;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbbSerial;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbbPort;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cbbLine;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbbTrigger;
		private System.Windows.Forms.CheckBox cbPulse;
		private System.Windows.Forms.GroupBox groupEmail;
		private System.Windows.Forms.CheckBox cbEmail;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSMTP;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtSender;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtReceiver;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.GroupBox groupSoftware;
		private System.Windows.Forms.CheckBox cbSoftware;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtDirectory;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtApplication;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtArgument;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private DEVICE_SPEC[] m_devspec;
		/// <summary>
		/// Kept in the same order as listEvents' items, so a list index is also an index here; Load
		/// and Add keep the two in step.
		/// </summary>
		private ArrayList m_events;
		private bool m_loading = false;		// Set while the editor is filled from an event
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmEditEvent(DEVICE_SPEC[] devspec, ArrayList events)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_devspec = devspec;
			// make a copy of the event list, so Cancel changes nothing
			m_events = (ArrayList) events.Clone();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		private void InitializeComponent()
		{
			this.groupEvents = new System.Windows.Forms.GroupBox();
			this.listEvents = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.groupHardware = new System.Windows.Forms.GroupBox();
			this.cbHardware = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbbSerial = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbbPort = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cbbLine = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cbbTrigger = new System.Windows.Forms.ComboBox();
			this.cbPulse = new System.Windows.Forms.CheckBox();
			this.groupEmail = new System.Windows.Forms.GroupBox();
			this.cbEmail = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtSMTP = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtSender = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtReceiver = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.groupSoftware = new System.Windows.Forms.GroupBox();
			this.cbSoftware = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtDirectory = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtApplication = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtArgument = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupEvents.SuspendLayout();
			this.groupHardware.SuspendLayout();
			this.groupEmail.SuspendLayout();
			this.groupSoftware.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupEvents
			// 
			this.groupEvents.Controls.Add(this.listEvents);
			this.groupEvents.Controls.Add(this.btnAdd);
			this.groupEvents.Location = new System.Drawing.Point(8, 8);
			this.groupEvents.Name = "groupEvents";
			this.groupEvents.Size = new System.Drawing.Size(200, 368);
			this.groupEvents.TabIndex = 0;
			this.groupEvents.TabStop = false;
			this.groupEvents.Text = "Events";
			// 
			// listEvents
			// 
			this.listEvents.Location = new System.Drawing.Point(8, 16);
			this.listEvents.Name = "listEvents";
			this.listEvents.Size = new System.Drawing.Size(184, 303);
			this.listEvents.TabIndex = 1;
			this.listEvents.SelectedIndexChanged += new System.EventHandler(this.listEvents_SelectedIndexChanged);
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(8, 332);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(88, 23);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(216, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Description :";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(312, 12);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(320, 20);
			this.txtDescription.TabIndex = 5;
			this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
			// 
			// groupHardware
			// 
			this.groupHardware.Controls.Add(this.cbHardware);
			this.groupHardware.Controls.Add(this.label2);
			this.groupHardware.Controls.Add(this.cbbSerial);
			this.groupHardware.Controls.Add(this.label3);
			this.groupHardware.Controls.Add(this.cbbPort);
			this.groupHardware.Controls.Add(this.label4);
			this.groupHardware.Controls.Add(this.cbbLine);
			this.groupHardware.Controls.Add(this.label5);
			this.groupHardware.Controls.Add(this.cbbTrigger);
			this.groupHardware.Controls.Add(this.cbPulse);
			this.groupHardware.Location = new System.Drawing.Point(216, 40);
			this.groupHardware.Name = "groupHardware";
			this.groupHardware.Size = new System.Drawing.Size(416, 100);
			this.groupHardware.TabIndex = 6;
			this.groupHardware.TabStop = false;
			this.groupHardware.Text = "Hardware output";
			// 
			// cbHardware
			// 
			this.cbHardware.Location = new System.Drawing.Point(8, 16);
			this.cbHardware.Name = "cbHardware";
			this.cbHardware.Size = new System.Drawing.Size(100, 20);
			this.cbHardware.TabIndex = 7;
			this.cbHardware.Text = "Active";
			this.cbHardware.CheckedChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Board :";
			// 
			// cbbSerial
			// 
			this.cbbSerial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbSerial.Location = new System.Drawing.Point(72, 40);
			this.cbbSerial.Name = "cbbSerial";
			this.cbbSerial.Size = new System.Drawing.Size(120, 21);
			this.cbbSerial.TabIndex = 9;
			this.cbbSerial.SelectedIndexChanged += new System.EventHandler(this.cbbSerial_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(208, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Port :";
			// 
			// cbbPort
			// 
			this.cbbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbPort.Location = new System.Drawing.Point(264, 40);
			this.cbbPort.Name = "cbbPort";
			this.cbbPort.Size = new System.Drawing.Size(64, 21);
			this.cbbPort.TabIndex = 11;
			this.cbbPort.SelectedIndexChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Line :";
			// 
			// cbbLine
			// 
			this.cbbLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbLine.Location = new System.Drawing.Point(72, 68);
			this.cbbLine.Name = "cbbLine";
			this.cbbLine.Size = new System.Drawing.Size(64, 21);
			this.cbbLine.TabIndex = 13;
			this.cbbLine.SelectedIndexChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(144, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "State :";
			// 
			// cbbTrigger
			// 
			this.cbbTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbTrigger.Location = new System.Drawing.Point(200, 68);
			this.cbbTrigger.Name = "cbbTrigger";
			this.cbbTrigger.Size = new System.Drawing.Size(64, 21);
			this.cbbTrigger.TabIndex = 15;
			this.cbbTrigger.Items.AddRange(new object[] {
				"High",
				"Low"});
			this.cbbTrigger.SelectedIndexChanged += new System.EventHandler(this.editor_Changed);
			// 
			// cbPulse
			// 
			this.cbPulse.Location = new System.Drawing.Point(288, 68);
			this.cbPulse.Name = "cbPulse";
			this.cbPulse.Size = new System.Drawing.Size(100, 20);
			this.cbPulse.TabIndex = 16;
			this.cbPulse.Text = "Pulse";
			this.cbPulse.CheckedChanged += new System.EventHandler(this.editor_Changed);
			// 
			// groupEmail
			// 
			this.groupEmail.Controls.Add(this.cbEmail);
			this.groupEmail.Controls.Add(this.label6);
			this.groupEmail.Controls.Add(this.txtSMTP);
			this.groupEmail.Controls.Add(this.label7);
			this.groupEmail.Controls.Add(this.txtSubject);
			this.groupEmail.Controls.Add(this.label8);
			this.groupEmail.Controls.Add(this.txtSender);
			this.groupEmail.Controls.Add(this.label9);
			this.groupEmail.Controls.Add(this.txtReceiver);
			this.groupEmail.Controls.Add(this.label10);
			this.groupEmail.Controls.Add(this.txtMessage);
			this.groupEmail.Location = new System.Drawing.Point(216, 144);
			this.groupEmail.Name = "groupEmail";
			this.groupEmail.Size = new System.Drawing.Size(416, 124);
			this.groupEmail.TabIndex = 17;
			this.groupEmail.TabStop = false;
			this.groupEmail.Text = "E-mail";
			// 
			// cbEmail
			// 
			this.cbEmail.Location = new System.Drawing.Point(8, 16);
			this.cbEmail.Name = "cbEmail";
			this.cbEmail.Size = new System.Drawing.Size(100, 20);
			this.cbEmail.TabIndex = 18;
			this.cbEmail.Text = "Active";
			this.cbEmail.CheckedChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 44);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 16);
			this.label6.TabIndex = 19;
			this.label6.Text = "SMTP :";
			// 
			// txtSMTP
			// 
			this.txtSMTP.Location = new System.Drawing.Point(72, 40);
			this.txtSMTP.Name = "txtSMTP";
			this.txtSMTP.Size = new System.Drawing.Size(128, 20);
			this.txtSMTP.TabIndex = 20;
			this.txtSMTP.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(208, 44);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 16);
			this.label7.TabIndex = 21;
			this.label7.Text = "Subject :";
			// 
			// txtSubject
			// 
			this.txtSubject.Location = new System.Drawing.Point(280, 40);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(128, 20);
			this.txtSubject.TabIndex = 22;
			this.txtSubject.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(60, 16);
			this.label8.TabIndex = 23;
			this.label8.Text = "Sender :";
			// 
			// txtSender
			// 
			this.txtSender.Location = new System.Drawing.Point(72, 68);
			this.txtSender.Name = "txtSender";
			this.txtSender.Size = new System.Drawing.Size(128, 20);
			this.txtSender.TabIndex = 24;
			this.txtSender.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(208, 72);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 16);
			this.label9.TabIndex = 25;
			this.label9.Text = "Receiver :";
			// 
			// txtReceiver
			// 
			this.txtReceiver.Location = new System.Drawing.Point(280, 68);
			this.txtReceiver.Name = "txtReceiver";
			this.txtReceiver.Size = new System.Drawing.Size(128, 20);
			this.txtReceiver.TabIndex = 26;
			this.txtReceiver.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 100);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(60, 16);
			this.label10.TabIndex = 27;
			this.label10.Text = "Message :";
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(72, 96);
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.Size = new System.Drawing.Size(336, 20);
			this.txtMessage.TabIndex = 28;
			this.txtMessage.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// groupSoftware
			// 
			this.groupSoftware.Controls.Add(this.cbSoftware);
			this.groupSoftware.Controls.Add(this.label11);
			this.groupSoftware.Controls.Add(this.txtDirectory);
			this.groupSoftware.Controls.Add(this.label12);
			this.groupSoftware.Controls.Add(this.txtApplication);
			this.groupSoftware.Controls.Add(this.label13);
			this.groupSoftware.Controls.Add(this.txtArgument);
			this.groupSoftware.Location = new System.Drawing.Point(216, 272);
			this.groupSoftware.Name = "groupSoftware";
			this.groupSoftware.Size = new System.Drawing.Size(416, 104);
			this.groupSoftware.TabIndex = 29;
			this.groupSoftware.TabStop = false;
			this.groupSoftware.Text = "Program to start";
			// 
			// cbSoftware
			// 
			this.cbSoftware.Location = new System.Drawing.Point(8, 16);
			this.cbSoftware.Name = "cbSoftware";
			this.cbSoftware.Size = new System.Drawing.Size(100, 20);
			this.cbSoftware.TabIndex = 30;
			this.cbSoftware.Text = "Active";
			this.cbSoftware.CheckedChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 44);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(76, 16);
			this.label11.TabIndex = 31;
			this.label11.Text = "Directory :";
			// 
			// txtDirectory
			// 
			this.txtDirectory.Location = new System.Drawing.Point(88, 40);
			this.txtDirectory.Name = "txtDirectory";
			this.txtDirectory.Size = new System.Drawing.Size(320, 20);
			this.txtDirectory.TabIndex = 32;
			this.txtDirectory.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 72);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(76, 16);
			this.label12.TabIndex = 33;
			this.label12.Text = "Application :";
			// 
			// txtApplication
			// 
			this.txtApplication.Location = new System.Drawing.Point(88, 68);
			this.txtApplication.Name = "txtApplication";
			this.txtApplication.Size = new System.Drawing.Size(160, 20);
			this.txtApplication.TabIndex = 34;
			this.txtApplication.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(256, 72);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(44, 16);
			this.label13.TabIndex = 35;
			this.label13.Text = "Args :";
			// 
			// txtArgument
			// 
			this.txtArgument.Location = new System.Drawing.Point(304, 68);
			this.txtArgument.Name = "txtArgument";
			this.txtArgument.Size = new System.Drawing.Size(104, 20);
			this.txtArgument.TabIndex = 36;
			this.txtArgument.TextChanged += new System.EventHandler(this.editor_Changed);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(464, 392);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 37;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(552, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 38;
			this.btnCancel.Text = "Cancel";
			// 
			// frmEditEvent
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(640, 424);
			this.Controls.Add(this.groupEvents);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.groupHardware);
			this.Controls.Add(this.groupEmail);
			this.Controls.Add(this.groupSoftware);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmEditEvent";
			this.ShowInTaskbar = false;
			this.Text = "Edit Events";
			this.Load += new System.EventHandler(this.frmEditEvent_Load);
			this.groupEvents.ResumeLayout(false);
			this.groupHardware.ResumeLayout(false);
			this.groupEmail.ResumeLayout(false);
			this.groupSoftware.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The edited list; read it after ShowDialog returns OK.
		/// </summary>
		public void GetEventArrayList(out ArrayList events)
		{
			events = m_events;
		}

		private void frmEditEvent_Load(object sender, System.EventArgs e)
		{
			// Boards are added in devspec order, so cbbSerial's index is the devspec index the
			// other handlers use.
			for (int i = 0; i < m_devspec.Length; i++)
				cbbSerial.Items.Add(m_devspec[i].serialnumber.ToString());
			for (int i = 0; i < m_events.Count; i++)
				listEvents.Items.Add(((EVENT)m_events[i]).description);
			// With no events nothing is selected, and editor_Changed drops any edits until Add
			// creates an event.
			if (listEvents.Items.Count > 0)
				listEvents.SelectedIndex = 0;
		}

		/// <summary>
		/// Fill the editor from the selected event
		/// </summary>
		private void listEvents_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = listEvents.SelectedIndex;
			if (index < 0)
				return;

			EVENT temp = (EVENT) m_events[index];
			// Set before any control changes, because each assignment below fires a handler that
			// would otherwise save partly loaded fields.
			m_loading = true;
			txtDescription.Text = temp.description;
			cbHardware.Checked = temp.hardwareActive;
			// Selecting the board fires cbbSerial_SelectedIndexChanged, which rebuilds the port
			// and line lists, so this has to come before port and line. A serial number not among
			// the boards gives -1, which leaves nothing selected and both lists empty.
			cbbSerial.SelectedIndex = cbbSerial.Items.IndexOf(temp.serial_number.ToString());
			// Ports are found by their number text because list position and port number differ; a
			// port not offered for this board selects nothing.
			cbbPort.SelectedIndex = cbbPort.Items.IndexOf(temp.port_number.ToString());
			// Line items are 0 to width-1 in order, so the channel number is the index; a channel
			// at or beyond the width selects nothing.
			cbbLine.SelectedIndex = (temp.chan_number < cbbLine.Items.Count) ? temp.chan_number : -1;
			// Trigger items are "High" then "Low", so true selects High.
			cbbTrigger.SelectedIndex = temp.trigger ? 0 : 1;
			cbPulse.Checked = temp.pulse;
			cbEmail.Checked = temp.emailActive;
			txtSMTP.Text = temp.SMTP;
			txtSender.Text = temp.emailSender;
			txtReceiver.Text = temp.emailReceiver;
			txtSubject.Text = temp.subject;
			txtMessage.Text = temp.message;
			cbSoftware.Checked = temp.softwareActive;
			txtDirectory.Text = temp.directory;
			txtApplication.Text = temp.application;
			txtArgument.Text = temp.argument;
			m_loading = false;
		}

		/// <summary>
		/// Offer the output ports of the chosen board (status 2 or 3) and the lines of its ports
		/// </summary>
		private void cbbSerial_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int board = cbbSerial.SelectedIndex;

			cbbPort.Items.Clear();
			cbbLine.Items.Clear();
			// Index -1, as when a loaded event's board is not found, leaves both lists empty.
			if (board >= 0)
			{
				for (int j = 0; j < m_devspec[board].DIO_count; j++)
				{
					if (m_devspec[board].dio[j].status == 2 || m_devspec[board].dio[j].status == 3)
						cbbPort.Items.Add(j.ToString());
				}
				// One item per line number, up to the port width queried from the board.
				for (int i = 0; i < API.EDRE_Query(m_devspec[board].serialnumber, QUERY.DIOPORTWIDTH, 0); i++)
					cbbLine.Items.Add(i.ToString());
			}
			// Saves a board picked by the user at once; while loading, m_loading makes this call
			// do nothing.
			editor_Changed(sender, e);
		}

		/// <summary>
		/// Put the editor's fields back into the selected event
		/// </summary>
		private void editor_Changed(object sender, System.EventArgs e)
		{
			int index = listEvents.SelectedIndex;
			// Without a selection there is no event to write to, and while loading the fields are
			// being read from the event, not edited.
			if (m_loading || index < 0)
				return;

			EVENT temp = (EVENT) m_events[index];
			temp.description = txtDescription.Text;
			temp.hardwareActive = cbHardware.Checked;
			// The channel type is set to DIO on every edit, whatever the event held before.
			temp.chan_type = CONSTANT.INPUT_TYPE.DIO;
			// Board, port and line are each written only when something is selected. Clearing the
			// lists during a board change therefore keeps the event's previous port and line until
			// new ones are picked.
			if (cbbSerial.SelectedIndex >= 0)
				temp.serial_number = m_devspec[cbbSerial.SelectedIndex].serialnumber;
			if (cbbPort.SelectedIndex >= 0)
				temp.port_number = System.Convert.ToInt32(cbbPort.Text);
			if (cbbLine.SelectedIndex >= 0)
				temp.chan_number = cbbLine.SelectedIndex;
			// Index 0 is High; Low and no selection both store false.
			temp.trigger = (cbbTrigger.SelectedIndex == 0);
			temp.pulse = cbPulse.Checked;
			temp.emailActive = cbEmail.Checked;
			temp.SMTP = txtSMTP.Text;
			temp.emailSender = txtSender.Text;
			temp.emailReceiver = txtReceiver.Text;
			temp.subject = txtSubject.Text;
			temp.message = txtMessage.Text;
			temp.softwareActive = cbSoftware.Checked;
			temp.directory = txtDirectory.Text;
			temp.application = txtApplication.Text;
			temp.argument = txtArgument.Text;
			// Writes the edited event back into the clone at the same index.
			m_events[index] = temp;
		}

		private void txtDescription_TextChanged(object sender, System.EventArgs e)
		{
			int index = listEvents.SelectedIndex;
			// Saves the description like any other field, then uses it as the item's text in the
			// list. This is skipped while loading, when the text already came from that item.
			editor_Changed(sender, e);
			if (m_loading || index < 0)
				return;
			listEvents.Items[index] = txtDescription.Text;
		}

		/// <summary>
		/// A new event triggers line 0 of the first output port of the first board
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The default name uses the count before adding, so the first event in an empty list
			// is "Event 0".
			EVENT temp = new EVENT("Event " + m_events.Count.ToString());
			temp.chan_type = CONSTANT.INPUT_TYPE.DIO;
			temp.trigger = true;
			if (m_devspec.Length > 0)
			{
				temp.serial_number = m_devspec[0].serialnumber;
				// Scans ports from last to first and overwrites on each match, so the
				// lowest-numbered port with status 2 or 3 wins: statuses {1, 3, 2} give port 1.
				// With no such port, port_number keeps the value the EVENT constructor gave it.
				for (int j = m_devspec[0].DIO_count - 1; j >= 0; j--)
				{
					if (m_devspec[0].dio[j].status == 2 || m_devspec[0].dio[j].status == 3)
						temp.port_number = j;
				}
			}

			// Added to both the clone and the list so their indexes stay equal; selecting the new
			// item then loads it into the editor.
			m_events.Add(temp);
			listEvents.Items.Add(temp.description);
			listEvents.SelectedIndex = listEvents.Items.Count - 1;
		}
	}
}
