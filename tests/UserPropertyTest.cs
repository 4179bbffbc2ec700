/*
 * Tests FormUserProperty directly, built from a user or group struct, GroupInfoStruct.arrayGroups
 * and a list of saved users. Open saves LEE and KIM and the group OPS, starts the program with an
 * OEM type, and only then builds the dialog. Each test drives the dialog's buttons, then checks
 * message texts, the struct the dialog was given and files under the Users folder.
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
	/// FormUserProperty's jobs, on the lists that FormConfigUser hands it.
	/// </summary>
	public class UserPropertyTest : ProjectTest
	{
		/// <summary>
		/// The users the dialog checks names against; Open adds LEE and KIM.
		/// </summary>
		List<UserInfoStruct> users = new List<UserInfoStruct>();

		FormUserProperty Open(UserGroupInfoPublic info, bool modify = false, string oem = "STANDARD")
		{
			users.Add(SaveUser("LEE"));
			users.Add(SaveUser("KIM"));
			new GroupInfoStruct { sUsername = "OPS" }.SaveGroup("OPS");
			Start(oem);
			return new FormUserProperty(info, GroupInfoStruct.arrayGroups, users, modify);
		}

		/// <summary>
		/// Each name breaks one rule, and StartsWith lets a message carry more text after it.
		/// admin, ops and Lee are refused as ADMIN, OPS and LEE, so the checks ignore case.
		/// RALVARIO adds a 5-character minimum and a need for at least one letter.
		/// </summary>
		[Theory]
		[InlineData("   ", "STANDARD", "You must input the username.")]
		[InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZ12345", "STANDARD", "Up to 30 characters are allowed.\nCurrent length 31")]
		[InlineData("A.B", "STANDARD", "The following characters cannot contain by username.")]
		[InlineData("admin", "STANDARD", "'ADMIN' is already used as an administrator name.")]
		[InlineData("ops", "STANDARD", "Same name is already exists in the groups")]
		[InlineData("Lee", "STANDARD", "Same name is already exists in the users")]
		[InlineData("ABCD", "RALVARIO", "Username length must be at least 5 characters.")]
		[InlineData("12 34", "RALVARIO", "Username must be at least one letter character.")]
		public void OkRefusesANameThatBreaksARule(string name, string oem, string message)
		{
			FormUserProperty dlg = Open(new UserInfoStruct { sUsername = "USER" }, false, oem);
			string shown = null;
			bool stays = false;
			Driver.Run(dlg,
				() => { dlg.textBoxUsername.Text = name; Driver.Click(dlg, "buttonOK"); },
				() => shown = Driver.Answer(DialogResult.OK),
				() => stays = dlg.Visible);
			Assert.StartsWith(message, shown);
			Assert.True(stays);
		}

		[Fact]
		public void OkStoresTheNameUpperCaseWithRightsWebAndPhoneValues()
		{
			UserInfoStruct user = new UserInfoStruct { sUsername = "USER" };
			FormUserProperty dlg = Open(user);
			Driver.Run(dlg, () =>
			{
				// Spaces at the ends and lower case go in, and the user is read back under the
				// name PARK 3 from the encoded file name.
				dlg.textBoxUsername.Text = " Park 3 ";
				Driver.Get<CheckBox>(dlg, "checkBoxRightScript").Checked = true;
				Driver.Get<NumericUpDown>(dlg, "numericUpDownWebValueUpdateTime").Value = 500;
				Driver.Get<CheckBox>(dlg, "checkBoxSmartPhoneUseGraphic").Checked = true;
				Driver.Click(dlg, "buttonOK");
			});
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			UserInfoStruct saved = new UserInfoStruct();
			string error;
			Assert.True(saved.LoadUser(out error, UsersFile("PARK_00203.user"), "PARK 3"));
			Assert.True(saved.bRightScript && saved.bSmartPhoneUseGraphic);
			// A right that was not ticked stays false.
			Assert.False(saved.bRightConfigData);
			Assert.Equal(500, saved.nWebValueUpdateTime);
		}

		[Fact]
		public void TagRightsAreTurnedOnAndOffAndOkStoresTheGrantedTags()
		{
			UserInfoStruct user = new UserInfoStruct { sUsername = "PARK" };
			user.arrayTag.Add("PUMP1");
			FormUserProperty dlg = Open(user, true);
			ListView list = Driver.Get<ListView>(dlg, "listViewTag");
			string[] shown = null;
			Driver.Run(dlg,
				() =>
				{
					// Each row holds the tag, its description, 1 when the tag is in arrayTag or 0
					// when it is not, and the image index.
					shown = list.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text + "|" + i.ImageIndex).ToArray();
					Driver.Select(list, 1);
					Driver.Click(dlg, "buttonTagRightOn");
					// TANK_LEVEL is unselected before PUMP1 is selected, so the Off button acts on
					// PUMP1 alone.
					list.Items[1].Selected = false;
					Driver.Select(list, 0);
					Driver.Click(dlg, "buttonTagRightOff");
				},
				() => Assert.Equal(new[] { 2, 7, 4 }, list.Items.Cast<ListViewItem>().Select(i => i.ImageIndex)),
				() => Driver.Click(dlg, "buttonOK"));
			Assert.Equal(new[] { "PUMP1|Pump 1 running|1|3", "TANK_LEVEL|Tank level|0|6", "VALVE2|Valve 2|0|4" }, shown);
			// OK rebuilds arrayTag from the list: PUMP1 is gone and TANK_LEVEL is added.
			Assert.Equal(new[] { "TANK_LEVEL" }, user.arrayTag);
		}

		[Fact]
		public void MembersAreChosenOnceFromTheUsersAndDeleted()
		{
			GroupInfoStruct group = new GroupInfoStruct { sUsername = "SHIFT" };
			FormUserProperty dlg = Open(group);
			ListBox members = Driver.Get<ListBox>(dlg, "listBoxMembers");
			string noMember = null, noUser = null;
			System.Action choose = () => Driver.Click(dlg, "buttonAddMember");
			System.Action<int> pick = i => { FormSelectUser select = Driver.Top<FormSelectUser>(); Driver.Get<ListBox>(select, "listBoxUsers").SelectedIndex = i; Driver.Click(select, "buttonOK"); };
			// Steps: delete with no member selected, then OK in the select dialog with no user
			// chosen, then index 0 picked twice and index 1 once. Deleting index 1 then leaves
			// only LEE, so the twice-picked user was kept once.
			Driver.Run(dlg,
				() => Driver.Click(dlg, "buttonDeleteMember"),
				() => noMember = Driver.Answer(DialogResult.OK),
				choose,
				() => Driver.Click(Driver.Top<FormSelectUser>(), "buttonOK"),
				() => noUser = Driver.Answer(DialogResult.OK),
				() => pick(0),
				choose, () => pick(0),
				choose, () => pick(1),
				() => { members.SelectedIndex = 1; Driver.Click(dlg, "buttonDeleteMember"); },
				() => Driver.Click(dlg, "buttonOK"));
			Assert.Equal("Select a member to delete.", noMember);
			Assert.Equal("Select a user.", noUser);
			Assert.Equal(new[] { "LEE" }, group.arrayMembers);
			// The group is also written to SHIFT.Group in the Users folder.
			Assert.Contains("arrayMembers=LEE", File.ReadAllText(UsersFile("SHIFT.Group")));
		}

		[Fact]
		public void PhoneStartPageIsKeptRelativeToTheGraphicFolder()
		{
			FormUserProperty dlg = Open(new UserInfoStruct { sUsername = "PARK" }, true);
			string outside = null;
			Directory.CreateDirectory(Path.Combine(dir, "graphic"));
			File.WriteAllText(Path.Combine(dir, "graphic", "main.modx"), "");
			File.WriteAllText(Path.Combine(dir, "other.modx"), "");
			System.Action<string> choose = name =>
			{
				// The open file dialog runs as a form of type DialogForm that holds the FileDialog
				// in a field named owner. Its name box and Open button are driven through that
				// field.
				FileDialog file = Driver.Get<FileDialog>(Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "DialogForm"), "owner");
				Driver.Get<ComboBox>(file, "fileNameComboBox").Text = name;
				Driver.Get<Button>(file, "openSaveButton").PerformClick();
			};
			Driver.Run(dlg,
				() => Driver.Click(dlg, "buttonSmartPhoneStartupPage"),
				() => choose("main.modx"),
				() => Driver.Click(dlg, "buttonSmartPhoneStartupPage"),
				() => choose(Path.Combine(dir, "other.modx")),
				() => outside = Driver.Answer(DialogResult.OK));
			Assert.Equal("MAIN.MODX", dlg.textBoxSmartPhoneStartupPage.Text.ToUpper());
			Assert.Equal("Use module file on project directory.", outside);
		}
	}
}
