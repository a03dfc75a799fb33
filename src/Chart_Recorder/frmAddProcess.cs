/*
 * Asks for a process name and a data file name in a modal dialog. Typing a name rewrites the file
 * box as that name plus ".crs". Leaving the file box, or pressing Create, puts the ".crs"
 * extension on whatever the file box holds. Create returns DialogResult.OK, and the caller then
 * reads both getters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chart_Recorder
{
	/// <summary>
	/// Asks for the name and the data file of a new process.
	/// </summary>
	public class frmAddProcess : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtProcess;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Button btnCreate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// TextChanged is already wired by InitializeComponent, so setting the default name also
		/// fills the file box: index 3 gives "process3" and "process3.crs".
		/// </summary>
		public frmAddProcess(int index)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The slot number makes the default name.
			txtProcess.Text = "process" + index.ToString();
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
			this.txtFile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtProcess = new System.Windows.Forms.TextBox();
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
			this.panel2.Controls.Add(this.txtFile);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.txtProcess);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Location = new System.Drawing.Point(8, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(432, 72);
			this.panel2.TabIndex = 9;
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(144, 40);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(264, 20);
			this.txtFile.TabIndex = 5;
			this.txtFile.Leave += new System.EventHandler(this.txtFile_Leave);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(24, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Data File :";
			// 
			// txtProcess
			// 
			this.txtProcess.Location = new System.Drawing.Point(144, 8);
			this.txtProcess.Name = "txtProcess";
			this.txtProcess.Size = new System.Drawing.Size(264, 20);
			this.txtProcess.TabIndex = 3;
			this.txtProcess.TextChanged += new System.EventHandler(this.txtProcess_TextChanged);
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
			this.btnCancel.Location = new System.Drawing.Point(144, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// btnCreate
			// 
			this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCreate.Location = new System.Drawing.Point(232, 112);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.TabIndex = 7;
			this.btnCreate.Text = "Create";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(8, 96);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(432, 4);
			this.panel1.TabIndex = 6;
			// 
			// frmAddProcess
			// 
			this.AcceptButton = this.btnCreate;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(448, 142);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCreate);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmAddProcess";
			this.ShowInTaskbar = false;
			this.Text = "Add Process";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void txtProcess_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit of the name overwrites a file name typed earlier, so the file name follows
			// the name unless the file box is edited last.
			txtFile.Text = txtProcess.Text + ".crs";
		}

		private void txtFile_Leave(object sender, System.EventArgs e)
		{
			string name;
			// The data file keeps its name and always ends in ".crs".
			int ind = txtFile.Text.LastIndexOf(".");
			// Only the last dot counts, and only past the first character. "data.txt" becomes
			// "data.crs" and "a.b.c" becomes "a.b.crs", while ".crs" keeps its dot and becomes
			// ".crs.crs". An empty box gives ".crs".
			if(ind > 0)
				name = txtFile.Text.Substring(0,ind);
			else
				name = txtFile.Text;
			txtFile.Text = name + ".crs";
		}

		/// <summary>
		/// Read these after ShowDialog returns OK.
		/// </summary>
		public string GetProcessName()
		{
			return txtProcess.Text;
		}

		public string GetFileName()
		{
			return txtFile.Text;
		}

		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			// Enter reaches Create through AcceptButton without focus leaving the file box, so the
			// extension rule is run here as well.
			txtFile_Leave(sender,e);

			// Create has no DialogResult of its own, so it is set here before Close.
			this.DialogResult = DialogResult.OK;
			this.Close();
		} 
	}
}
