/*
 * Checks the user settings dialog end to end. Each test writes records into a project folder,
 * opens the dialog through Start, scripts clicks and answers through Driver, then checks the list
 * rows, the files in Users and the lines of Event.log.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using AutoLibLocal;
using Xunit;

namespace DialogConfigUser.Tests
{
	/// <summary>
	/// FormConfigUser's user and group jobs, through the example's start.
	/// </summary>
	public class ConfigUserTest : ProjectTest
	{
		static string[] Rows(Form form, string list, int column = 0)
		{
			// Column 0 holds the name and column 1 the description.
			return Driver.Get<ListView>(form, list).Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
		}

		string Log()
		{
			return File.ReadAllText(Path.Combine(dir, "Event.log"));
		}

		[Fact]
		public void OpeningListsTheSavedUsersAndLeavesOutOtherFiles()
		{
			SaveUser("KIM 1");
			SaveUser("LEE");
			// A .user file without a matching record must not appear in the list.
			File.WriteAllText(UsersFile("JUNK.user"), "not a record");
			FormConfigUser form = Start();
			Driver.Run(form);
			// The rows are sorted because the test doesn't fix their order.
			Assert.Equal(new[] { "KIM 1", "LEE" }, Rows(form, "listViewUser").OrderBy(n => n));
		}

		[Fact]
		public void AddUserWritesItsFileAndRowAndCancelAddsNothing()
		{
			FormConfigUser form = Start();
			string shown = null;
			Driver.Run(form,
				() => Driver.Click(form, "buttonAdd"),
				() => { shown = Driver.Top<FormUserProperty>().textBoxUsername.Text; Driver.Top<FormUserProperty>().DialogResult = DialogResult.Cancel; },
				() => Driver.Click(form, "buttonAdd"),
				() => { FormUserProperty dlg = Driver.Top<FormUserProperty>(); dlg.textBoxUsername.Text = "kim 2"; Driver.Click(dlg, "buttonOK"); });
			// The add dialog proposes USER. The typed "kim 2" is listed as KIM 2, and its space
			// becomes _0020 in the file name.
			Assert.Equal("USER", shown);
			Assert.Equal(new[] { "KIM 2" }, Rows(form, "listViewUser"));
			Assert.True(File.Exists(UsersFile("KIM_00202.user")));
			// The log names the adding user, which is the supervisor name Start sets as current
			// user.
			Assert.Contains("User=''KIM 2'' is added. Added by=''ADMIN''", Log());
		}

		[Fact]
		public void ModifyUserSavesTheDescriptionByButtonAndDoubleClick()
		{
			SaveUser("LEE");
			FormConfigUser form = Start();
			bool readOnly = false;
			Driver.Run(form,
				() => { Driver.Select(Driver.Get<ListView>(form, "listViewUser"), 0); Driver.Click(form, "buttonModify"); },
				() => { FormUserProperty dlg = Driver.Top<FormUserProperty>(); readOnly = dlg.textBoxUsername.ReadOnly; dlg.textBoxDescription.Text = "shift lead"; Driver.Click(dlg, "buttonOK"); },
				() => Driver.Call(form, "listViewUser_DoubleClick"),
				() => { FormUserProperty dlg = Driver.Top<FormUserProperty>(); dlg.textBoxDescription.Text = "engineer"; Driver.Click(dlg, "buttonOK"); });
			// The name can't be edited when modifying.
			Assert.True(readOnly);
			Assert.Equal(new[] { "engineer" }, Rows(form, "listViewUser", 1));
			UserInfoStruct user = new UserInfoStruct();
			string error;
			// The record is reloaded from disk to show that the second edit, made by double-click,
			// was saved.
			Assert.True(user.LoadUser(out error, UsersFile("LEE.user"), "LEE"));
			Assert.Equal("engineer", user.sDescription);
			Assert.Contains("User=''LEE'' is modified.", Log());
		}

		[Fact]
		public void DeleteUserAsksFirstAndRemovesFileAndRow()
		{
			SaveUser("LEE");
			FormConfigUser form = Start();
			string none = null, asked = null;
			bool keptOnCancel = false;
			Driver.Run(form,
				() => Driver.Click(form, "buttonDelete"),
				() => none = Driver.Answer(DialogResult.OK),
				() => { Driver.Select(Driver.Get<ListView>(form, "listViewUser"), 0); Driver.Click(form, "buttonDelete"); },
				() => asked = Driver.Answer(DialogResult.Cancel),
				() => { keptOnCancel = File.Exists(UsersFile("LEE.user")) && Rows(form, "listViewUser").Length == 1; Driver.Click(form, "buttonDelete"); },
				() => Driver.Answer(DialogResult.OK));
			// With nothing selected, delete only shows a message; the message text is what Answer
			// returns.
			Assert.Equal("Select a username to delete.", none);
			Assert.Equal("Delete selected user [LEE]?", asked);
			// Cancel on the question keeps both the file and the row.
			Assert.True(keptOnCancel);
			Assert.Empty(Rows(form, "listViewUser"));
			Assert.False(File.Exists(UsersFile("LEE.user")));
			Assert.Contains("User=''LEE'' is deleted.", Log());
		}

		[Fact]
		public void GroupsAreAddedListedAgainModifiedAndDeleted()
		{
			FormConfigUser form = Start();
			string shown = null;
			Driver.Run(form,
				() => Driver.Click(form, "buttonAddGroup"),
				() => { FormUserProperty dlg = Driver.Top<FormUserProperty>(); shown = dlg.textBoxUsername.Text; dlg.textBoxUsername.Text = "OPS"; Driver.Click(dlg, "buttonOK"); });
			Assert.Equal("GROUP", shown);
			Assert.True(File.Exists(UsersFile("OPS.Group")));

			// A new Start reads OPS.Group back from disk into the cleared arrayGroups.
			form = Start();
			Driver.Run(form,
				() => { Driver.Select(Driver.Get<ListView>(form, "listViewGroups"), 0); Driver.Click(form, "buttonModifyGroup"); },
				() => { FormUserProperty dlg = Driver.Top<FormUserProperty>(); dlg.textBoxDescription.Text = "operators"; Driver.Click(dlg, "buttonOK"); });
			Assert.Equal(new[] { "operators" }, Rows(form, "listViewGroups", 1));

			form = Start();
			// This fresh load shows that the changed description reached the file.
			Assert.Equal("operators", GroupInfoStruct.arrayGroups[0].sDescription);
			Driver.Run(form,
				() => { Driver.Select(Driver.Get<ListView>(form, "listViewGroups"), 0); Driver.Click(form, "buttonDeleteGroup"); },
				() => Driver.Answer(DialogResult.OK));
			Assert.Empty(Rows(form, "listViewGroups"));
			// Deleting also removes the group from the shared static list.
			Assert.Empty(GroupInfoStruct.arrayGroups);
			Assert.False(File.Exists(UsersFile("OPS.Group")));
		}
	}
}
