/***********************************************************
 * StripChart.cs
 *	Strip chart control: one trace per channel, newest sample at the right
 ***********************************************************/
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace EagleChart
{
	/// <summary>
	/// Draws traces that scroll to the left as samples arrive. AddData may be called from any
	/// thread: it only stores the sample, and a timer on the control's own thread redraws.
	/// </summary>
	public class StripChart : Control
	{
		private const int MAX_SAMPLES = 2000;
		private const int STEP = 2;				// Pixels between samples
		private static Color[] m_colors = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange,
			Color.Purple, Color.Brown, Color.Teal, Color.Magenta, Color.Olive, Color.Black };

		private ArrayList m_samples = new ArrayList();	// float[] per sample, oldest first
		private string[] m_names = new string[0];
		private int m_max = 10;
		private int m_min = -10;
		private bool m_changed = false;
		private Timer m_refresh = new Timer();

		public StripChart()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
			m_refresh.Interval = 100;
			m_refresh.Tick += new EventHandler(m_refresh_Tick);
			m_refresh.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				m_refresh.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Top of the value axis.
		/// </summary>
		public int Maximum
		{
			get { return m_max; }
			set { m_max = value; Invalidate(); }
		}

		/// <summary>
		/// Bottom of the value axis.
		/// </summary>
		public int Minimum
		{
			get { return m_min; }
			set { m_min = value; Invalidate(); }
		}

		/***********************************************************
		 * SetTraces()
		 *	One trace per name
		 ***********************************************************/
		public void SetTraces(string[] names)
		{
			lock(m_samples)
				m_names = names;
			Invalidate();
		}

		/***********************************************************
		 * AddData()
		 *	Store one value per trace; it is drawn on the next refresh
		 ***********************************************************/
		public void AddData(float[] values)
		{
			lock(m_samples)
			{
				m_samples.Add(values.Clone());
				if(m_samples.Count > MAX_SAMPLES)
					m_samples.RemoveAt(0);
				m_changed = true;
			}
		}

		private void m_refresh_Tick(object sender, EventArgs e)
		{
			bool changed;
			lock(m_samples)
			{
				changed = m_changed;
				m_changed = false;
			}
			if(changed)
				Invalidate();
		}

		/***********************************************************
		 * OnPaint()
		 *	Axis, grid, legend and traces
		 ***********************************************************/
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle plot = new Rectangle(50, 10, Math.Max(Width - 230, 10), Math.Max(Height - 30, 10));
			float span = (m_max > m_min) ? (m_max - m_min) : 1;

			g.Clear(BackColor);
			for(int i=0;i<=4;i++)
			{
				int y = plot.Bottom - i * plot.Height / 4;
				g.DrawLine(Pens.LightGray, plot.Left, y, plot.Right, y);
				g.DrawString((m_min + span * i / 4).ToString("0.##"), Font, Brushes.Black, 2, y - 7);
			}
			g.DrawRectangle(Pens.Black, plot);

			lock(m_samples)
			{
				int shown = Math.Min(m_samples.Count, plot.Width / STEP + 1);
				for(int t=0;t<m_names.Length;t++)
				{
					Pen pen = new Pen(m_colors[t % m_colors.Length]);
					g.DrawLine(pen, plot.Right + 10, plot.Top + 8 + t * 16, plot.Right + 30, plot.Top + 8 + t * 16);
					g.DrawString(m_names[t], Font, Brushes.Black, plot.Right + 34, plot.Top + 1 + t * 16);

					PointF[] points = new PointF[shown];
					for(int i=0;i<shown;i++)
					{
						float[] sample = (float[])m_samples[m_samples.Count - shown + i];
						float value = (t < sample.Length) ? sample[t] : 0;
						value = Math.Max(Math.Min(value, m_max), m_min);
						points[i] = new PointF(plot.Right - (shown - 1 - i) * STEP, plot.Bottom - (value - m_min) * plot.Height / span);
					}
					if(shown > 1)
						g.DrawLines(pen, points);
					pen.Dispose();
				}
			}
		}
	}
}
