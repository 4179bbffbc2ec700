using System.IO;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace DialogConfigUser.Tests
{
	public class ConfigUserTest : ProjectTest
	{
		[Fact]
		public void OpeningListsTheSavedUsersAndLeavesOutOtherFiles()
		{
			SaveUser("KIM 1");
			SaveUser("LEE");
			File.WriteAllText(UsersFile("JUNK.user"), "not a record");
			FormConfigUser form = Start();
			string[] names = null;
			Driver.Run(form, () => names = Driver.Get<ListView>(form, "listViewUser").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray());
			Assert.Equal(new[] { "KIM 1", "LEE" }, names);
		}
	}
}
