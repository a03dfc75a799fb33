using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Chart_Recorder;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Chart_Recorder.Tests
{
	/// <summary>
	/// Drives the program's forms as a user does: menu clicks, and scripted answers to the
	/// dialogs they open, given on the dialog's own modal loop.
	/// </summary>
	public static class Ui
	{
		public const int BOARD1 = 1000000001, BOARD2 = 1000000002;
		public const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// Board 1: ports in, out, inout; analog inputs 0 to 5 and temperature inputs 6, 7;
		/// board 2: one input port only.
		/// </summary>
		public static string Boards(int ain0 = 1500000)
		{
			return "board 1000000001\ntype 0x24\nbus 2\nadc 8\ndac 2\ntmp 2\nct 2\nports in out inout\nwidth 8\n"
				+ "modes 0 1\nranges 10000 20000\ncjc 8 2500\nain " + ain0 + " -250000 0 0 0 0 1000 110000\ndin 5 0 3\ncount 100 0\n"
				+ "board 1000000002\ntype 0x2001\nbus 4\nadc 4\nct 1\nports in\nwidth 8\nmodes 1\nranges 20000\ncjc 4 2000\n"
				+ "ain 250000 0 0 0\ndin 0\ncount 42\n";
		}

		/// <summary>
		/// Replaces the board file at once, so the stand-in never reads it half written.
		/// </summary>
		public static void SetBoards(int ain0)
		{
			File.WriteAllText("boards.new", Boards(ain0));
			File.Replace("boards.new", "boards.txt", null);
		}

		/// <summary>
		/// A fresh folder as the working folder, the sample boards, and the program's shared
		/// state as at its start.
		/// </summary>
		public static string Fresh()
		{
			string dir = Path.Combine(Path.GetTempPath(), "crtest" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Environment.CurrentDirectory = dir;
			File.WriteAllText(Path.Combine(dir, "boards.txt"), Boards());
			Environment.SetEnvironmentVariable("EDRAPI_BOARDS", Path.Combine(dir, "boards.txt"));
			foreach (Form f in new List<Form>(Application.OpenForms.Count > 0 ? ToList(Application.OpenForms) : new List<Form>()))
				f.Dispose();
			typeof(frmMain).GetField("m_process", ANY).SetValue(null, new PROCESS[10]);
			typeof(frmMain).GetField("m_events", ANY).SetValue(null, new System.Collections.ArrayList());
			typeof(frmMain).GetField("m_project", ANY).SetValue(null, new PROJECT());
			typeof(workerprocess).GetField("m_process", ANY).SetValue(null, new PROCESS[10]);
			typeof(workerprocess).GetField("m_processCount", ANY).SetValue(null, 0);
			typeof(workerprocess).GetField("m_busy", ANY).SetValue(null, false);
			Get<System.Collections.Queue>(typeof(workerprocess), "m_processQueue").Clear();
			Get<System.Collections.Queue>(typeof(workerprocess), "m_eventQueue").Clear();
			frmMain.m_projectDirectory = dir + Path.DirectorySeparatorChar;
			return dir;
		}

		/// <summary>
		/// A main window with a new project named name.
		/// </summary>
		public static frmMain NewProject(string name)
		{
			frmMain main = new frmMain();
			main.Show();
			Answer(typeof(frmNewProject), (Action<Form>)(f => { Get<TextBox>(f, "txtProject").Text = name; Click(f, "btnCreate"); }));
			Click(main, "btnnewproject");
			return main;
		}

		/// <summary>
		/// Project > Add process: the name, then the process dialog set up by configure and accepted.
		/// </summary>
		public static void AddProcess(frmMain main, string name, Action<Form> configure)
		{
			Answer(typeof(frmAddProcess), (Action<Form>)(f => { Get<TextBox>(f, "txtProcess").Text = name; Click(f, "btnCreate"); }),
				typeof(frmProcessConfig), (Action<Form>)(f => { configure(f); Click(f, "btnAccept"); }));
			Click(main, "btnAddProcess");
		}

		/// <summary>
		/// Selects a channel in System Resources (kind 0 analog, 1 temperature, 2 digital, 3
		/// counter) and adds it.
		/// </summary>
		public static void AddChannel(Form config, int board, int kind, int channel)
		{
			TreeView tree = Get<TreeView>(config, "devTree");
			tree.SelectedNode = tree.Nodes[board].Nodes[kind].Nodes[channel];
			Click(config, "btnAdd");
		}

		/// <summary>
		/// Accepts a file dialog with the file name it was given.
		/// </summary>
		public static void AcceptFile(Form dialog)
		{
			foreach (Control c in dialog.Controls)
			{
				if (c is Button && (c.Text == "Open" || c.Text == "Save"))
				{
					((Button)c).PerformClick();
					return;
				}
			}
		}

		/// <summary>
		/// Answers the next message box with OK and gives its text.
		/// </summary>
		public static Func<string> Message()
		{
			string text = null;
			Answer(typeof(MessageBox), (Action<Form>)(f => { text = Get<string>(f, "msgbox_text"); f.DialogResult = DialogResult.OK; }));
			return () => text;
		}

		/// <summary>
		/// Every field of a struct, an empty string and null alike.
		/// </summary>
		public static string Fields(object o)
		{
			string text = "";
			foreach (FieldInfo f in o.GetType().GetFields())
				text += f.Name + "=" + (f.GetValue(o) ?? "") + ";";
			return text;
		}

		public static void Interval(Form config, int sec, int tenths)
		{
			Get<NumericUpDown>(config, "sec").Value = sec;
			Get<NumericUpDown>(config, "msec").Value = tenths;
		}

		public static string History(frmMain main)
		{
			return string.Join("\n", ToList(Get<ListBox>(main, "listHistory").Items));
		}

		/// <summary>
		/// The worker's copy of process slot i.
		/// </summary>
		public static PROCESS Worker(int i)
		{
			return ((PROCESS[])typeof(workerprocess).GetField("m_process", ANY).GetValue(null))[i];
		}

		public static int Samples(frmChart chart)
		{
			return Get<System.Collections.ArrayList>(Get<object>(chart, "stripChart"), "m_samples").Count;
		}

		public static string[] Legend(frmChart chart)
		{
			return Get<string[]>(Get<object>(chart, "stripChart"), "m_names");
		}

		static List<string> ToList(ListBox.ObjectCollection items)
		{
			List<string> list = new List<string>();
			foreach (object o in items)
				list.Add(o.ToString());
			return list;
		}

		static List<Form> ToList(FormCollection forms)
		{
			List<Form> list = new List<Form>();
			foreach (Form f in forms)
				list.Add(f);
			return list;
		}

		/// <summary>
		/// A field of o, or a static field of the type o.
		/// </summary>
		public static T Get<T>(object o, string name)
		{
			System.Type type = (o is System.Type) ? (System.Type)o : o.GetType();
			return (T)type.GetField(name, ANY).GetValue(o);
		}

		/// <summary>
		/// Lets the window's thread run for ms milliseconds.
		/// </summary>
		public static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, ANY).Invoke(o, args);
		}

		public static void Click(object form, string name)
		{
			object c = form.GetType().GetField(name, ANY).GetValue(form);
			if (c is MenuItem)
				((MenuItem)c).PerformClick();
			else
				((Button)c).PerformClick();
		}

		/// <summary>
		/// Types into a box and leaves it.
		/// </summary>
		public static void Type(Form form, string name, string text)
		{
			Control c = Get<Control>(form, name);
			c.Text = text;
			typeof(Control).GetMethod("OnLeave", ANY).Invoke(c, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Runs each script on the next open dialog of its type, in order, from the modal loop.
		/// </summary>
		public static void Answer(params object[] typesAndScripts)
		{
			Queue<object> steps = new Queue<object>(typesAndScripts);
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (steps.Count == 0)
				{
					timer.Dispose();
					return;
				}
				Type type = (Type)steps.Peek();
				foreach (Form f in ToList(Application.OpenForms))
				{
					if (f.Visible && f.Modal && (type.IsInstanceOfType(f) || f.GetType().FullName.StartsWith(type.FullName + "+")))
					{
						steps.Dequeue();
						Action<Form> script = (Action<Form>)steps.Dequeue();
						script(f);
						return;
					}
				}
			};
			timer.Start();
		}
	}
}
