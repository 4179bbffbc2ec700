/*
 * Collects a new password twice and checks it before the dialog closes with OK. The OK click runs
 * the virtual CheckPassword, which a derived dialog may extend. Cancel closes through the form's
 * CancelButton without any check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AutoLibLocal;

namespace DialogConfigUser
{
	/// <summary>
	/// Asks a new password twice. For a user whose bUsePasswordCharactorSecurity is set, the
	/// password must also meet the minimum length and the letters-and-digits rule of the rules
	/// file. The user is null for the supervisor.
	/// </summary>
	public class FormPassword : Form
	{
		protected UserInfoStruct infoUser;
		private Label labelPassword;
		public TextBox textBoxPassword;
		private Label labelConfirm;
		private TextBox textBoxConfirm;
		public Button buttonOK;
		private Button buttonCancel;

		public FormPassword(UserInfoStruct user)
		{
			InitializeComponent();
			infoUser = user;
		}

		private void InitializeComponent()
		{
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelConfirm = new System.Windows.Forms.Label();
			this.textBoxConfirm = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(12, 15);
			this.labelPassword.Size = new System.Drawing.Size(110, 13);
			this.labelPassword.Text = "New password";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(128, 12);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(150, 20);
			// 
			// labelConfirm
			// 
			this.labelConfirm.AutoSize = true;
			this.labelConfirm.Location = new System.Drawing.Point(12, 44);
			this.labelConfirm.Size = new System.Drawing.Size(110, 13);
			this.labelConfirm.Text = "Confirm password";
			// 
			// textBoxConfirm
			// 
			this.textBoxConfirm.Location = new System.Drawing.Point(128, 41);
			this.textBoxConfirm.Name = "textBoxConfirm";
			this.textBoxConfirm.PasswordChar = '*';
			this.textBoxConfirm.Size = new System.Drawing.Size(150, 20);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(122, 75);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(203, 75);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			// 
			// FormPassword
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(290, 110);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelConfirm);
			this.Controls.Add(this.textBoxConfirm);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPassword";
			this.ShowInTaskbar = false;
			this.Text = "Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// True when the password may be taken; else a message has been shown.
		/// </summary>
		protected virtual bool CheckPassword()
		{
			string password = textBoxPassword.Text;
			// The match is exact and is tested first, so a mismatch is reported before any rule.
			if (password != textBoxConfirm.Text)
			{
				MessageBox.Show("The password and its confirmation differ.", "Password error");
				return false;
			}

			if (infoUser != null && infoUser.bUsePasswordCharactorSecurity)
			{
				int nMinimumLength = UserProtectConfig.MinimumLengthOfPassword;
				// With a minimum of 8, "abc12" has length 5 and is refused.
				if (password.Length < nMinimumLength)
				{
					MessageBox.Show(string.Format("The password must have at least {0} characters.", nMinimumLength), "Password error");
					return false;
				}

				bool bLetter = false, bDigit = false;
				foreach (char c in password)
				{
					// The letter test accepts any Unicode letter, not only A to Z.
					bLetter |= char.IsLetter(c);
					bDigit |= char.IsDigit(c);
				}
				if (UserProtectConfig.MustUseMixOfAlphabetsAndNumbers && !(bLetter && bDigit))
				{
					MessageBox.Show("The password must mix letters and digits.", "Password error");
					return false;
				}
			}
			return true;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (!CheckPassword())
				return;

			// DialogResult is set before Close, so the caller of ShowDialog sees OK.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
