/*
 * Drives FormConfigUser, FormPassword and FormPasswordWithCurrent with Driver steps, then reads
 * back what the program stored: user files through LoadUser, the Event.log in the project folder
 * and the supervisor values read through TotalConfig's OEM config calls. Each test starts the
 * program over ProjectTest's fresh folder, optionally with an OEM type and a logged-in user as
 * extra arguments. It checks the message box texts that Driver.Answer returns. The constructor
 * deletes a registry subtree under the current user, so values written there by an earlier test do
 * not carry over.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using AutoLibLocal;
using Microsoft.Win32;
using Xunit;

namespace DialogConfigUser.Tests
{
	/// <summary>
	/// Changing passwords, the supervisor password and the password dialogs.
	/// </summary>
	public class PasswordTest : ProjectTest
	{
		/// <summary>
		/// Runs after ProjectTest's constructor has made the folder; the false argument lets the
		/// delete pass without an exception when the key does not exist yet.
		/// </summary>
		public PasswordTest()
		{
			Registry.CurrentUser.DeleteSubKeyTree("Software\\OemConfig", false);
		}

		/// <summary>
		/// Fills the new and confirm boxes, and the current box only when a current password is
		/// given, then clicks OK. A null confirm repeats the password, so only the mismatch case
		/// spells one out. The current box is looked up by name, so the same helper drives a
		/// FormPasswordWithCurrent passed in as a FormPassword.
		/// </summary>
		static void Type(FormPassword dlg, string password, string confirm = null, string current = null)
		{
			dlg.textBoxPassword.Text = password;
			Driver.Get<TextBox>(dlg, "textBoxConfirm").Text = confirm ?? password;
			if (current != null)
				Driver.Get<TextBox>(dlg, "textBoxCurrent").Text = current;
			Driver.Click(dlg, "buttonOK");
		}

		/// <summary>
		/// Loads from the file name that EncodeUserFilename gives plus .user, and fails the test at
		/// once if LoadUser returns false, so later asserts never read an empty struct.
		/// </summary>
		UserInfoStruct Load(string name)
		{
			UserInfoStruct user = new UserInfoStruct();
			string error;
			Assert.True(user.LoadUser(out error, UsersFile(UserInfoStruct.EncodeUserFilename(name) + ".user"), name));
			return user;
		}

		/// <summary>
		/// The supervisor test expects null here for a key that was never written.
		/// </summary>
		static string Supervisor(string key)
		{
			return TotalConfig.LoadRegOemConfig("Supervisor", null, key);
		}

		[Fact]
		public void ChangePasswordStoresTheHashesAndRefusesTheSamePasswordUnderTheRule()
		{
			UserInfoStruct lee = SaveUser("LEE");
			// Seeded as 3 so that the reset to 0 after a password change can be seen.
			lee.nPasswordMismatchedCount = 3;
			lee.SaveUser("LEE");
			FormConfigUser form = Start();
			string none = null, same = null;
			bool enabled = false;
			// A click with no row selected raises a message box that the next step answers. With
			// row 0 selected the dialog opens and abc123 is typed. Then the same-password rule is
			// ticked, the menu item opens the dialog again, and typing abc123 again brings the
			// refusal.
			Driver.Run(form,
				() => Driver.Click(form, "buttonPassword"),
				() => none = Driver.Answer(DialogResult.OK),
				() => { Driver.Select(Driver.Get<ListView>(form, "listViewUser"), 0); Driver.Click(form, "buttonPassword"); },
				() => { enabled = Driver.Top<FormPassword>().buttonOK.Enabled; Type(Driver.Top<FormPassword>(), "abc123"); },
				() => { Driver.Get<CheckBox>(form, "checkBoxDoNotAllowSamePassword").Checked = true; Driver.Get<MenuItem>(form, "menuItemChangePassword").PerformClick(); },
				() => Type(Driver.Top<FormPassword>(), "abc123"),
				() => same = Driver.Answer(DialogResult.OK));
			Assert.Equal("Select a user to change the password.", none);
			Assert.True(enabled);
			Assert.Equal("The same password cannot be used.", same);
			UserInfoStruct saved = Load("LEE");
			// Both the ZipPassword and the ZipPassword256 forms are stored, each computed from the
			// name and the password.
			Assert.Equal(UserInfoStruct.ZipPassword("LEE", "abc123"), saved.sPassCode);
			Assert.Equal(UserInfoStruct.ZipPassword256("LEE", "abc123"), saved.sHashCode256);
			Assert.Equal(0, saved.nPasswordMismatchedCount);
			// The change time is only checked to within a minute of now.
			Assert.True(DateTime.Now - saved.tPasswordChange < TimeSpan.FromMinutes(1));
			// With no user passed to Start, the log names ADMIN as the one who made the change.
			Assert.Contains("User=''LEE'' 's password is changed. Changed by=''ADMIN''", File.ReadAllText(Path.Combine(dir, "Event.log")));
		}

		[Fact]
		public void OnlyOwnAccountOrAllRightsMayChangeAPassword()
		{
			SaveUser("KIM");
			SaveUser("LEE");
			SaveUser("BOSS", true);
			// Index 0 holds the reading from the session as KIM, and index 1 the reading as LEE or
			// BOSS.
			bool[] enabled = new bool[2];
			bool[] menu = new bool[2];
			FormConfigUser form = Start("STANDARD", "KIM");
			ListView list = Driver.Get<ListView>(form, "listViewUser");
			// Calls the context menu's Popup handler directly, as opening the menu would, then
			// records whether the change password item is enabled.
			Action<int> popup = k => { Driver.Call(form, "contextMenu1_Popup"); menu[k] = Driver.Get<MenuItem>(form, "menuItemChangePassword").Enabled; };
			Action<string> open = name => { Driver.Select(list, list.Items.Cast<ListViewItem>().First(i => i.Text == name).Index); Driver.Click(form, "buttonPassword"); };
			// Cancels after reading, so the next step acts on the main form again.
			Action<int> read = k => { enabled[k] = Driver.Top<FormPassword>().buttonOK.Enabled; Driver.Top<FormPassword>().DialogResult = DialogResult.Cancel; };
			// KIM may change only his own password, so OK is on for KIM and off for LEE. The form
			// ends cancelled by Driver, so the same-password box ticked here must not reach
			// UserProtectConfig.
			Driver.Run(form, () => { popup(0); Driver.Get<CheckBox>(form, "checkBoxDoNotAllowSamePassword").Checked = true; open("KIM"); }, () => read(0), () => open("LEE"), () => read(1));
			Assert.Equal(new[] { true, false }, enabled);
			Assert.False(UserProtectConfig.DoNotAllowSamePassword);

			form = Start("STANDARD", "BOSS");
			Driver.Run(form, () => popup(1));
			// Both readings are taken with no row selected, so only the rights differ: off for
			// KIM, on for BOSS with all rights.
			Assert.Equal(new[] { false, true }, menu);
		}

		[Fact]
		public void SkObberexAsksTheCurrentPasswordUnlessTheSupervisorIsLoggedIn()
		{
			UserInfoStruct lee = SaveUser("LEE");
			// Only the 256 hash holds old1, and old1 is the current password that is accepted
			// later.
			lee.sHashCode256 = UserInfoStruct.ZipPassword256("LEE", "old1");
			lee.SaveUser("LEE");
			FormConfigUser form = Start("SK_OBBEREX", "LEE");
			string wrong = null;
			Driver.Run(form,
				() => { Driver.Select(Driver.Get<ListView>(form, "listViewUser"), 0); Driver.Click(form, "buttonPassword"); },
				() => Type(Driver.Top<FormPasswordWithCurrent>(), "new2", null, "bad"),
				() => wrong = Driver.Answer(DialogResult.OK),
				() => Type(Driver.Top<FormPasswordWithCurrent>(), "new2", null, "old1"));
			Assert.Equal("The current password is wrong.", wrong);
			Assert.Equal(UserInfoStruct.ZipPassword256("LEE", "new2"), Load("LEE").sHashCode256);

			// Started without a user, the same OEM type accepts bad as the current password and
			// stores new3.
			form = Start("SK_OBBEREX");
			Driver.Run(form,
				() => { Driver.Select(Driver.Get<ListView>(form, "listViewUser"), 0); Driver.Click(form, "buttonPassword"); },
				() => Type(Driver.Top<FormPasswordWithCurrent>(), "new3", null, "bad"));
			Assert.Equal(UserInfoStruct.ZipPassword256("LEE", "new3"), Load("LEE").sHashCode256);
		}

		[Fact]
		public void SupervisorPasswordIsStoredWhereTheOemTypeSaysAndCancelStoresNothing()
		{
			FormConfigUser form = Start();
			// Cancel comes first and OK second, so the stored value can only come from the second
			// dialog.
			Driver.Run(form,
				() => Driver.Click(form, "buttonAdminPassword"),
				() => Driver.Top<FormPassword>().DialogResult = DialogResult.Cancel,
				() => Driver.Click(form, "buttonAdminPassword"),
				() => Type(Driver.Top<FormPassword>(), "sup1"));
			Assert.Equal(UserInfoStruct.ZipPassword("ADMIN", "sup1"), Supervisor("PassCode"));
			Assert.Null(Supervisor("PassCode2"));

			// Seeds PassCode2 with sup1, giving SK_OBBEREX a current password to check against.
			TotalConfig.SaveRegOemConfig("Supervisor", null, "PassCode2", UserInfoStruct.ZipPassword("ADMIN", "sup1"));
			form = Start("SK_OBBEREX");
			string wrong = null;
			Driver.Run(form,
				() => Driver.Click(form, "buttonAdminPassword"),
				() => Type(Driver.Top<FormPasswordWithCurrent>(), "sup2", null, "bad"),
				() => wrong = Driver.Answer(DialogResult.OK),
				() => Type(Driver.Top<FormPasswordWithCurrent>(), "sup2", null, "sup1"));
			Assert.Equal("The current password is wrong.", wrong);
			Assert.Equal(UserInfoStruct.ZipPassword("ADMIN", "sup2"), Supervisor("PassCode2"));

			form = Start("OBBEREX");
			Driver.Run(form,
				() => Driver.Click(form, "buttonAdminPassword"),
				() => Type(Driver.Top<FormPassword>(), "sup3"));
			string zipped = UserInfoStruct.ZipPassword("ADMIN", "sup3");
			// Under OBBEREX the value is read from a different key, as a byte array.
			byte[] value = (byte[])Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Classes").GetValue("{E646D712-ACB4-4212-B334-C913851AA07A}");
			// Expects each character of the zipped text as its low byte followed by a zero byte;
			// for example, A becomes 0x41, 0x00.
			Assert.Equal(zipped.SelectMany(c => new[] { (byte)c, (byte)0 }), value);
		}

		[Fact]
		public void ObberexAddAsksThePasswordAndCancelKeepsNoUser()
		{
			FormConfigUser form = Start("OBBEREX");
			// OK in FormUserProperty opens a password dialog under OBBEREX. Cancelling that dialog
			// must leave neither a list row nor a KIM file.
			Driver.Run(form,
				() => Driver.Click(form, "buttonAdd"),
				() => { FormUserProperty dlg = Driver.Top<FormUserProperty>(); dlg.textBoxUsername.Text = "KIM"; Driver.Click(dlg, "buttonOK"); },
				() => Driver.Top<FormPassword>().DialogResult = DialogResult.Cancel);
			Assert.Empty(Driver.Get<ListView>(form, "listViewUser").Items);
			Assert.False(File.Exists(UsersFile("KIM.user")));

			// Shows the same form again, this time with a password typed, which yields exactly one
			// row and a KIM file with the matching hash.
			Driver.Run(form,
				() => Driver.Click(form, "buttonAdd"),
				() => { FormUserProperty dlg = Driver.Top<FormUserProperty>(); dlg.textBoxUsername.Text = "KIM"; Driver.Click(dlg, "buttonOK"); },
				() => Type(Driver.Top<FormPassword>(), "pass1234"));
			Assert.Single(Driver.Get<ListView>(form, "listViewUser").Items);
			Assert.Equal(UserInfoStruct.ZipPassword256("KIM", "pass1234"), Load("KIM").sHashCode256);
		}

		/// <summary>
		/// The rules file sets a minimum of 6 characters and a letter-digit mix, and the user's
		/// security flag decides whether they apply. A mismatch is refused either way. ab1 is 3
		/// characters, under 6. abcdefg has 7 characters but no digit. abcdefg passes with the flag
		/// off, and abcde12 meets both rules.
		/// </summary>
		[Theory]
		[InlineData(false, "abc", "abd", "The password and its confirmation differ.")]
		[InlineData(true, "ab1", null, "The password must have at least 6 characters.")]
		[InlineData(true, "abcdefg", null, "The password must mix letters and digits.")]
		[InlineData(false, "abcdefg", null, null)]
		[InlineData(true, "abcde12", null, null)]
		public void PasswordDialogKeepsTheRulesOfTheUser(bool security, string password, string confirm, string message)
		{
			// Started only for the program state it sets up; its form is never shown.
			Start();
			ProfileHash rules = new ProfileHash(UserGroupInfoPublic.GetPathUserCommonProperty());
			rules.SetInt("Password", "MinimumLengthOfPassword", 6);
			rules.SetBool("Password", "MustUseMixOfAlphabetsAndNumbers", true);
			rules.Save();
			FormPassword dlg = new FormPassword(new UserInfoStruct { sUsername = "LEE", bUsePasswordCharactorSecurity = security });
			string shown = null;
			Driver.Run(dlg,
				() => Type(dlg, password, confirm),
				() => shown = message == null ? null : Driver.Answer(DialogResult.OK));
			Assert.Equal(message, shown);
			Assert.Equal(message == null ? DialogResult.OK : DialogResult.Cancel, dlg.DialogResult);
		}
	}
}
