using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using AutoLibLocal;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DialogConfigUser.Tests
{
	/// <summary>
	/// Shows a dialog modal and runs steps against the open forms from timers, as a person would
	/// click; a step that opens a dialog is answered by the steps after it. When the steps are
	/// done, after 30 s, or when a step fails, every open form is cancelled, and a failure, or a
	/// dialog left open, is raised.
	/// </summary>
	static class Driver
	{
		public static void Run(Form form, params Action[] steps)
		{
			int next = 0;
			Exception failure = null;
			bool done = false;
			DateTime deadline = DateTime.Now.AddSeconds(30);
			Action schedule = null;
			schedule = () =>
			{
				Timer timer = new Timer { Interval = 100 };
				timer.Tick += (s, e) =>
				{
					timer.Dispose();
					if (done)
						return;
					if (failure == null && DateTime.Now > deadline)
						failure = new TimeoutException("steps did not end: " + next);
					if (failure == null && next < steps.Length)
					{
						Action step = steps[next++];
						schedule();
						try { step(); }
						catch (Exception ex) { failure = failure ?? ex; }
					}
					else
					{
						foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse().ToList())
						{
							if (open != form)
								failure = failure ?? new Exception("left open: " + open.Text);
							open.DialogResult = DialogResult.Cancel;
						}
						schedule();
					}
				};
				timer.Start();
			};
			schedule();
			form.ShowDialog();
			done = true;
			if (failure != null)
				throw new Exception("step failed", failure);
		}

		public static T Top<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().Last();
		}

		public static T Get<T>(object obj, string name)
		{
			Type type = obj.GetType();
			while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null)
				type = type.BaseType;
			return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(obj);
		}

		/// <summary>Brings the button's tab forward, as a person must, and clicks it.</summary>
		public static void Click(Form form, string button)
		{
			Button control = Get<Button>(form, button);
			for (Control c = control; c != null; c = c.Parent)
			{
				if (c is TabPage)
					((TabControl)c.Parent).SelectedTab = (TabPage)c;
			}
			control.PerformClick();
		}

		public static void Call(Form form, string handler)
		{
			form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
		}

		/// <summary>Answers the message box on top and returns its text.</summary>
		public static string Answer(DialogResult result)
		{
			Form box = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "MessageBoxForm");
			box.DialogResult = result;
			return Get<string>(box, "msgbox_text");
		}

		public static void Select(ListView list, int index)
		{
			list.Items[index].Selected = true;
		}
	}

	/// <summary>
	/// A project folder of its own for each test, with three tags, and the program's statics as its
	/// start leaves them.
	/// </summary>
	public class ProjectTest : IDisposable
	{
		protected string dir = Path.Combine(Path.GetTempPath(), "proj" + Guid.NewGuid().ToString("N"));

		public ProjectTest()
		{
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "Tags.txt"), "PUMP1, DI, Pump 1 running\nTANK_LEVEL, AI, Tank level\nVALVE2, DO, Valve 2\n");
			TotalConfig.defineMode = EnumDefineMode.Release;
		}

		protected UserInfoStruct SaveUser(string name, bool allRights = false)
		{
			TotalConfig.sDirWorkProject = dir;
			UserInfoStruct user = new UserInfoStruct { sUsername = name, sDescription = name.ToLower() };
			foreach (FieldInfo field in typeof(UserGroupInfoPublic).GetFields().Where(f => f.Name.StartsWith("bRight")))
				field.SetValue(user, allRights);
			user.SaveUser(name);
			return user;
		}

		protected FormConfigUser Start(params string[] args)
		{
			return Example.Program.Start(new string[] { dir }.Concat(args).ToArray());
		}

		protected string UsersFile(string name)
		{
			return Path.Combine(dir, "Users", name);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}
	}
}
