using System;
using System.Drawing;
using System.Windows.Forms;

using AutoLibLocal;

namespace DialogConfigUser
{
	/// <summary>
	/// FormPassword with the current password asked first, when check_oldpassword is set. A user's
	/// is checked against sHashCode256, the supervisor's (user null) against the stored PassCode2;
	/// where nothing is stored yet, or bSupervisor is set, it is not checked.
	/// </summary>
	public class FormPasswordWithCurrent : FormPassword
	{
		private bool bCheckOldPassword;
		private Label labelCurrent;
		private TextBox textBoxCurrent;

		public FormPasswordWithCurrent(UserInfoStruct user, bool check_oldpassword, bool bSupervisor) : base(user)
		{
			InitializeComponent();
			textBoxCurrent.Enabled = check_oldpassword;
			bCheckOldPassword = check_oldpassword && !bSupervisor;
		}

		private void InitializeComponent()
		{
			this.labelCurrent = new System.Windows.Forms.Label();
			this.textBoxCurrent = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// The rows of FormPassword move down to make room for the current password.
			foreach (Control control in this.Controls)
				control.Top += 29;
			// 
			// labelCurrent
			// 
			this.labelCurrent.AutoSize = true;
			this.labelCurrent.Location = new System.Drawing.Point(12, 15);
			this.labelCurrent.Size = new System.Drawing.Size(110, 13);
			this.labelCurrent.Text = "Current password";
			// 
			// textBoxCurrent
			// 
			this.textBoxCurrent.Location = new System.Drawing.Point(128, 12);
			this.textBoxCurrent.Name = "textBoxCurrent";
			this.textBoxCurrent.PasswordChar = '*';
			this.textBoxCurrent.Size = new System.Drawing.Size(150, 20);
			// 
			// FormPasswordWithCurrent
			// 
			this.ClientSize = new System.Drawing.Size(290, 139);
			this.Controls.Add(this.labelCurrent);
			this.Controls.Add(this.textBoxCurrent);
			this.Name = "FormPasswordWithCurrent";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override bool CheckPassword()
		{
			if (bCheckOldPassword)
			{
				string sStored, sCurrent;
				if (infoUser != null)
				{
					sStored = infoUser.sHashCode256;
					sCurrent = UserInfoStruct.ZipPassword256(infoUser.sUsername, textBoxCurrent.Text);
				}
				else
				{
					sStored = TotalConfig.LoadRegOemConfig("Supervisor", null, "PassCode2");
					sCurrent = UserInfoStruct.ZipPassword(TotalConfig.AutoBaseIniGetOemSupervisorName(), textBoxCurrent.Text);
				}
				if (!string.IsNullOrEmpty(sStored) && sStored != sCurrent)
				{
					MessageBox.Show("The current password is wrong.", "Password error");
					return false;
				}
			}
			return base.CheckPassword();
		}
	}
}
