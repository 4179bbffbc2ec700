/*
 * Checks FormConfigUser's settings tab and FormUserProperty's OK button against the define mode,
 * the logged-in user's rights and the OEM type given to Start. Settings are seeded through
 * TotalConfigW, ConfigViewMain and the common property file written with ProfileHash. Shown then
 * reads them from the controls into one line that is compared as a whole. Each case that sets
 * TotalConfig.defineMode does so after Start, so the mode it picks overrides whatever Start left.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using AutoLibLocal;
using Xunit;

namespace DialogConfigUser.Tests
{
	/// <summary>
	/// The settings tab, the rights gating of the define modes and the OEM rules.
	/// </summary>
	public class SettingsTest : ProjectTest
	{
		/// <summary>
		/// These suffixes complete the control names; the number names are also the Password keys
		/// the tests write, and in Shown the numbers come before the flags.
		/// </summary>
		static readonly string[] numbers = { "MinimumLengthOfPassword", "AutoLockMismatchedCount", "PasswordExpiryDate" };
		static readonly string[] flags = { "MustUseMixOfAlphabetsAndNumbers", "DisableShortcutOnLoginDialogBox", "DoNotAllowSamePassword" };

		/// <summary>The default user, the login box flag and the six rules as the dialog shows them.</summary>
		static string Shown(Form form)
		{
			// For example, the seeded state reads LEE True 6 3 30 False False False: default user,
			// login box flag, the three numbers, then the three flags.
			IEnumerable<string> values = numbers.Select(n => Driver.Get<NumericUpDown>(form, "numericUpDown" + n).Value.ToString())
				.Concat(flags.Select(f => Driver.Get<CheckBox>(form, "checkBox" + f).Checked.ToString()));
			return string.Join(" ", new[] { Driver.Get<TextBox>(form, "textBoxDefaultUser").Text, Driver.Get<CheckBox>(form, "checkBoxLogInBoxOnStart").Checked.ToString() }.Concat(values));
		}

		/// <summary>
		/// Moves every shown value away from its seeded one, so a save, or a missing save, shows up
		/// in each field.
		/// </summary>
		static void Change(Form form)
		{
			Driver.Get<TextBox>(form, "textBoxDefaultUser").Text = "KIM";
			Driver.Get<CheckBox>(form, "checkBoxLogInBoxOnStart").Checked = false;
			Driver.Get<NumericUpDown>(form, "numericUpDownMinimumLengthOfPassword").Value = 8;
			Driver.Get<NumericUpDown>(form, "numericUpDownAutoLockMismatchedCount").Value = 5;
			Driver.Get<NumericUpDown>(form, "numericUpDownPasswordExpiryDate").Value = 90;
			Driver.Get<CheckBox>(form, "checkBoxMustUseMixOfAlphabetsAndNumbers").Checked = true;
			Driver.Get<CheckBox>(form, "checkBoxDisableShortcutOnLoginDialogBox").Checked = true;
			Driver.Get<CheckBox>(form, "checkBoxDoNotAllowSamePassword").Checked = true;
		}

		[Fact]
		public void OpeningShowsTheStoredSettingsOkSavesThemAndCancelDoesNot()
		{
			TotalConfig.sDirWorkProject = dir;
			TotalConfigW.SetDefaultUser(dir, "LEE");
			ConfigViewMain.bDisplayLogInBoxOnStart = true;
			ConfigViewMain.Save();
			ProfileHash iniFile = new ProfileHash(UserGroupInfoPublic.GetPathUserCommonProperty());
			iniFile.SetInt("Password", "MinimumLengthOfPassword", 6);
			iniFile.SetInt("Password", "AutoLockMismatchedCount", 3);
			iniFile.SetInt("Password", "PasswordExpiryDate", 30);
			iniFile.Save();
			// Expected for both the first and the second opening. The Cancel run must not save,
			// and the OK run reads the values before making its own change.
			string stored = "LEE True 6 3 30 False False False";

			string[] shown = new string[3];
			FormConfigUser form = Start();
			Driver.Run(form, () => { shown[0] = Shown(form); Change(form); Driver.Click(form, "buttonCancel"); });
			form = Start();
			Driver.Run(form, () => { shown[1] = Shown(form); Change(form); Driver.Click(form, "buttonOK"); });
			form = Start();
			Driver.Run(form, () => shown[2] = Shown(form));
			Assert.Equal(new[] { stored, stored, "KIM False 8 5 90 True True True" }, shown);
		}

		/// <summary>
		/// Controls that follow the editing gate; buttonModify and buttonPassword are checked apart
		/// from these because they stay enabled in every case.
		/// </summary>
		static readonly string[] gated = { "buttonOK", "buttonAdd", "buttonDelete", "buttonAdminPassword", "textBoxDefaultUser", "buttonAddGroup", "buttonDeleteGroup", "buttonModifyGroup", "checkBoxLogInBoxOnStart", "numericUpDownAutoLockMismatchedCount", "numericUpDownMinimumLengthOfPassword", "numericUpDownPasswordExpiryDate", "checkBoxMustUseMixOfAlphabetsAndNumbers" };

		[Theory]
		[InlineData(EnumDefineMode.Release, "KIM", false)]
		[InlineData(EnumDefineMode.Release, "", true)]
		[InlineData(EnumDefineMode.ADMIN_MODE, "KIM", true)]
		public void ReleaseModeDisablesEditingForAUserWithoutAllRights(EnumDefineMode mode, string user, bool enabled)
		{
			SaveUser("KIM");
			// An empty user means Start with no arguments. That case and ADMIN_MODE keep editing
			// on; only Release with KIM, who lacks all rights, turns it off.
			FormConfigUser form = user == "" ? Start() : Start("STANDARD", user);
			TotalConfig.defineMode = mode;
			bool[] states = null;
			Driver.Run(form, () => states = gated.Concat(new[] { "buttonModify", "buttonPassword" }).Select(n => Driver.Get<Control>(form, n).Enabled).ToArray());
			Assert.Equal(Enumerable.Repeat(enabled, gated.Length).Concat(new[] { true, true }), states);
		}

		[Theory]
		[InlineData(EnumDefineMode.ADMIN_MODE, false, false)]
		[InlineData(EnumDefineMode.ADMIN_MODE, true, true)]
		[InlineData(EnumDefineMode.Release, false, true)]
		public void AdminModeLetsOnlyAUserWithAllRightsConfirmProperties(EnumDefineMode mode, bool allRights, bool enabled)
		{
			// The true argument opens the dialog for modify. Under ADMIN_MODE only KIM with all
			// rights gets OK enabled, while Release enables it either way.
			SaveUser("KIM", allRights);
			Start("STANDARD", "KIM");
			TotalConfig.defineMode = mode;
			FormUserProperty dlg = new FormUserProperty(new UserInfoStruct(), GroupInfoStruct.arrayGroups, new List<UserInfoStruct>(), true);
			bool state = !enabled;
			Driver.Run(dlg, () => state = Driver.Get<Button>(dlg, "buttonOK").Enabled);
			Assert.Equal(enabled, state);
		}

		[Fact]
		public void ObberexForcesAndHidesThePasswordRules()
		{
			Start();
			ProfileHash iniFile = new ProfileHash(UserGroupInfoPublic.GetPathUserCommonProperty());
			iniFile.SetInt("Password", "MinimumLengthOfPassword", 6);
			// The file holds 6 before the OBBEREX start, and the form then shows 9, so the OEM
			// rule wins over the stored length.
			iniFile.Save();
			FormConfigUser form = Start("OBBEREX");
			string shown = null;
			bool[] visible = null;
			System.Drawing.Point moved = default(System.Drawing.Point);
			Driver.Run(form, () =>
			{
				TabControl tabs = Driver.Get<TabControl>(form, "tabControl1");
				tabs.SelectedTab = Driver.Get<TabPage>(form, "tabPage2");
				shown = Shown(form);
				visible = new[] { "groupBox1", "label1", "textBoxDefaultUser", "groupBox2" }.Select(n => Driver.Get<Control>(form, n).Visible).ToArray();
				visible = visible.Concat(new[] { tabs.TabPages.Contains(Driver.Get<TabPage>(form, "tabPage3")) }).ToArray();
				moved = Driver.Get<Control>(form, "groupBox2").Location;
				Driver.Click(form, "buttonOK");
			});
			// The leading space comes from an empty default user box. Length 9 and the mix flag
			// are forced on; the other numbers read 0 and the other flags False.
			Assert.Equal(" False 9 0 0 True False False", shown);
			// groupBox1, label1 and the default user box are hidden, groupBox2 stays visible, and
			// tabPage3 is removed from the tab control.
			Assert.Equal(new[] { false, false, false, true, false }, visible);
			Assert.Equal(new System.Drawing.Point(16, 110), moved);
			// OK writes the forced values into UserProtectConfig.
			Assert.Equal(9, UserProtectConfig.MinimumLengthOfPassword);
			Assert.True(UserProtectConfig.MustUseMixOfAlphabetsAndNumbers);
		}

		/// <summary>
		/// RALVARIO shows two tabs and leaves the user's character security flag on after OK;
		/// QUAREVAN shows three tabs and leaves it off.
		/// </summary>
		[Theory]
		[InlineData("RALVARIO", "tabPageUser tabPage3", true)]
		[InlineData("QUAREVAN", "tabPageUser tabPage3 tabPage4", false)]
		public void RalvarioAndQuarevanHideTabsOfTheUserProperties(string oem, string tabs, bool security)
		{
			Start(oem);
			UserInfoStruct user = new UserInfoStruct { sUsername = "PARKER" };
			FormUserProperty dlg = new FormUserProperty(user, GroupInfoStruct.arrayGroups, new List<UserInfoStruct>(), true);
			string shown = null;
			// The collection is taken from the built dialog before Run, but its pages are named
			// inside the step, after the dialog has loaded.
			TabControl.TabPageCollection pages = Driver.Get<TabControl>(dlg, "tabControl1").TabPages;
			Driver.Run(dlg, () => { shown = string.Join(" ", Enumerable.Range(0, pages.Count).Select(i => pages[i].Name)); Driver.Click(dlg, "buttonOK"); });
			Assert.Equal(tabs, shown);
			Assert.Equal(security, user.bUsePasswordCharactorSecurity);
		}
	}
}
