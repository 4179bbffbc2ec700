/*
 * Lets the user pick one name from a list. The constructor fills the list from the given records,
 * and OK won't close the dialog until a row is chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AutoLibLocal;

namespace DialogConfigUser
{
	/// <summary>
	/// Lists the users' names; OK needs one selected and leaves it in sSelectedUser.
	/// </summary>
	public class FormSelectUser : Form
	{
		public string sSelectedUser = null;
		private ListBox listBoxUsers;
		private Button buttonOK;
		private Button buttonCancel;

		public FormSelectUser(List<UserInfoStruct> users)
		{
			InitializeComponent();
			foreach (UserInfoStruct user in users)
				listBoxUsers.Items.Add(user.sUsername);
		}

		private void InitializeComponent()
		{
			this.listBoxUsers = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxUsers
			// 
			this.listBoxUsers.Location = new System.Drawing.Point(12, 12);
			this.listBoxUsers.Name = "listBoxUsers";
			this.listBoxUsers.Size = new System.Drawing.Size(226, 199);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(82, 220);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(163, 220);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			// 
			// FormSelectUser
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(250, 255);
			this.Controls.Add(this.listBoxUsers);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectUser";
			this.ShowInTaskbar = false;
			this.Text = "Select user";
			this.ResumeLayout(false);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (listBoxUsers.SelectedIndex == -1)
			{
				MessageBox.Show("Select a user.", "Selection Error");
				return;
			}

			// The name is stored before closing, so the caller can read it after ShowDialog
			// returns OK.
			sSelectedUser = (string)listBoxUsers.SelectedItem;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
