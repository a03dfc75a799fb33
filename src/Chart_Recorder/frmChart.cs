using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EagleChart;

namespace Chart_Recorder
{
	/// <summary>
	/// The chart window of one process: a strip chart with a trace per channel.
	/// </summary>
	public class frmChart : System.Windows.Forms.Form
	{
		private EagleChart.StripChart stripChart;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmChart()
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
		private void InitializeComponent()
		{
			this.stripChart = new EagleChart.StripChart();
			this.SuspendLayout();
			// 
			// stripChart
			// 
			this.stripChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stripChart.Location = new System.Drawing.Point(0, 0);
			this.stripChart.Name = "stripChart";
			this.stripChart.Size = new System.Drawing.Size(560, 280);
			this.stripChart.TabIndex = 0;
			// 
			// frmChart
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 280);
			this.Controls.Add(this.stripChart);
			this.Name = "frmChart";
			this.ShowInTaskbar = false;
			this.Text = "Chart";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChart_FormClosing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Title and legend, a trace per channel description, come from the process's output setup.
		/// </summary>
		public void Configure(OUTPUT_SETUP output)
		{
			this.Text = output.title;
			stripChart.SetTraces((string[])output.description.ToArray(typeof(string)));
		}

		public int ChartMax
		{
			get { return stripChart.Maximum; }
			set { stripChart.Maximum = value; }
		}

		public int ChartMin
		{
			get { return stripChart.Minimum; }
			set { stripChart.Minimum = value; }
		}

		/// <summary>
		/// Called from the sampling thread; it never waits for the window's thread.
		/// </summary>
		public void AddData(float[] data)
		{
			stripChart.AddData(data);
		}

		private void frmChart_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closed by hand it is only hidden, so recording goes on drawing into it.
			if(e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
