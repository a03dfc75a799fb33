/***********************************************************
 * WriteFile.cs
 *	Write sampled values to a CSV file
 ***********************************************************/
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace FileCSV
{
	/// <summary>
	/// Writes rows of values to a CSV file; each write opens, appends to and closes the file.
	/// </summary>
	public class WriteFile
	{
		private string m_fileName;
		private bool m_timeStamp = false;
		private bool m_append = false;
		private bool m_started = false;		// Set after the first write

		public WriteFile() : this("")
		{
		}

		public WriteFile(string fileName)
		{
			m_fileName = fileName;
		}

		/// <summary>
		/// Each row is led by the date and time of its write.
		/// </summary>
		public bool TimeStamp
		{
			get { return m_timeStamp; }
			set { m_timeStamp = value; }
		}

		/// <summary>
		/// An existing file is added to; otherwise the first write starts the file anew.
		/// </summary>
		public bool Append
		{
			get { return m_append; }
			set { m_append = value; }
		}

		/***********************************************************
		 * AddToFile()
		 *	Write count values as rows of columns values
		 ***********************************************************/
		public void AddToFile(ref float[] data, ulong count, int columns)
		{
			StringBuilder text = new StringBuilder();
			string time = DateTime.Now.ToString();

			for(ulong i=0;i<count;i+=(ulong)columns)
			{
				if(m_timeStamp)
					text.Append(time);
				for(ulong j=i;j<i+(ulong)columns && j<count;j++)
				{
					if(m_timeStamp || j > i)
						text.Append(',');
					text.Append(data[j].ToString(CultureInfo.InvariantCulture));
				}
				text.Append(Environment.NewLine);
			}

			StreamWriter file = (m_append || m_started) ? File.AppendText(m_fileName) : File.CreateText(m_fileName);
			file.Write(text.ToString());
			file.Close();
			m_started = true;
		}
	}
}
