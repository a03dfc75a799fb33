/*
 * Lets the user pick a board by serial number and one of its writable ports, shows a checkbox per
 * line of that port, and writes the checked lines as one bit mask. Load selects the first board,
 * which fills and selects the first port, which builds the line list. Write sends the mask to the
 * driver. Only when the driver accepts it is the mask stored into the devspec array passed in, and
 * the line checkboxes are built from that stored value the next time a port is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EDRE;

namespace Chart_Recorder
{
	/// <summary>
	/// Sets the lines of a board's output port by hand.
	/// </summary>
	public class frmDigitalOut : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbbBoard;
		private System.Windows.Forms.ComboBox cbbPort;
		private System.Windows.Forms.CheckedListBox clbLines;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnWrite;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Indexed like cbbBoard's items, because Load adds one item per board in array order.
		/// Every handler uses the combo's index directly as the array index.
		/// </summary>
		private DEVICE_SPEC[] m_devspec;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmDigitalOut(DEVICE_SPEC[] devspec)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The boards' table itself, so the written value stays for the hardware events.
			m_devspec = devspec;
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
			this.panel2 = new System.Windows.Forms.Panel();
			this.clbLines = new System.Windows.Forms.CheckedListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbbPort = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbbBoard = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnWrite = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.clbLines);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.cbbPort);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.cbbBoard);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Location = new System.Drawing.Point(8, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(280, 232);
			this.panel2.TabIndex = 0;
			// 
			// clbLines
			// 
			this.clbLines.CheckOnClick = true;
			this.clbLines.Location = new System.Drawing.Point(104, 72);
			this.clbLines.Name = "clbLines";
			this.clbLines.Size = new System.Drawing.Size(160, 148);
			this.clbLines.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Lines :";
			// 
			// cbbPort
			// 
			this.cbbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbPort.Location = new System.Drawing.Point(104, 40);
			this.cbbPort.Name = "cbbPort";
			this.cbbPort.Size = new System.Drawing.Size(160, 21);
			this.cbbPort.TabIndex = 3;
			this.cbbPort.SelectedIndexChanged += new System.EventHandler(this.cbbPort_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Port :";
			// 
			// cbbBoard
			// 
			this.cbbBoard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbBoard.Location = new System.Drawing.Point(104, 8);
			this.cbbBoard.Name = "cbbBoard";
			this.cbbBoard.Size = new System.Drawing.Size(160, 21);
			this.cbbBoard.TabIndex = 1;
			this.cbbBoard.SelectedIndexChanged += new System.EventHandler(this.cbbBoard_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Board :";
			// 
			// btnWrite
			// 
			this.btnWrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnWrite.Location = new System.Drawing.Point(120, 264);
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.TabIndex = 6;
			this.btnWrite.Text = "Write";
			this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(208, 264);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Close";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(8, 248);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(280, 4);
			this.panel1.TabIndex = 8;
			// 
			// frmDigitalOut
			// 
			this.AcceptButton = this.btnWrite;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(296, 296);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.btnWrite);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmDigitalOut";
			this.ShowInTaskbar = false;
			this.Text = "Digital Output";
			this.Load += new System.EventHandler(this.frmDigitalOut_Load);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmDigitalOut_Load(object sender, System.EventArgs e)
		{
			for(int i=0;i<m_devspec.Length;i++)
				cbbBoard.Items.Add(m_devspec[i].serialnumber.ToString());
			// With no boards nothing is selected, the port list stays empty, and Write returns at
			// once.
			if(cbbBoard.Items.Count > 0)
				cbbBoard.SelectedIndex = 0;
		}

		/// <summary>
		/// Offers the board's ports that can be written: status 2 (out) or 3 (in and out).
		/// </summary>
		private void cbbBoard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int board = cbbBoard.SelectedIndex;

			cbbPort.Items.Clear();
			clbLines.Items.Clear();
			// Items hold the port number, not its position, because ports with another status are
			// skipped: statuses {1, 2, 3} give the items "1" and "2".
			for(int j=0;j<m_devspec[board].DIO_count;j++)
			{
				if(m_devspec[board].dio[j].status == 2 || m_devspec[board].dio[j].status == 3)
					cbbPort.Items.Add(j.ToString());
			}
			if(cbbPort.Items.Count > 0)
				cbbPort.SelectedIndex = 0;
		}

		/// <summary>
		/// One line per bit of the port, checked as the port was last written.
		/// </summary>
		private void cbbPort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int board = cbbBoard.SelectedIndex;
			int port = System.Convert.ToInt32(cbbPort.Text);
			// The line count is queried from the driver by serial number with the same arguments
			// for every port, so all ports of a board show the same number of lines.
			int width = API.EDRE_Query(m_devspec[board].serialnumber, QUERY.DIOPORTWIDTH, 0);

			clbLines.Items.Clear();
			for(int i=0;i<width;i++)
				clbLines.Items.Add("Line " + i.ToString(), (m_devspec[board].dio[port].dio & (1 << i)) != 0);
		}

		private void btnWrite_Click(object sender, System.EventArgs e)
		{
			int board = cbbBoard.SelectedIndex;
			int value = 0;

			if(cbbPort.SelectedIndex < 0)
				return;
			int port = System.Convert.ToInt32(cbbPort.Text);
			for(int i=0;i<clbLines.Items.Count;i++)
			{
				if(clbLines.GetItemChecked(i))
					value |= 1 << i;
			}
			// The value is kept once the driver took it.
			if(API.EDRE_DioWrite(m_devspec[board].serialnumber, port, value) == 0)
				m_devspec[board].dio[port].dio = value;
			else
				MessageBox.Show("Digital output failed", "Error");
		}
	}
}
