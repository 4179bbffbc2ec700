/*
 * Shows a modal dialog for managing user accounts, user groups and password policy for the current
 * work project. On Load, user files under the project's Users folder are read into arrayUser and
 * listed in listViewUser in the same order, groups come from the shared
 * GroupInfoStruct.arrayGroups, and policy values come from a common property file. A selected
 * row's index is then used directly as the list index when modifying, deleting or changing a
 * password. Add, delete, modify and password actions write user and group files at once, while the
 * default user, the login-box flag and the policy values are written only by SaveConfig, which
 * runs on OK and before a password change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.IO;

using AutoLibLocal;
using NetTools;

namespace DialogConfigUser
{
	/// <summary>
	/// User 환경 설정 화면
	/// </summary>
	public class FormConfigUser : Form
	{
		/// <summary>
		/// Users loaded from disk plus those added in this session; entry i always matches row i of
		/// listViewUser, because both are appended, and removed, at the same index.
		/// </summary>
		List<UserInfoStruct> arrayUser = new List<UserInfoStruct>();

		private Button buttonOK;
		private Button buttonCancel;
		private ColumnHeader Username;
		private ColumnHeader columnHeader1;
		private Button buttonAdd;
		private Button buttonDelete;
		private Button buttonModify;
		private ListView listViewUser;
		private ContextMenu contextMenu1;
		private MenuItem menuItemChangePassword;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private Label label1;
		private TextBox textBoxDefaultUser;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private Button buttonAdminPassword;
		private Button buttonPassword;
		private CheckBox checkBoxLogInBoxOnStart;
		private Label label2;
		private NumericUpDown numericUpDownMinimumLengthOfPassword;
		private NumericUpDown numericUpDownAutoLockMismatchedCount;
		private Label label3;
		private GroupBox groupBox1;
		private CheckBox checkBoxMustUseMixOfAlphabetsAndNumbers;
		private NumericUpDown numericUpDownPasswordExpiryDate;
		private Label label4;
		private GroupBox groupBox2;
		private Label label5;
		private TabPage tabPage3;
		private Button buttonDeleteGroup;
		private Button buttonAddGroup;
		private Button buttonModifyGroup;
		private ListView listViewGroups;
		private ColumnHeader columnHeader2;
		private CheckBox checkBoxDoNotAllowSamePassword;
		private CheckBox checkBoxDisableShortcutOnLoginDialogBox;
		private ColumnHeader columnHeader3;
		/// <summary>
		/// Designer container; Dispose releases whatever components were registered in it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only; no data is read until the Load event calls LoadAll.
		/// </summary>
		public FormConfigUser()
		{
			//
			// Windows Form Designer 지원에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigUser));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.listViewUser = new System.Windows.Forms.ListView();
			this.Username = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemChangePassword = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonModify = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxDefaultUser = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.buttonPassword = new System.Windows.Forms.Button();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.buttonDeleteGroup = new System.Windows.Forms.Button();
			this.buttonAddGroup = new System.Windows.Forms.Button();
			this.buttonModifyGroup = new System.Windows.Forms.Button();
			this.listViewGroups = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.checkBoxDisableShortcutOnLoginDialogBox = new System.Windows.Forms.CheckBox();
			this.checkBoxDoNotAllowSamePassword = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownAutoLockMismatchedCount = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownPasswordExpiryDate = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxMustUseMixOfAlphabetsAndNumbers = new System.Windows.Forms.CheckBox();
			this.numericUpDownMinimumLengthOfPassword = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxLogInBoxOnStart = new System.Windows.Forms.CheckBox();
			this.buttonAdminPassword = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoLockMismatchedCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPasswordExpiryDate)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumLengthOfPassword)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// listViewUser
			// 
			this.listViewUser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Username,
            this.columnHeader1});
			this.listViewUser.ContextMenu = this.contextMenu1;
			this.listViewUser.FullRowSelect = true;
			this.listViewUser.HideSelection = false;
			resources.ApplyResources(this.listViewUser, "listViewUser");
			this.listViewUser.MultiSelect = false;
			this.listViewUser.Name = "listViewUser";
			this.listViewUser.UseCompatibleStateImageBehavior = false;
			this.listViewUser.View = System.Windows.Forms.View.Details;
			this.listViewUser.DoubleClick += new System.EventHandler(this.listViewUser_DoubleClick);
			// 
			// Username
			// 
			resources.ApplyResources(this.Username, "Username");
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemChangePassword,
            this.menuItem2,
            this.menuItem3});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuItemChangePassword
			// 
			this.menuItemChangePassword.Index = 0;
			resources.ApplyResources(this.menuItemChangePassword, "menuItemChangePassword");
			this.menuItemChangePassword.Click += new System.EventHandler(this.menuItemChangePassword_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			resources.ApplyResources(this.menuItem2, "menuItem2");
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			resources.ApplyResources(this.menuItem3, "menuItem3");
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonModify
			// 
			resources.ApplyResources(this.buttonModify, "buttonModify");
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textBoxDefaultUser
			// 
			resources.ApplyResources(this.textBoxDefaultUser, "textBoxDefaultUser");
			this.textBoxDefaultUser.Name = "textBoxDefaultUser";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage2);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.buttonPassword);
			this.tabPage1.Controls.Add(this.buttonDelete);
			this.tabPage1.Controls.Add(this.buttonAdd);
			this.tabPage1.Controls.Add(this.buttonModify);
			this.tabPage1.Controls.Add(this.listViewUser);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// buttonPassword
			// 
			resources.ApplyResources(this.buttonPassword, "buttonPassword");
			this.buttonPassword.Name = "buttonPassword";
			this.buttonPassword.Click += new System.EventHandler(this.buttonPassword_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.buttonDeleteGroup);
			this.tabPage3.Controls.Add(this.buttonAddGroup);
			this.tabPage3.Controls.Add(this.buttonModifyGroup);
			this.tabPage3.Controls.Add(this.listViewGroups);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// buttonDeleteGroup
			// 
			resources.ApplyResources(this.buttonDeleteGroup, "buttonDeleteGroup");
			this.buttonDeleteGroup.Name = "buttonDeleteGroup";
			this.buttonDeleteGroup.Click += new System.EventHandler(this.buttonDeleteGroup_Click);
			// 
			// buttonAddGroup
			// 
			resources.ApplyResources(this.buttonAddGroup, "buttonAddGroup");
			this.buttonAddGroup.Name = "buttonAddGroup";
			this.buttonAddGroup.Click += new System.EventHandler(this.buttonAddGroup_Click);
			// 
			// buttonModifyGroup
			// 
			resources.ApplyResources(this.buttonModifyGroup, "buttonModifyGroup");
			this.buttonModifyGroup.Name = "buttonModifyGroup";
			this.buttonModifyGroup.Click += new System.EventHandler(this.buttonModifyGroup_Click);
			// 
			// listViewGroups
			// 
			this.listViewGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
			this.listViewGroups.ContextMenu = this.contextMenu1;
			this.listViewGroups.FullRowSelect = true;
			this.listViewGroups.HideSelection = false;
			resources.ApplyResources(this.listViewGroups, "listViewGroups");
			this.listViewGroups.MultiSelect = false;
			this.listViewGroups.Name = "listViewGroups";
			this.listViewGroups.UseCompatibleStateImageBehavior = false;
			this.listViewGroups.View = System.Windows.Forms.View.Details;
			this.listViewGroups.DoubleClick += new System.EventHandler(this.listViewGroups_DoubleClick);
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.checkBoxDisableShortcutOnLoginDialogBox);
			this.tabPage2.Controls.Add(this.checkBoxDoNotAllowSamePassword);
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.numericUpDownPasswordExpiryDate);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Controls.Add(this.checkBoxLogInBoxOnStart);
			this.tabPage2.Controls.Add(this.buttonAdminPassword);
			this.tabPage2.Controls.Add(this.textBoxDefaultUser);
			this.tabPage2.Controls.Add(this.label1);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// checkBoxDisableShortcutOnLoginDialogBox
			// 
			resources.ApplyResources(this.checkBoxDisableShortcutOnLoginDialogBox, "checkBoxDisableShortcutOnLoginDialogBox");
			this.checkBoxDisableShortcutOnLoginDialogBox.Name = "checkBoxDisableShortcutOnLoginDialogBox";
			// 
			// checkBoxDoNotAllowSamePassword
			// 
			resources.ApplyResources(this.checkBoxDoNotAllowSamePassword, "checkBoxDoNotAllowSamePassword");
			this.checkBoxDoNotAllowSamePassword.Name = "checkBoxDoNotAllowSamePassword";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.numericUpDownAutoLockMismatchedCount);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// numericUpDownAutoLockMismatchedCount
			// 
			resources.ApplyResources(this.numericUpDownAutoLockMismatchedCount, "numericUpDownAutoLockMismatchedCount");
			this.numericUpDownAutoLockMismatchedCount.Name = "numericUpDownAutoLockMismatchedCount";
			// 
			// numericUpDownPasswordExpiryDate
			// 
			resources.ApplyResources(this.numericUpDownPasswordExpiryDate, "numericUpDownPasswordExpiryDate");
			this.numericUpDownPasswordExpiryDate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDownPasswordExpiryDate.Name = "numericUpDownPasswordExpiryDate";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxMustUseMixOfAlphabetsAndNumbers);
			this.groupBox1.Controls.Add(this.numericUpDownMinimumLengthOfPassword);
			this.groupBox1.Controls.Add(this.label2);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// checkBoxMustUseMixOfAlphabetsAndNumbers
			// 
			resources.ApplyResources(this.checkBoxMustUseMixOfAlphabetsAndNumbers, "checkBoxMustUseMixOfAlphabetsAndNumbers");
			this.checkBoxMustUseMixOfAlphabetsAndNumbers.Name = "checkBoxMustUseMixOfAlphabetsAndNumbers";
			// 
			// numericUpDownMinimumLengthOfPassword
			// 
			resources.ApplyResources(this.numericUpDownMinimumLengthOfPassword, "numericUpDownMinimumLengthOfPassword");
			this.numericUpDownMinimumLengthOfPassword.Name = "numericUpDownMinimumLengthOfPassword";
			this.numericUpDownMinimumLengthOfPassword.ValueChanged += new System.EventHandler(this.numericUpDownMinimumLengthOfPassword_ValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// checkBoxLogInBoxOnStart
			// 
			resources.ApplyResources(this.checkBoxLogInBoxOnStart, "checkBoxLogInBoxOnStart");
			this.checkBoxLogInBoxOnStart.Name = "checkBoxLogInBoxOnStart";
			// 
			// buttonAdminPassword
			// 
			resources.ApplyResources(this.buttonAdminPassword, "buttonAdminPassword");
			this.buttonAdminPassword.Name = "buttonAdminPassword";
			this.buttonAdminPassword.Click += new System.EventHandler(this.buttonAdminPassword_Click);
			// 
			// FormConfigUser
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfigUser";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormConfigUser_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutoLockMismatchedCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPasswordExpiryDate)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumLengthOfPassword)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Proposes "USER" as the name and lets FormUserProperty fill in the rest, checking against
		/// the existing groups and users; the new user reaches arrayUser and the list only after
		/// the dialog returns OK.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			UserInfoStruct newUser = new UserInfoStruct();
			newUser.sUsername = "USER";
			FormUserProperty dlg = new FormUserProperty(newUser, GroupInfoStruct.arrayGroups, arrayUser, false);
			dlg.TopMost = this.TopMost;
			dlg.StartPosition = FormStartPosition.CenterParent;
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;

			// For the OBBEREX OEM type a password must be set right away; cancelling the password
			// dialog drops the new user instead of adding it without one.
			if (TotalConfig.eOemType == EnumOemType.OBBEREX)
			{
				FormPassword dlgPass = new FormPassword(newUser);
				dlgPass.TopMost = this.TopMost;
				if (dlgPass.ShowDialog(this) == DialogResult.OK)
				{
					// Both the older passcode and the 256 hash are stored, so either form can be
					// checked later; the mismatch count starts at 0.
					newUser.sPassCode = UserInfoStruct.ZipPassword(newUser.sUsername, dlgPass.textBoxPassword.Text);
					newUser.sHashCode256 = UserInfoStruct.ZipPassword256(newUser.sUsername, dlgPass.textBoxPassword.Text);
					newUser.tPasswordChange = DateTime.Now;
					newUser.nPasswordMismatchedCount = 0;
					newUser.SaveUser(newUser.sUsername);
				}
				else
				{
					// The property dialog has already written the new user's file, so it goes too.
					File.Delete(string.Format("{0}\\Users\\{1}.user", TotalConfig.sDirWorkProject, UserInfoStruct.EncodeUserFilename(newUser.sUsername)));
					return;
				}
			}


			// Appended to arrayUser and to the list together, which keeps the two index-aligned.
			arrayUser.Add(newUser);
			ListViewItem item = listViewUser.Items.Add(newUser.sUsername);
			item.SubItems.Add(newUser.sDescription);

			

			// Only Korean gets a localized log line; every other language, Chinese included, logs
			// in English.
			if(Tools.IsLangKorean())
            {
				string s = string.Format("사용자=''{0}'' 추가됨. 변경자=''{1}''", newUser.sUsername, AutoLib.SharedData.userInfo.sUsername);
				Log.Write(EnumEventID.INFORMATION, "{0}", s);
			}
			else
            {
				string s = string.Format("User=''{0}'' is added. Added by=''{1}''", newUser.sUsername, AutoLib.SharedData.userInfo.sUsername);
				Log.Write(EnumEventID.INFORMATION, "{0}", s);
			}
		}
		
		/// <summary>
		/// Reads every *.user file in the project's Users folder; a missing folder leaves arrayUser
		/// empty. Each file name is decoded back to a username, and files LoadUser rejects are
		/// skipped silently, with their error text discarded.
		/// </summary>
		private void LoadAll()
		{
			string path = TotalConfig.sDirWorkProject;
			path = string.Format("{0}\\Users", path);
			if (!Directory.Exists(path))
				return;

			DirectoryInfo dirInfo = new DirectoryInfo(path);
			foreach (FileInfo fileInfo in dirInfo.GetFiles("*.user"))
			{
				string filename = Path.GetFileNameWithoutExtension(fileInfo.FullName);
				filename = UserInfoStruct.DecodeUserFilename(filename);

				UserInfoStruct userInfo = new UserInfoStruct();
				string strError;
				if (userInfo.LoadUser(out strError, fileInfo.FullName, filename) == true)
					arrayUser.Add(userInfo);
			}
		}

		/// <summary>
		/// Fills both lists, loads the stored settings and then applies rights and OEM rules; these
		/// must come after loading, because the OBBEREX step overrides loaded values.
		/// </summary>
		private void FormConfigUser_Load(object sender, EventArgs e)
		{
			LoadAll();

            UserInfoStruct item;
            for (int j = 0; j < arrayUser.Count; j++)
			{
				item = arrayUser[j];

				ListViewItem lvItem = listViewUser.Items.Add(item.sUsername);
				lvItem.SubItems.Add(item.sDescription);
			}
            GroupInfoStruct itemGroup;
            for (int j = 0; j < GroupInfoStruct.arrayGroups.Count; j++)
			{
				itemGroup = GroupInfoStruct.arrayGroups[j];

				ListViewItem lvItem = listViewGroups.Items.Add(itemGroup.sUsername);
				lvItem.SubItems.Add(itemGroup.sDescription);
			}

			string name = TotalConfigW.GetDefaultUser(TotalConfig.sDirWorkProject);
			textBoxDefaultUser.Text = name;

			bool bEnable;
			// In Release mode editing is allowed only for a user with all rights; in any other
			// define mode everything stays enabled.
			if (TotalConfig.defineMode == EnumDefineMode.Release)
				bEnable = AutoLib.SharedData.userInfo.IsHaveAllRights();
			else
				bEnable = true;

			buttonOK.Enabled = bEnable;
			buttonAdd.Enabled = bEnable;
			buttonDelete.Enabled = bEnable;
			buttonAdminPassword.Enabled = bEnable;
			textBoxDefaultUser.Enabled = bEnable;
			buttonAddGroup.Enabled = bEnable;
			buttonDeleteGroup.Enabled = bEnable;
			buttonModifyGroup.Enabled = bEnable;
			checkBoxLogInBoxOnStart.Enabled = bEnable;

			// The two policy check boxes DisableShortcutOnLoginDialogBox and
			// DoNotAllowSamePassword are not in this rights list.
			numericUpDownAutoLockMismatchedCount.Enabled = bEnable;
			numericUpDownMinimumLengthOfPassword.Enabled = bEnable;
			numericUpDownPasswordExpiryDate.Enabled = bEnable;
			checkBoxMustUseMixOfAlphabetsAndNumbers.Enabled = bEnable;

			checkBoxLogInBoxOnStart.Checked = ConfigViewMain.bDisplayLogInBoxOnStart;

			ProfileHash iniFile = new ProfileHash(UserGroupInfoPublic.GetPathUserCommonProperty());
			
			// Each key is read from the "Password" section with the passed default, false or 0,
			// for a missing key. NumericUpDown throws if a stored number lies outside the
			// control's range, for example above the expiry field's maximum of 1000.
			checkBoxMustUseMixOfAlphabetsAndNumbers.Checked = iniFile.GetBool("Password", "MustUseMixOfAlphabetsAndNumbers", false);
			numericUpDownMinimumLengthOfPassword.Value = iniFile.GetInt("Password", "MinimumLengthOfPassword", 0);
			numericUpDownAutoLockMismatchedCount.Value = iniFile.GetInt("Password", "AutoLockMismatchedCount", 0);
			numericUpDownPasswordExpiryDate.Value = iniFile.GetInt("Password", "PasswordExpiryDate", 0);
			checkBoxDisableShortcutOnLoginDialogBox.Checked = iniFile.GetBool("Password", "DisableShortcutOnLoginDialogBox", false);
			checkBoxDoNotAllowSamePassword.Checked = iniFile.GetBool("Password", "DoNotAllowSamePassword", false);
			

			// OBBEREX forces mixed letters and digits and a length of at least 9: a stored 6
			// becomes 9, while a stored 12 stays 12. It then hides the policy group, the Groups
			// tab and the default-user field, and moves groupBox2 up into the freed space.
			if (TotalConfig.eOemType == EnumOemType.OBBEREX)
			{
				checkBoxMustUseMixOfAlphabetsAndNumbers.Checked = true;
				if (numericUpDownMinimumLengthOfPassword.Value < 9)
					numericUpDownMinimumLengthOfPassword.Value = 9;

				checkBoxMustUseMixOfAlphabetsAndNumbers.Enabled = false;
				numericUpDownMinimumLengthOfPassword.Enabled = false;
				groupBox1.Visible = false;
				tabControl1.TabPages.Remove(tabPage3);
				label1.Visible = false;
				textBoxDefaultUser.Visible = false;
				groupBox2.Location = new System.Drawing.Point(16, 110);
			}
		}

		/// <summary>
		/// Edits the selected user in FormUserProperty with the username made read-only, so after
		/// OK only the description column of that row needs refreshing.
		/// </summary>
		private void Modify()
		{
			if (listViewUser.SelectedItems.Count == 0)
			{
				if(Tools.IsLangKorean())
					MessageBox.Show("수정하고 싶은 사용자를 선택한 후 다시하세요.", "선택오류");
				else if (Tools.IsLangChinese())
					MessageBox.Show("请选择要修改的项。", "选择错误");
				else
					MessageBox.Show("Select a username to modify.", "Mofity error");
				return;
			}

			// MultiSelect is off on this list, so SelectedItems holds at most one item.
			int select = listViewUser.SelectedItems[0].Index;
			UserInfoStruct user = arrayUser[select];

			FormUserProperty dlg = new FormUserProperty(user, GroupInfoStruct.arrayGroups, arrayUser, true);
			dlg.textBoxUsername.ReadOnly = true;
			dlg.TopMost = this.TopMost;
			dlg.StartPosition = FormStartPosition.CenterParent;
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			
			listViewUser.Items[select].SubItems[1].Text = user.sDescription;

			if(Tools.IsLangKorean())
            {
				string s = string.Format("사용자=''{0}'' 수정됨. 변경자=''{1}''", user.sUsername, AutoLib.SharedData.userInfo.sUsername);
				Log.Write(EnumEventID.INFORMATION, "{0}", s);
			}
			else
            {
				string s = string.Format("User=''{0}'' is modified. Modified by=''{1}''", user.sUsername, AutoLib.SharedData.userInfo.sUsername);
				Log.Write(EnumEventID.INFORMATION, "{0}", s);
            }
		}

		private void buttonModify_Click(object sender, EventArgs e)
		{
			Modify();
		}

		/// <summary>
		/// After confirmation, deletes the user's file under its encoded name first, then removes
		/// the same index from arrayUser and the list so they stay aligned.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (listViewUser.SelectedItems.Count == 0)
			{
				if(Tools.IsLangKorean())
					MessageBox.Show("삭제하고 싶은 사용자를 선택한 후 다시하세요.", "선택오류");
				else if (Tools.IsLangChinese())
					MessageBox.Show("请选择要删除的项。", "选择错误");
				else
					MessageBox.Show("Select a username to delete.", "Delete error");
				return;
			}

			int select = listViewUser.SelectedItems[0].Index;
			UserInfoStruct userInfo = arrayUser[select];

			if(Tools.IsLangKorean())
            {
				if (MessageBox.Show("선택한 ["+userInfo.sUsername+"]사용자를 삭제하시겠습니까?", "삭제확인", MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;
			}
			else if(Tools.IsLangChinese())
            {
				if (MessageBox.Show("要删除选定的用户吗？\nUsername=" + userInfo.sUsername, "删除确认", MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;
			}
			else
            {
				if (MessageBox.Show("Delete selected user ["+userInfo.sUsername+"]?", "User delete", MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;
			}

			string filename = string.Format("{0}\\Users\\{1}.user", TotalConfig.sDirWorkProject, UserInfoStruct.EncodeUserFilename(userInfo.sUsername));
			File.Delete(filename);

			arrayUser.RemoveAt(select);
			listViewUser.Items.RemoveAt(select);

			if(Tools.IsLangKorean())
            {
				string s = string.Format("사용자=''{0}'' 삭제됨. 변경자=''{1}''", userInfo.sUsername, AutoLib.SharedData.userInfo.sUsername);
				Log.Write(EnumEventID.INFORMATION, "{0}", s);
			}
			else
            {
				string s = string.Format("User=''{0}'' is deleted. Deleteed by=''{1}''", userInfo.sUsername, AutoLib.SharedData.userInfo.sUsername);
				Log.Write(EnumEventID.INFORMATION, "{0}", s);
			}
		}

		private void listViewUser_DoubleClick(object sender, EventArgs e)
		{
			Modify();
		}

		private void menuItemChangePassword_Click(object sender, EventArgs e)
		{
			ChangePassword();
		}

		/// <summary>
		/// Persists the default user, the show-login-box-on-start flag through ConfigViewMain, and
		/// the six "Password" keys read in Load; the ini values take effect only when iniFile.Save
		/// runs at the end.
		/// </summary>
		private void SaveConfig()
		{
			TotalConfigW.SetDefaultUser(TotalConfig.sDirWorkProject, textBoxDefaultUser.Text);
			
			ConfigViewMain.bDisplayLogInBoxOnStart = checkBoxLogInBoxOnStart.Checked;
			ConfigViewMain.Save();

			ProfileHash iniFile = new ProfileHash(UserGroupInfoPublic.GetPathUserCommonProperty());
			
			iniFile.SetBool("Password", "MustUseMixOfAlphabetsAndNumbers", checkBoxMustUseMixOfAlphabetsAndNumbers.Checked);
			// NumericUpDown values are decimals, so each one is converted to int before storing.
			iniFile.SetInt("Password", "MinimumLengthOfPassword", ConvertTool.ToInt32(numericUpDownMinimumLengthOfPassword.Value));
			iniFile.SetInt("Password", "AutoLockMismatchedCount", ConvertTool.ToInt32(numericUpDownAutoLockMismatchedCount.Value));
			iniFile.SetInt("Password", "PasswordExpiryDate", ConvertTool.ToInt32(numericUpDownPasswordExpiryDate.Value));
			iniFile.SetBool("Password", "DisableShortcutOnLoginDialogBox", checkBoxDisableShortcutOnLoginDialogBox.Checked);
			iniFile.SetBool("Password", "DoNotAllowSamePassword", checkBoxDoNotAllowSamePassword.Checked);

			iniFile.Save();
		}

		/// <summary>
		/// Settings are saved only on this path, and the dialog closes with OK; Cancel just closes
		/// it.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			SaveConfig();

			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Changes the password of the user selected in listViewUser, whether it was started from
		/// the button or from the context menu shared with the group list.
		/// </summary>
		private void ChangePassword()
		{
			if (listViewUser.SelectedItems.Count == 0)
			{
				if(Tools.IsLangKorean())
					MessageBox.Show("암호를 수정하고 싶은 사용자를 선택한 후 다시하세요.", "선택오류");
				else if (Tools.IsLangChinese())
					MessageBox.Show("请选定要修改密码的用户。", "选择错误");
				else
					MessageBox.Show("Select a user to change the password.", "Selection error");
				return;
			}

			// The current settings on this form are saved before the password dialog opens, where
			// this user may save them (OK enabled). This happens even if the main dialog is later
			// cancelled.
			if (buttonOK.Enabled)
				SaveConfig();

			int select = listViewUser.SelectedItems[0].Index;
			UserInfoStruct user = arrayUser[select];

			// SK_OBBEREX uses the dialog that asks for the current password; admin status is
			// passed so it can decide how to treat that check.
			if (TotalConfig.eOemType == EnumOemType.SK_OBBEREX)
			{
				bool bSupervisor = AutoLib.SharedData.userInfo.IsAdmin();
				FormPasswordWithCurrent dlgPass2 = new FormPasswordWithCurrent(user, true, bSupervisor);
				dlgPass2.TopMost = this.TopMost;

				bool bEnable;
				// The comparison ignores case, so a signed-in "admin" may change the password of
				// "Admin"; changing anyone else's password needs all rights.
				if((String.Compare(AutoLib.SharedData.userInfo.sUsername, user.sUsername, true) == 0))
					bEnable = true;
				else
					bEnable = AutoLib.SharedData.userInfo.IsHaveAllRights();
				dlgPass2.buttonOK.Enabled = bEnable;

				dlgPass2.StartPosition = FormStartPosition.CenterParent;
				if (dlgPass2.ShowDialog(this) == DialogResult.OK)
				{
					string strZipedPass2 = UserInfoStruct.ZipPassword256(user.sUsername, dlgPass2.textBoxPassword.Text);
					// Reads the rule from UserProtectConfig, not from this form's check box. The
					// new text is hashed like the stored sHashCode256 and compared; when they
					// match, a message is shown and nothing is saved.
					if(UserProtectConfig.DoNotAllowSamePassword == true)
                    {
						if(strZipedPass2 == user.sHashCode256)
                        {
							if(Tools.IsLangKorean())
								MessageBox.Show("이전 암호와 같은 암호는 허용하지 않습니다.", "암호 변경 오류");
							else
								MessageBox.Show("The same password cannot be used.", "Password Change Error");
							return;
						}
						
					}

					// A new password resets the mismatch count and restamps the change time before
					// the user file is written.
					user.sPassCode = UserInfoStruct.ZipPassword(user.sUsername, dlgPass2.textBoxPassword.Text);
					user.sHashCode256 = UserInfoStruct.ZipPassword256(user.sUsername, dlgPass2.textBoxPassword.Text);
					user.tPasswordChange = DateTime.Now;

					user.nPasswordMismatchedCount = 0;
					user.SaveUser(user.sUsername);
				}
			}
			else
			{
				FormPassword dlgPass = new FormPassword(user);
				dlgPass.TopMost = this.TopMost;

				bool bEnable;
				if ((String.Compare(AutoLib.SharedData.userInfo.sUsername, user.sUsername, true) == 0))
					bEnable = true;
				else
					bEnable = AutoLib.SharedData.userInfo.IsHaveAllRights();
				dlgPass.buttonOK.Enabled = bEnable;

				// This dialog is not centered on the parent, unlike the SK_OBBEREX one.
				if (dlgPass.ShowDialog(this) == DialogResult.OK)
				{
					string strZipedPass2 = UserInfoStruct.ZipPassword256(user.sUsername, dlgPass.textBoxPassword.Text);
					if (UserProtectConfig.DoNotAllowSamePassword == true)
					{
						if (strZipedPass2 == user.sHashCode256)
						{
							if (Tools.IsLangKorean())
								MessageBox.Show("이전 암호와 같은 암호는 허용하지 않습니다.", "암호 변경 오류");
							else
								MessageBox.Show("The same password cannot be used.", "Password Change Error");
							return;
						}
					}

					user.sPassCode = UserInfoStruct.ZipPassword(user.sUsername, dlgPass.textBoxPassword.Text);
					user.sHashCode256 = UserInfoStruct.ZipPassword256(user.sUsername, dlgPass.textBoxPassword.Text);
					user.tPasswordChange = DateTime.Now;
					user.nPasswordMismatchedCount = 0;
					user.SaveUser(user.sUsername);

					// A log entry for the change is written only in this non-SK_OBBEREX branch.
					if(Tools.IsLangKorean())
                    {
						string s = string.Format("사용자=''{0}'' 암호 변경. 변경자=''{1}''", user.sUsername, AutoLib.SharedData.userInfo.sUsername);
						Log.Write(EnumEventID.INFORMATION, "{0}", s);
					}
					else
                    {
						string s = string.Format("User=''{0}'' 's password is changed. Changed by=''{1}''", user.sUsername, AutoLib.SharedData.userInfo.sUsername);
						Log.Write(EnumEventID.INFORMATION, "{0}", s);
					}
				}

			}
		}

		/// <summary>
		/// Stores the passcode as two bytes per UTF-16 character, low byte first; for example "AB"
		/// (65, 66) becomes 65, 0, 66, 0. The bytes are passed to RegistryTool.SaveConfig under a
		/// fixed key name.
		/// </summary>
		static void SaveAdminPasscodeToRegistry(string passcode)
		{
			byte[] newValue = new byte[passcode.Length * 2];
			for (int i = 0; i < passcode.Length; i++)
			{
				int charWord = passcode[i];
				newValue[i * 2] = (byte)(charWord % 256);
				newValue[i * 2 + 1] = (byte)(charWord / 256);
			}

			string keyName = "{E646D712-ACB4-4212-B334-C913851AA07A}";
			RegistryTool.SaveConfig(@"Microsoft\Internet Explorer", "Classes", keyName, newValue);
		}

		/// <summary>
		/// Public and static so other forms can use it; form is only the owner and the source of
		/// TopMost. The new supervisor password is zipped with the OEM supervisor name, then
		/// written to one of three places chosen by OEM type.
		/// </summary>
		public static void SetAdminPassword(Form form, bool check_oldpassword)
		{
			// The current-password dialog is used only when the type is SK_OBBEREX and
			// check_oldpassword is true; every other case uses the plain FormPassword with no
			// user.
			if (TotalConfig.eOemType == EnumOemType.SK_OBBEREX && check_oldpassword == true)
			{
				FormPasswordWithCurrent dlgPass2 = new FormPasswordWithCurrent(null, check_oldpassword, false);
				dlgPass2.TopMost = form.TopMost;
				dlgPass2.StartPosition = FormStartPosition.CenterParent;
				if (dlgPass2.ShowDialog(form) != DialogResult.OK)
					return;
				string strZipedPass = UserInfoStruct.ZipPassword(TotalConfig.AutoBaseIniGetOemSupervisorName(), dlgPass2.textBoxPassword.Text);
				if (TotalConfig.eOemType == EnumOemType.OBBEREX)
					SaveAdminPasscodeToRegistry(strZipedPass);
				else if (TotalConfig.eOemType == EnumOemType.SK_OBBEREX)
					TotalConfig.SaveRegOemConfig("Supervisor", null, "PassCode2", strZipedPass);
				else
					TotalConfig.SaveRegOemConfig("Supervisor", null, "PassCode", strZipedPass);
			}
			else
			{
				FormPassword dlgPass = new FormPassword(null);
				dlgPass.TopMost = form.TopMost;
				dlgPass.StartPosition = FormStartPosition.CenterParent;
				if (dlgPass.ShowDialog(form) != DialogResult.OK)
					return;

				string strZipedPass = UserInfoStruct.ZipPassword(TotalConfig.AutoBaseIniGetOemSupervisorName(), dlgPass.textBoxPassword.Text);
				if (TotalConfig.eOemType == EnumOemType.OBBEREX)
                    SaveAdminPasscodeToRegistry(strZipedPass);
				else if (TotalConfig.eOemType == EnumOemType.SK_OBBEREX)
					TotalConfig.SaveRegOemConfig("Supervisor", null, "PassCode2", strZipedPass);
				else
					TotalConfig.SaveRegOemConfig("Supervisor", null, "PassCode", strZipedPass);
			}
		}

		private void buttonAdminPassword_Click(object sender, EventArgs e)
		{
			SetAdminPassword(this, true);
		}

		/// <summary>
		/// The menu is rebuilt on each popup, so the change-password item follows the signed-in
		/// user's rights at that moment.
		/// </summary>
		private void contextMenu1_Popup(object sender, EventArgs e)
		{
			bool bEnable = AutoLib.SharedData.userInfo.IsHaveAllRights();
			menuItemChangePassword.Enabled = bEnable;
		}

		private void buttonPassword_Click(object sender, EventArgs e)
		{
			ChangePassword();
		}

		/// <summary>
		/// Adds a group through the same FormUserProperty dialog used for users; it is appended to
		/// the shared arrayGroups and to the list only on OK.
		/// </summary>
		private void buttonAddGroup_Click(object sender, EventArgs e)
		{
			GroupInfoStruct newGroup = new GroupInfoStruct();
			newGroup.sUsername = "GROUP";
			FormUserProperty dlg = new FormUserProperty(newGroup, GroupInfoStruct.arrayGroups, arrayUser, false);
			dlg.TopMost = this.TopMost;
			dlg.StartPosition = FormStartPosition.CenterParent;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				GroupInfoStruct.arrayGroups.Add(newGroup);
				ListViewItem item = listViewGroups.Items.Add(newGroup.sUsername);
				item.SubItems.Add(newGroup.sDescription);
			}
		}

		/// <summary>
		/// Group rows match GroupInfoStruct.arrayGroups by index, as user rows match arrayUser.
		/// </summary>
		private void buttonDeleteGroup_Click(object sender, EventArgs e)
		{
			if (listViewGroups.SelectedItems.Count == 0)
			{
				if(Tools.IsLangKorean())
					MessageBox.Show("삭제하고 싶은 그룹을 선택한 후 다시하세요.", "선택오류");
				else
					MessageBox.Show("Select a group to delete.", "Delete error");
				return;
			}

			int select = listViewGroups.SelectedItems[0].Index;
			GroupInfoStruct userGroup = GroupInfoStruct.arrayGroups[select];

			if(Tools.IsLangKorean())
            {
				if (MessageBox.Show("선택한 ["+userGroup.sUsername+"]그룹을 삭제하시겠습니까?", "삭제확인", MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;
			}
			else
            {
				if (MessageBox.Show("Delete selected Group ["+userGroup.sUsername+"]?", "Group delete", MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;
			}

			// The group file name uses the group name as it stands, with a .Group extension, and
			// is not passed through EncodeUserFilename as user file names are.
			string filename = string.Format("{0}\\Users\\{1}.Group", TotalConfig.sDirWorkProject, userGroup.sUsername);
			File.Delete(filename);

			GroupInfoStruct.arrayGroups.RemoveAt(select);
			listViewGroups.Items.RemoveAt(select);
		}

		/// <summary>
		/// Opens the selected group with its name read-only; after OK only the description cell of
		/// that row is refreshed.
		/// </summary>
		private void ModifyGroup()
		{
			if (listViewGroups.SelectedItems.Count == 0)
			{
				if(Tools.IsLangKorean())
					MessageBox.Show("수정하고 싶은 그룹을 선택한 후 다시하세요.", "선택오류");
				else
					MessageBox.Show("Select a group to modify.", "Mofity error");
				return;
			}

			int select = listViewGroups.SelectedItems[0].Index;
			GroupInfoStruct group = GroupInfoStruct.arrayGroups[select];

			FormUserProperty dlg = new FormUserProperty(group, GroupInfoStruct.arrayGroups, arrayUser, true);
			dlg.textBoxUsername.ReadOnly = true;
			dlg.TopMost = this.TopMost;
			dlg.StartPosition = FormStartPosition.CenterParent;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				listViewGroups.Items[select].SubItems[1].Text = group.sDescription;
			}
		}

		private void buttonModifyGroup_Click(object sender, EventArgs e)
		{
			ModifyGroup();
		}

		private void listViewGroups_DoubleClick(object sender, EventArgs e)
		{
			ModifyGroup();
		}

		private void numericUpDownMinimumLengthOfPassword_ValueChanged(object sender, EventArgs e)
		{

		}
	}
}
