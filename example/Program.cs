/*
 * Starts the user settings dialog for the project folder named on the command line. Start fills
 * the shared settings, loads view options, tags and groups from that folder, picks the user, and
 * returns the dialog for the message loop. The folder must be set first, because the later loads
 * build their paths from it.
 */
using System;
using System.IO;
using System.Windows.Forms;

using AutoLibLocal;
using DialogConfigUser;

namespace Example
{
	/// <summary>
	/// Does the main program's part: Example.exe project-folder [OEM type] [user].
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("Example.exe <project folder> [OEM type] [user]");
				return;
			}
			Application.Run(Start(args));
		}

		/// <summary>
		/// Sets the program up as its start does, and makes the user settings dialog.
		/// </summary>
		public static FormConfigUser Start(string[] args)
		{
			TotalConfig.sDirWorkProject = args[0];
			// Case is ignored here; an unknown name throws, and without a second argument the type
			// stays STANDARD.
			TotalConfig.eOemType = args.Length > 1 ? (EnumOemType)Enum.Parse(typeof(EnumOemType), args[1], true) : EnumOemType.STANDARD;
			ConfigViewMain.Load();
			TagLib.Load(args[0]);

			// Cleared so that a second call to Start reloads the groups instead of adding them
			// twice.
			GroupInfoStruct.arrayGroups.Clear();
			string dirUsers = args[0] + "\\Users";
			if (Directory.Exists(dirUsers))
			{
				foreach (FileInfo fileInfo in new DirectoryInfo(dirUsers).GetFiles("*.Group"))
				{
					GroupInfoStruct group = new GroupInfoStruct();
					string strError;
					if (group.LoadGroup(out strError, fileInfo.FullName, Path.GetFileNameWithoutExtension(fileInfo.Name)))
						GroupInfoStruct.arrayGroups.Add(group);
				}
			}

			UserInfoStruct user = new UserInfoStruct();
			user.sUsername = TotalConfig.AutoBaseIniGetOemSupervisorName();
			if (args.Length > 2)
			{
				string strError;
				string path = string.Format("{0}\\{1}.user", dirUsers, UserInfoStruct.EncodeUserFilename(args[2]));
				// A file that is missing, can't be read or holds another name throws with the
				// reason.
				if (!user.LoadUser(out strError, path, args[2]))
					throw new ArgumentException(strError);
			}
			AutoLib.SharedData.userInfo = user;
			return new FormConfigUser();
		}
	}
}
