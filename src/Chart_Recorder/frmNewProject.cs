/*
 * Collects a project name, a data file name and a log file name in a small dialog. Typing a
 * project name fills both file boxes with the .crp and .txt extensions. Leaving either file box
 * forces its extension. Create applies both extension fixes before closing with OK, and the caller
 * then reads the three values through the getters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chart_Recorder
{
	/// <summary>
	/// Summary description for frmNewProject.
	/// </summary>
	public class frmNewProject : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtProject;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.Button btnCreate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmNewProject()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtProject = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCreate = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.txtLog);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.txtFile);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.txtProject);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Location = new System.Drawing.Point(8, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(432, 104);
			this.panel2.TabIndex = 9;
			// 
			// txtLog
			// 
			this.txtLog.Location = new System.Drawing.Point(144, 72);
			this.txtLog.Name = "txtLog";
			this.txtLog.Size = new System.Drawing.Size(264, 20);
			this.txtLog.TabIndex = 7;
			this.txtLog.Text = "project.txt";
			this.txtLog.Leave += new System.EventHandler(this.txtLog_Leave);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(24, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Log :";
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(144, 40);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(264, 20);
			this.txtFile.TabIndex = 5;
			this.txtFile.Text = "project.crp";
			this.txtFile.Leave += new System.EventHandler(this.txtFile_Leave);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(24, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "File Name :";
			// 
			// txtProject
			// 
			this.txtProject.Location = new System.Drawing.Point(144, 8);
			this.txtProject.Name = "txtProject";
			this.txtProject.Size = new System.Drawing.Size(264, 20);
			this.txtProject.TabIndex = 3;
			this.txtProject.Text = "project";
			this.txtProject.TextChanged += new System.EventHandler(this.txtProject_TextChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(24, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Name :";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(144, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// btnCreate
			// 
			this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCreate.Location = new System.Drawing.Point(232, 144);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.TabIndex = 7;
			this.btnCreate.Text = "Create";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(8, 128);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(432, 4);
			this.panel1.TabIndex = 6;
			// 
			// frmNewProject
			// 
			this.AcceptButton = this.btnCreate;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(448, 174);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCreate);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmNewProject";
			this.ShowInTaskbar = false;
			this.Text = "New Project";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void txtProject_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit to the project name overwrites both file boxes, so a hand-typed file or log
			// name is lost if the project name changes afterwards.
			txtFile.Text = txtProject.Text + ".crp";
			txtLog.Text = txtProject.Text + ".txt";
		}

		private void txtFile_Leave(object sender, System.EventArgs e)
		{
			string name;
			// A dot at position 0 does not count as an extension: "data.csv" becomes "data.crp",
			// "data" becomes "data.crp", and ".crp" becomes ".crp.crp".
			int ind = txtFile.Text.LastIndexOf(".");
			if(ind > 0)
				name = txtFile.Text.Substring(0,ind);
			// If no file extension used
			else
				name = txtFile.Text;
			txtFile.Text = name + ".crp";
		}

		private void txtLog_Leave(object sender, System.EventArgs e)
		{
			// Same rule as txtFile_Leave, with .txt: "log.dat" becomes "log.txt".
			int ind = txtLog.Text.LastIndexOf(".");
			string name;
			if(ind > 0)
				name = txtLog.Text.Substring(0,ind);
			// If no file extension used
			else
				name = txtLog.Text;
			txtLog.Text = name + ".txt";
		}

		/// <summary>
		/// The getters return the box text as typed, with no trimming, so they are meant to be read
		/// after the dialog has closed with OK.
		/// </summary>
		public string GetProjectName()
		{
			return txtProject.Text;
		}

		public string GetFileName()
		{
			return txtFile.Text;
		}

		public string GetLogName()
		{
			return txtLog.Text;
		}

		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			// Pressing Enter fires the AcceptButton without moving focus, so Leave may never have
			// run; the handlers are called directly so both extensions are fixed before OK is
			// returned.
			txtLog_Leave(sender,e);
			txtFile_Leave(sender,e);

			this.DialogResult = DialogResult.OK;
			this.Close();
		} 
	}
}
