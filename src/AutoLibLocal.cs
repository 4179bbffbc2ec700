/*
 * Holds the shared settings and how they are stored. ProfileHash parses an INI file into sections
 * and keys that ignore case, and writes the file back whole. TotalConfigW, ConfigViewMain and
 * UserProtectConfig open a new one for every read or write, so the file on disk is the only shared
 * copy. TotalConfig.sDirWorkProject is static state from which ConfigViewMain, the rules file and
 * the event log build their paths, so it must be set before any of them runs. Supervisor data
 * comes from AutoBase.ini beside the executable and from HKEY_CURRENT_USER.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.Win32;

namespace AutoLibLocal
{
	/// <summary>
	/// An INI file: [section] lines and key=value lines, read when made (a missing file reads as
	/// empty) and written whole by Save.
	/// </summary>
	public class ProfileHash
	{
		string sPath;
		/// <summary>
		/// Both levels ignore case, so [record] and [Record] merge, and a key repeated later in the
		/// file overwrites the earlier value.
		/// </summary>
		Dictionary<string, Dictionary<string, string>> hashSections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public ProfileHash(string path)
		{
			sPath = path;
			if (!File.Exists(path))
				return;

			string section = "";
			foreach (string line in File.ReadAllLines(path))
			{
				string s = line.Trim();
				// Only the first '=' splits, so "a=b=c" gives key a and value "b=c". Lines that
				// are not headers are dropped when they have no '=' or start with it.
				int pos = s.IndexOf('=');
				if (s.StartsWith("[") && s.EndsWith("]"))
					section = s.Substring(1, s.Length - 2);
				else if (pos > 0)
					SetString(section, s.Substring(0, pos).Trim(), s.Substring(pos + 1).Trim());
			}
		}

		public string GetString(string section, string key, string defaultValue)
		{
			Dictionary<string, string> keys;
			string value;
			if (hashSections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value))
				return value;
			return defaultValue;
		}

		public void SetString(string section, string key, string value)
		{
			if (!hashSections.ContainsKey(section))
				hashSections[section] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			hashSections[section][key] = value;
		}

		public bool GetBool(string section, string key, bool defaultValue)
		{
			string value = GetString(section, key, null);
			// Only the exact text "1" reads as true; "true" or "yes" read as false.
			return value == null ? defaultValue : value == "1";
		}

		public void SetBool(string section, string key, bool value)
		{
			SetString(section, key, value ? "1" : "0");
		}

		public int GetInt(string section, string key, int defaultValue)
		{
			int value;
			return int.TryParse(GetString(section, key, null), out value) ? value : defaultValue;
		}

		public void SetInt(string section, string key, int value)
		{
			SetString(section, key, value.ToString());
		}

		public void Save()
		{
			// The folder is made first, so a save into a Users folder that doesn't exist yet still
			// succeeds.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(sPath)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, Dictionary<string, string>> section in hashSections)
			{
				lines.Add("[" + section.Key + "]");
				foreach (KeyValuePair<string, string> pair in section.Value)
					lines.Add(pair.Key + "=" + pair.Value);
			}
			// The file is rewritten from the dictionaries, so comments and blank lines of the file
			// that was read are not kept.
			File.WriteAllLines(sPath, lines.ToArray());
		}
	}

	public enum EnumOemType
	{
		STANDARD,
		OBBEREX,
		SK_OBBEREX,
		RALVARIO,
		QUAREVAN,
	}

	public enum EnumDefineMode
	{
		Release,
		ADMIN_MODE,
	}

	/// <summary>
	/// The program's settings, set by the host at start.
	/// </summary>
	public class TotalConfig
	{
		public static string sDirWorkProject;
		public static EnumOemType eOemType = EnumOemType.STANDARD;
		public static EnumDefineMode defineMode = EnumDefineMode.Release;

		const string sRegOemKey = "Software\\OemConfig";

		/// <summary>
		/// The supervisor account's name, from AutoBase.ini beside the executable.
		/// </summary>
		public static string AutoBaseIniGetOemSupervisorName()
		{
			ProfileHash iniFile = new ProfileHash(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoBase.ini"));
			// AutoBase.ini is read at each call; without the file or the key the name is ADMIN.
			return iniFile.GetString("OEM", "SupervisorName", "ADMIN");
		}

		static string GetRegOemKeyName(string section, string subSection)
		{
			// For example, ("Supervisor", null) gives Software\OemConfig\Supervisor under the
			// current user.
			return sRegOemKey + "\\" + section + (subSection == null ? "" : "\\" + subSection);
		}

		public static void SaveRegOemConfig(string section, string subSection, string key, string value)
		{
			using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(GetRegOemKeyName(section, subSection)))
			{
				regKey.SetValue(key, value);
			}
		}

		/// <summary>
		/// The value that SaveRegOemConfig stored, or null where there is none.
		/// </summary>
		public static string LoadRegOemConfig(string section, string subSection, string key)
		{
			using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(GetRegOemKeyName(section, subSection)))
			{
				// A missing subkey, a missing value or a value that isn't a string all give null.
				return regKey == null ? null : regKey.GetValue(key) as string;
			}
		}
	}

	/// <summary>
	/// Settings kept in Config.ini in the project folder.
	/// </summary>
	public class TotalConfigW
	{
		public static string GetDefaultUser(string dir)
		{
			return new ProfileHash(dir + "\\Config.ini").GetString("User", "DefaultUser", "");
		}

		public static void SetDefaultUser(string dir, string name)
		{
			// Reading the file before setting the key keeps its other sections and keys when Save
			// rewrites it.
			ProfileHash iniFile = new ProfileHash(dir + "\\Config.ini");
			iniFile.SetString("User", "DefaultUser", name);
			iniFile.Save();
		}
	}

	public class ConfigViewMain
	{
		public static bool bDisplayLogInBoxOnStart = false;

		public static void Load()
		{
			// The path is built from sDirWorkProject, so that must be set before Load; a missing
			// file leaves the option false.
			ProfileHash iniFile = new ProfileHash(TotalConfig.sDirWorkProject + "\\Config.ini");
			bDisplayLogInBoxOnStart = iniFile.GetBool("ViewMain", "DisplayLogInBoxOnStart", false);
		}

		public static void Save()
		{
			ProfileHash iniFile = new ProfileHash(TotalConfig.sDirWorkProject + "\\Config.ini");
			iniFile.SetBool("ViewMain", "DisplayLogInBoxOnStart", bDisplayLogInBoxOnStart);
			iniFile.Save();
		}
	}

	/// <summary>
	/// The password rules, read from the rules file each time one is asked.
	/// </summary>
	public class UserProtectConfig
	{
		static ProfileHash GetRules()
		{
			// A new ProfileHash for each property means that edits to the rules file apply at the
			// next check, with no restart.
			return new ProfileHash(UserGroupInfoPublic.GetPathUserCommonProperty());
		}

		public static bool DoNotAllowSamePassword
		{
			get { return GetRules().GetBool("Password", "DoNotAllowSamePassword", false); }
		}

		public static bool MustUseMixOfAlphabetsAndNumbers
		{
			get { return GetRules().GetBool("Password", "MustUseMixOfAlphabetsAndNumbers", false); }
		}

		public static int MinimumLengthOfPassword
		{
			// With no rule set the minimum is 0, which every password meets.
			get { return GetRules().GetInt("Password", "MinimumLengthOfPassword", 0); }
		}
	}

	public class ConfigVarTotal
	{
	}

	public enum EnumTagType
	{
		DI,
		DO,
		AI,
		AO,
		IO_MEM,
	}

	public class TagPublicClass
	{
		public string tag;
		public string description;
		public EnumTagType enumTagType;
	}

	/// <summary>
	/// The project's tags, loaded from Tags.txt in the project folder: one tag a line,
	/// "name, type, description".
	/// </summary>
	public class TagLib
	{
		public static string[] tagListAll = new string[0];
		static List<TagPublicClass> arrayTags = new List<TagPublicClass>();

		public static void Load(string dir)
		{
			arrayTags.Clear();
			string path = dir + "\\Tags.txt";
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					// The line splits into at most three pieces, so a description may hold commas.
					// Lines without three pieces, or with an unknown type, are skipped; case is
					// ignored in the type.
					string[] parts = line.Split(new char[] { ',' }, 3);
					EnumTagType type;
					if (parts.Length == 3 && Enum.TryParse(parts[1].Trim(), true, out type))
						arrayTags.Add(new TagPublicClass { tag = parts[0].Trim(), enumTagType = type, description = parts[2].Trim() });
				}
			}
			// tagListAll keeps the same order as arrayTags, and GetStructPublic relies on that to
			// turn a name's position into its record.
			tagListAll = arrayTags.ConvertAll(t => t.tag).ToArray();
		}

		public static TagPublicClass GetStructPublic(string tag)
		{
			int[] index = new int[1];
			return GetStructPublic(tag, ref index);
		}

		/// <summary>
		/// The tag's record, with its place in the list in index[0]; null and -1 when unknown.
		/// </summary>
		public static TagPublicClass GetStructPublic(string tag, ref int[] index)
		{
			// The match is exact and case-sensitive; when a name is listed twice, the first one
			// wins.
			index[0] = Array.IndexOf(tagListAll, tag);
			return index[0] < 0 ? null : arrayTags[index[0]];
		}
	}

	public enum EnumEventID
	{
		INFORMATION,
	}

	/// <summary>
	/// Appends events to Event.log in the project folder.
	/// </summary>
	public class Log
	{
		public static void Write(EnumEventID id, string format, params object[] args)
		{
			// Each line holds the local time, the event name and the message, separated by tabs.
			string line = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}", DateTime.Now, id, string.Format(format, args));
			// Lines are appended to the project folder's Event.log, so sDirWorkProject must be set
			// before the first event.
			File.AppendAllText(TotalConfig.sDirWorkProject + "\\Event.log", line + Environment.NewLine);
		}
	}
}
