using System;
using System.Globalization;
using System.Windows.Forms;

using Microsoft.Win32;

namespace NetTools
{
	/// <summary>
	/// Language of the current UI culture, which picks the messages shown.
	/// </summary>
	public class Tools
	{
		public static bool IsLangKorean()
		{
			return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko";
		}

		public static bool IsLangChinese()
		{
			return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh";
		}
	}

	public class TextBoxTool
	{
		/// <summary>
		/// True, after a message and with the focus on the box, when its text is longer than limit.
		/// </summary>
		public static bool CheckTextBoxLimitOver(TextBox textBox, int limit)
		{
			if (textBox.Text.Length <= limit)
				return false;

			if (Tools.IsLangKorean())
				MessageBox.Show(string.Format("{0}자까지 입력할 수 있습니다.\n현재 {1}자", limit, textBox.Text.Length), "입력오류");
			else
				MessageBox.Show(string.Format("Up to {0} characters are allowed.\nCurrent length {1}", limit, textBox.Text.Length), "Length error");
			textBox.Focus();
			return true;
		}
	}

	public class ConvertTool
	{
		public static int ToInt32(decimal value)
		{
			return Convert.ToInt32(value);
		}
	}

	public class RegistryTool
	{
		/// <summary>
		/// Writes a binary value under HKEY_CURRENT_USER\Software\key\subKey.
		/// </summary>
		public static void SaveConfig(string key, string subKey, string valueName, byte[] value)
		{
			using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\" + key + "\\" + subKey))
			{
				regKey.SetValue(valueName, value, RegistryValueKind.Binary);
			}
		}
	}
}
