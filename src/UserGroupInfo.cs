/*
 * Defines the user and group records and how they are stored. Saving and loading use reflection
 * over every public instance field of the actual type, so a field added to UserInfoStruct or
 * GroupInfoStruct is stored in the Record section with no further code. User files are named by an
 * encoded form of the name. Passwords are kept as hex hashes of the name and password together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace AutoLibLocal
{
	/// <summary>
	/// What users and groups share: the name, the description, the rights and the tags with the
	/// right. A record is kept as an INI file whose section Record holds every public field.
	/// </summary>
	public class UserGroupInfoPublic
	{
		public string sUsername = "";
		public string sDescription = "";
		public bool bRightAlarmEventConfirm;
		public bool bRightAlarmEventDelete;
		public bool bRightConfigAlarm;
		public bool bRightConfigEtc;
		public bool bRightProgrammEnd;
		public bool bRightTagChange;
		public bool bRightTagMemberAlarmLevel;
		public bool bRightTagMemberDataSave;
		public bool bRightTagMemberViewRange;
		public bool bRightConfigData;
		public bool bRightScript;
		public bool bRightPlcScanEdit;
		public bool bRightTagMemberAlarmActive;
		public bool bRightHandInput;
		public bool bRightDeleteAlarmFile;
		public bool bRightDeleteLogFile;
		public bool bRightScheduleSetup;
		public bool bRightRunStudio;
		public List<string> arrayTag = new List<string>();

		public bool IsAdmin()
		{
			// Case is ignored, so "admin" matches ADMIN, and the supervisor counts as having every
			// right.
			return string.Compare(sUsername, TotalConfig.AutoBaseIniGetOemSupervisorName(), true) == 0;
		}

		public bool IsHaveAllRights()
		{
			if (IsAdmin())
				return true;
			// Fields are taken from the base type only, so flags declared in a derived class are
			// never counted, even when their names start with bRight.
			foreach (FieldInfo field in typeof(UserGroupInfoPublic).GetFields())
			{
				if (field.Name.StartsWith("bRight") && !(bool)field.GetValue(this))
					return false;
			}
			return true;
		}

		/// <summary>
		/// The password rules file, beside the user and group files.
		/// </summary>
		public static string GetPathUserCommonProperty()
		{
			return TotalConfig.sDirWorkProject + "\\Users\\UserCommonProperty.ini";
		}

		protected void SaveRecord(string path)
		{
			// The existing file is read first, so keys that match no field stay in it.
			ProfileHash iniFile = new ProfileHash(path);
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = field.GetValue(this);
				// Lists are joined with commas and bools are written as 1 or 0, which is what
				// LoadRecord and GetBool read back.
				if (value is List<string>)
					value = string.Join(",", (List<string>)value);
				else if (value is bool)
					value = (bool)value ? "1" : "0";
				else if (value is DateTime)
					value = ((DateTime)value).ToString("o");
				iniFile.SetString("Record", field.Name, Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			iniFile.Save();
		}

		/// <summary>
		/// False, with the reason, when the file can't be read or is not the record named name.
		/// </summary>
		protected bool LoadRecord(out string error, string path, string name)
		{
			try
			{
				ProfileHash iniFile = new ProfileHash(path);
				// The stored sUsername must equal name exactly, including case; a missing or
				// foreign file has no such value and fails here.
				if (iniFile.GetString("Record", "sUsername", null) != name)
				{
					error = string.Format("{0} is not the record of {1}.", path, name);
					return false;
				}
				foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					string value = iniFile.GetString("Record", field.Name, null);
					// Fields absent from the file keep the values they already hold.
					if (value == null)
						continue;
					if (field.FieldType == typeof(List<string>))
					{
						List<string> list = (List<string>)field.GetValue(this);
						list.Clear();
						// Empty pieces are dropped, so an empty saved list loads as an empty list,
						// not as one blank item.
						list.AddRange(value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
					}
					else if (field.FieldType == typeof(bool))
						field.SetValue(this, value == "1");
					else if (field.FieldType == typeof(DateTime))
						field.SetValue(this, DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
					else
						field.SetValue(this, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
				}
			}
			catch (Exception ex)
			{
				error = ex.Message;
				return false;
			}
			error = null;
			return true;
		}
	}

	public class UserInfoStruct : UserGroupInfoPublic
	{
		public string sPassCode = "";
		public string sHashCode256 = "";
		public DateTime tPasswordChange = DateTime.MinValue;
		public int nPasswordMismatchedCount;
		/// <summary>Milliseconds between updates of the values shown on the web.</summary>
		public int nWebValueUpdateTime = 1000;
		public string sStartPage = "";
		public bool bAutoOpenStartPage;
		public bool bSmartPhoneUseGraphic;
		public string sSmartPhoneStartupPage = "";
		public bool bUseAutoLockOnPasswordMismatched;
		public bool bUsePasswordCharactorSecurity;
		public bool bUsePasswordExpiryDays;

		public void SaveUser(string name)
		{
			SaveRecord(string.Format("{0}\\Users\\{1}.user", TotalConfig.sDirWorkProject, EncodeUserFilename(name)));
		}

		public bool LoadUser(out string error, string path, string name)
		{
			return LoadRecord(out error, path, name);
		}

		static string HashToHex(HashAlgorithm algorithm, string name, string password)
		{
			// The name is hashed together with the password, so the same password gives different
			// hashes for different users. BitConverter's uppercase hex has its dashes removed.
			byte[] hash = algorithm.ComputeHash(Encoding.UTF8.GetBytes(name + ":" + password));
			return BitConverter.ToString(hash).Replace("-", "");
		}

		public static string ZipPassword(string name, string password)
		{
			// MD5 gives 32 hex characters; ZipPassword256 gives 64 from SHA-256.
			return HashToHex(MD5.Create(), name, password);
		}

		public static string ZipPassword256(string name, string password)
		{
			return HashToHex(SHA256.Create(), name, password);
		}

		/// <summary>
		/// ASCII letters and digits stay; every other character becomes '_' and its four hex
		/// digits, so "KIM 1" gives "KIM_00201".
		/// </summary>
		public static string EncodeUserFilename(string name)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in name)
			{
				// Only ASCII letters and digits pass as they are, so '_' itself becomes _005F and
				// is never mistaken for the start of a code.
				if (c < 128 && char.IsLetterOrDigit(c))
					sb.Append(c);
				else
					sb.AppendFormat("_{0:X4}", (int)c);
			}
			return sb.ToString();
		}

		public static string DecodeUserFilename(string filename)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < filename.Length; i++)
			{
				int code;
				// The test i + 4 < Length makes sure four characters follow the '_'. For example,
				// "KIM_00201" turns 0020 into a space and keeps the final 1.
				if (filename[i] == '_' && i + 4 < filename.Length && int.TryParse(filename.Substring(i + 1, 4), NumberStyles.HexNumber, null, out code))
				{
					sb.Append((char)code);
					i += 4;
				}
				else
					sb.Append(filename[i]);
			}
			return sb.ToString();
		}
	}

	public class GroupInfoStruct : UserGroupInfoPublic
	{
		/// <summary>The project's groups, filled by the host at start.</summary>
		public static List<GroupInfoStruct> arrayGroups = new List<GroupInfoStruct>();
		public List<string> arrayMembers = new List<string>();

		public void SaveGroup(string name)
		{
			// Group names go into the file name as they are, not encoded like user names.
			SaveRecord(string.Format("{0}\\Users\\{1}.Group", TotalConfig.sDirWorkProject, name));
		}

		public bool LoadGroup(out string error, string path, string name)
		{
			return LoadRecord(out error, path, name);
		}
	}
}
