/*
 * A borderless dialog for editing the SMTP mail settings and recipient addresses held in
 * UserSettingsVars. The constructor copies the stored values into the controls and takes a private
 * copy of the recipient list in mEmails. The add and remove links edit only that copy, and
 * RefreshEmails then rebuilds the sorted list box from it. OK checks the server, port and
 * username, writes the values back and saves the user settings, while Cancel discards the edits.
 * The test button builds a message from the current, unsaved field values and sends it to each
 * listed address.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PureComponents.NicePanel;
using BriveLio.CalroTia.Version1_2.Application;
using RTVSoftware.Lib.Classes;
using static BriveLio.CalroTia.Version1_2.Application.Values;

namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
	/// <summary>
	/// Summary description for FormEmailGeneralSettings.
	/// </summary>
	public class FormEmailGeneralSettings : Form
	{
		private PureComponents.NicePanel.NicePanel NicePanel;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.ListBox ListBoxEmails;
		private System.Windows.Forms.Label LabelSMTPEmail;
		private System.Windows.Forms.TextBox TextBoxSMTPServer;
		private System.Windows.Forms.GroupBox GroupBoxEmails;
		private System.Windows.Forms.LinkLabel LinkLabelAdd;
		private System.Windows.Forms.LinkLabel LinkLabelRemove;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox TextboxSMTPUsername;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox CheckBoxSMTPAutorisation;
		private System.Windows.Forms.TextBox TextBoxSMTPPassword;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TextBoxSMTPServerPort;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBoxSsl;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label4;
		private Button buttonTest;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Working copy of the recipient addresses. Edits land here, and the settings see them only
		/// when OK assigns this same list object to UserSettingsVars.EmailAddresses.
		/// </summary>
		ArrayList mEmails;

		public FormEmailGeneralSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// 
			// Fill settings
			//
			this.TextBoxSMTPServer.Text = UserSettingsVars.EmailSMTPServer;
			this.CheckBoxSMTPAutorisation.Checked = UserSettingsVars.EmailSMTPAutorisation;
			this.TextBoxSMTPServerPort.Text = UserSettingsVars.EmailSMTPServerPort.ToString();
			this.TextboxSMTPUsername.Text = UserSettingsVars.EmailSMTPUsername;
			this.TextBoxSMTPPassword.Text = UserSettingsVars.EmailSMTPPassword;
			this.checkBoxSsl.Checked = UserSettingsVars.EmailSMTPSsl;
			this.textBox1.Text = UserSettingsVars.EmailAddressFrom;
			// Copying the stored list means add and remove leave the settings untouched if the
			// dialog is cancelled.
			mEmails = new ArrayList(UserSettingsVars.EmailAddresses);
			RefreshEmails();
			// Assigning Checked above raises CheckedChanged only if the value changes from its
			// designer default. This direct call sets the username and password boxes' enabled
			// state even when no event fired.
			CheckBoxSMTPAutorisation_CheckedChanged(null, null);
		}

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmailGeneralSettings));
			PureComponents.NicePanel.ContainerImage containerImage6 = new PureComponents.NicePanel.ContainerImage();
			PureComponents.NicePanel.HeaderImage headerImage3 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.HeaderImage headerImage4 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.PanelStyle panelStyle5 = new PureComponents.NicePanel.PanelStyle();
			PureComponents.NicePanel.ContainerStyle containerStyle5 = new PureComponents.NicePanel.ContainerStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle9 = new PureComponents.NicePanel.PanelHeaderStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle10 = new PureComponents.NicePanel.PanelHeaderStyle();
			this.NicePanel = new PureComponents.NicePanel.NicePanel();
			this.buttonTest = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.TextBoxSMTPServerPort = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxSsl = new System.Windows.Forms.CheckBox();
			this.TextBoxSMTPPassword = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.CheckBoxSMTPAutorisation = new System.Windows.Forms.CheckBox();
			this.TextboxSMTPUsername = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.GroupBoxEmails = new System.Windows.Forms.GroupBox();
			this.LinkLabelRemove = new System.Windows.Forms.LinkLabel();
			this.LinkLabelAdd = new System.Windows.Forms.LinkLabel();
			this.ListBoxEmails = new System.Windows.Forms.ListBox();
			this.TextBoxSMTPServer = new System.Windows.Forms.TextBox();
			this.LabelSMTPEmail = new System.Windows.Forms.Label();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.NicePanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.GroupBoxEmails.SuspendLayout();
			this.SuspendLayout();
			// 
			// NicePanel
			// 
			resources.ApplyResources(this.NicePanel, "NicePanel");
			this.NicePanel.BackColor = System.Drawing.Color.Transparent;
			this.NicePanel.CloseButton = true;
			this.NicePanel.CollapseButton = false;
			containerImage6.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
			containerImage6.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			containerImage6.Image = null;
			containerImage6.Size = PureComponents.NicePanel.ContainerImageSize.Original;
			containerImage6.Transparency = 50;
			this.NicePanel.ContainerImage = containerImage6;
			this.NicePanel.ContextMenuButton = false;
			this.NicePanel.Controls.Add(this.buttonTest);
			this.NicePanel.Controls.Add(this.textBox1);
			this.NicePanel.Controls.Add(this.label4);
			this.NicePanel.Controls.Add(this.TextBoxSMTPServerPort);
			this.NicePanel.Controls.Add(this.label3);
			this.NicePanel.Controls.Add(this.groupBox1);
			this.NicePanel.Controls.Add(this.GroupBoxEmails);
			this.NicePanel.Controls.Add(this.TextBoxSMTPServer);
			this.NicePanel.Controls.Add(this.LabelSMTPEmail);
			this.NicePanel.Controls.Add(this.ButtonCancel);
			this.NicePanel.Controls.Add(this.ButtonOK);
			headerImage3.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			headerImage3.Image = null;
			this.NicePanel.FooterImage = headerImage3;
			this.NicePanel.FooterText = "";
			this.NicePanel.FooterVisible = false;
			this.NicePanel.ForeColor = System.Drawing.Color.Black;
			headerImage4.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			headerImage4.Image = null;
			this.NicePanel.HeaderImage = headerImage4;
			this.NicePanel.HeaderText = "E-mail settings";
			this.NicePanel.IsExpanded = true;
			this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.TitleBar;
			this.NicePanel.Name = "NicePanel";
			this.NicePanel.OriginalFooterVisible = false;
			this.NicePanel.OriginalHeight = 0;
			this.NicePanel.Resizable = false;
			containerStyle5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(142)), ((System.Byte)(179)), ((System.Byte)(231)));
			containerStyle5.BaseColor = System.Drawing.Color.Transparent;
			containerStyle5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(45)), ((System.Byte)(150)));
			containerStyle5.BorderStyle = PureComponents.NicePanel.BorderStyle.Flat;
			containerStyle5.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
			containerStyle5.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(232)), ((System.Byte)(252)));
			containerStyle5.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
			containerStyle5.FlashItemBackColor = System.Drawing.Color.Red;
			containerStyle5.FocusItemBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			containerStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			containerStyle5.ForeColor = System.Drawing.Color.Black;
			containerStyle5.Shape = PureComponents.NicePanel.Shape.Square;
			panelStyle5.ContainerStyle = containerStyle5;
			panelHeaderStyle9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(9)), ((System.Byte)(42)), ((System.Byte)(127)));
			panelHeaderStyle9.ButtonColor = System.Drawing.Color.FromArgb(((System.Byte)(172)), ((System.Byte)(191)), ((System.Byte)(227)));
			panelHeaderStyle9.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(145)), ((System.Byte)(215)));
			panelHeaderStyle9.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal3DGradient;
			panelHeaderStyle9.FlashBackColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(122)), ((System.Byte)(1)));
			panelHeaderStyle9.FlashFadeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(215)), ((System.Byte)(159)));
			panelHeaderStyle9.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			panelHeaderStyle9.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(169)), ((System.Byte)(198)), ((System.Byte)(237)));
			panelHeaderStyle9.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
			panelStyle5.FooterStyle = panelHeaderStyle9;
			panelHeaderStyle10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(145)), ((System.Byte)(215)));
			panelHeaderStyle10.ButtonColor = System.Drawing.Color.FromArgb(((System.Byte)(172)), ((System.Byte)(191)), ((System.Byte)(227)));
			panelHeaderStyle10.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(9)), ((System.Byte)(42)), ((System.Byte)(127)));
			panelHeaderStyle10.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
			panelHeaderStyle10.FlashBackColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(122)), ((System.Byte)(1)));
			panelHeaderStyle10.FlashFadeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(215)), ((System.Byte)(159)));
			panelHeaderStyle10.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			panelHeaderStyle10.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(230)), ((System.Byte)(251)));
			panelHeaderStyle10.Size = PureComponents.NicePanel.PanelHeaderSize.Standard;
			panelStyle5.HeaderStyle = panelHeaderStyle10;
			this.NicePanel.Style = panelStyle5;
			// 
			// buttonTest
			// 
			resources.ApplyResources(this.buttonTest, "buttonTest");
			this.buttonTest.BackColor = System.Drawing.Color.LightGray;
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.UseVisualStyleBackColor = false;
			this.buttonTest.Click += new System.EventHandler(this.ButtonTest_Click);
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// TextBoxSMTPServerPort
			// 
			resources.ApplyResources(this.TextBoxSMTPServerPort, "TextBoxSMTPServerPort");
			this.TextBoxSMTPServerPort.Name = "TextBoxSMTPServerPort";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkBoxSsl);
			this.groupBox1.Controls.Add(this.TextBoxSMTPPassword);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.CheckBoxSMTPAutorisation);
			this.groupBox1.Controls.Add(this.TextboxSMTPUsername);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// checkBoxSsl
			// 
			resources.ApplyResources(this.checkBoxSsl, "checkBoxSsl");
			this.checkBoxSsl.Name = "checkBoxSsl";
			this.checkBoxSsl.UseVisualStyleBackColor = true;
			// 
			// TextBoxSMTPPassword
			// 
			resources.ApplyResources(this.TextBoxSMTPPassword, "TextBoxSMTPPassword");
			this.TextBoxSMTPPassword.Name = "TextBoxSMTPPassword";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// CheckBoxSMTPAutorisation
			// 
			resources.ApplyResources(this.CheckBoxSMTPAutorisation, "CheckBoxSMTPAutorisation");
			this.CheckBoxSMTPAutorisation.Name = "CheckBoxSMTPAutorisation";
			this.CheckBoxSMTPAutorisation.UseVisualStyleBackColor = true;
			this.CheckBoxSMTPAutorisation.CheckedChanged += new System.EventHandler(this.CheckBoxSMTPAutorisation_CheckedChanged);
			// 
			// TextboxSMTPUsername
			// 
			resources.ApplyResources(this.TextboxSMTPUsername, "TextboxSMTPUsername");
			this.TextboxSMTPUsername.Name = "TextboxSMTPUsername";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// GroupBoxEmails
			// 
			resources.ApplyResources(this.GroupBoxEmails, "GroupBoxEmails");
			this.GroupBoxEmails.Controls.Add(this.LinkLabelRemove);
			this.GroupBoxEmails.Controls.Add(this.LinkLabelAdd);
			this.GroupBoxEmails.Controls.Add(this.ListBoxEmails);
			this.GroupBoxEmails.Name = "GroupBoxEmails";
			this.GroupBoxEmails.TabStop = false;
			// 
			// LinkLabelRemove
			// 
			resources.ApplyResources(this.LinkLabelRemove, "LinkLabelRemove");
			this.LinkLabelRemove.Name = "LinkLabelRemove";
			this.LinkLabelRemove.TabStop = true;
			this.LinkLabelRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelRemove_LinkClicked);
			// 
			// LinkLabelAdd
			// 
			resources.ApplyResources(this.LinkLabelAdd, "LinkLabelAdd");
			this.LinkLabelAdd.Name = "LinkLabelAdd";
			this.LinkLabelAdd.TabStop = true;
			this.LinkLabelAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelAdd_LinkClicked);
			// 
			// ListBoxEmails
			// 
			resources.ApplyResources(this.ListBoxEmails, "ListBoxEmails");
			this.ListBoxEmails.Name = "ListBoxEmails";
			this.ListBoxEmails.Sorted = true;
			this.ListBoxEmails.SelectedIndexChanged += new System.EventHandler(this.ListBoxEmails_SelectedIndexChanged);
			// 
			// TextBoxSMTPServer
			// 
			resources.ApplyResources(this.TextBoxSMTPServer, "TextBoxSMTPServer");
			this.TextBoxSMTPServer.Name = "TextBoxSMTPServer";
			// 
			// LabelSMTPEmail
			// 
			resources.ApplyResources(this.LabelSMTPEmail, "LabelSMTPEmail");
			this.LabelSMTPEmail.Name = "LabelSMTPEmail";
			// 
			// ButtonCancel
			// 
			resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
			this.ButtonCancel.BackColor = System.Drawing.Color.LightGray;
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = false;
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonOK
			// 
			resources.ApplyResources(this.ButtonOK, "ButtonOK");
			this.ButtonOK.BackColor = System.Drawing.Color.LightGray;
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = false;
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// FormEmailGeneralSettings
			// 
			this.AcceptButton = this.ButtonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.ButtonCancel;
			this.Controls.Add(this.NicePanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormEmailGeneralSettings";
			this.NicePanel.ResumeLayout(false);
			this.NicePanel.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.GroupBoxEmails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Private

		/// <summary>
		/// Clears the list box and refills it from mEmails. Because the list box is Sorted, its
		/// item order can differ from mEmails, so a list box index must never be used as an index
		/// into mEmails.
		/// </summary>
		void RefreshEmails()
		{
			this.ListBoxEmails.Items.Clear();
			foreach (string email in mEmails)
			{
				this.ListBoxEmails.Items.Add(email);
			}
			// Refilling leaves nothing selected, so this call disables the Remove link.
			ListBoxEmails_SelectedIndexChanged(null,null);
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			// An empty server with at least one recipient asks a Yes/No question. No keeps the
			// dialog open, and Yes saves the empty server. With no recipients, an empty server is
			// accepted without asking.
			if (this.TextBoxSMTPServer.Text == "" &&
				this.mEmails.Count > 0 )
			{
				if ( MessageBox.Show(this,LanguageMessages.GetString(this.Name + "_NoSMTP"), LanguageMessages.GetString("Main_Warning"),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}
			if (this.TextBoxSMTPServerPort.Text != "")
			{
				int port = 0;
				// Only a non-empty port is checked: "587" passes and "abc" stops the save. An
				// empty field leaves the stored port unchanged (see below).
				if (!int.TryParse(this.TextBoxSMTPServerPort.Text, out port))
				{
					MessageBox.Show(this,LanguageMessages.GetString(this.Name + "_IncorrectSMTPPort"), LanguageMessages.GetString("Main_Warning"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
			}

			if (CheckBoxSMTPAutorisation.Checked && this.TextboxSMTPUsername.Text == string.Empty)
			{
				MessageBox.Show(this,LanguageMessages.GetString(this.Name + "_NoSMTPUsername"), LanguageMessages.GetString("Main_Warning"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			UserSettingsVars.EmailSMTPServer = this.TextBoxSMTPServer.Text;
			if (TextBoxSMTPServerPort.Text.Length > 0)
			{
				// This parse runs on text that TryParse above already accepted, so it cannot throw
				// here.
				UserSettingsVars.EmailSMTPServerPort = int.Parse(TextBoxSMTPServerPort.Text);
			}

			UserSettingsVars.EmailAddresses = mEmails;
			// Only the sender address is trimmed; the server, username and password are stored as
			// typed.
			UserSettingsVars.EmailAddressFrom = this.textBox1.Text.Trim();
			UserSettingsVars.EmailSMTPAutorisation = CheckBoxSMTPAutorisation.Checked;
			UserSettingsVars.EmailSMTPUsername = TextboxSMTPUsername.Text;
			UserSettingsVars.EmailSMTPPassword = TextBoxSMTPPassword.Text;
			UserSettingsVars.EmailSMTPSsl = checkBoxSsl.Checked;

			// Saving happens after every value is assigned, so the saved settings hold the
			// complete set from this dialog.
			ApplicationMethods.SaveUserSettings();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ListBoxEmails_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when no address is selected, and there is nothing to remove.
			if (ListBoxEmails.SelectedIndex == -1)
			{
				LinkLabelRemove.Enabled = false;
				return;
			}
			LinkLabelRemove.Enabled = true;
		}

		private void LinkLabelAdd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// An address is appended only when the dialog returns OK with a non-empty Email.
			// Duplicates are not checked.
			FormEmail dlg = new FormEmail("");
			dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			dlg.ShowDialog(this);
			if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				if (dlg.Email != "")
				{
					mEmails.Add(dlg.Email);
				}
			}
			RefreshEmails();
		}

		private void LinkLabelRemove_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (ListBoxEmails.SelectedIndex == -1)
			{
				return;
			}
			// Removal uses the selected item's value, not its index, because the sorted list box
			// order need not match mEmails. ArrayList.Remove drops only the first equal entry, so
			// if an address appears twice, one copy stays.
			mEmails.Remove(ListBoxEmails.Items[ListBoxEmails.SelectedIndex]);
			RefreshEmails();
		}

		private void CheckBoxSMTPAutorisation_CheckedChanged(object sender, System.EventArgs e)
		{
			this.TextboxSMTPUsername.Enabled = CheckBoxSMTPAutorisation.Checked;
			this.TextBoxSMTPPassword.Enabled = CheckBoxSMTPAutorisation.Checked;
		}

		/// <summary>
		/// Sends a test mail from the fields as they are now, trimmed. Nothing is written to the
		/// settings.
		/// </summary>
		private void ButtonTest_Click(object sender, EventArgs e)
		{
			string server = TextBoxSMTPServer.Text.Trim();
			string serverport = TextBoxSMTPServerPort.Text.Trim();
			string from = textBox1.Text.Trim();
			bool autorisation = CheckBoxSMTPAutorisation.Checked;
			string username = TextboxSMTPUsername.Text.Trim();
			string password = TextBoxSMTPPassword.Text.Trim();
			bool ssl = checkBoxSsl.Checked;

			// Port zonder waarde gebruikt standaard 25
			int port = 25;
			// An empty port field keeps 25. "465" gives 465, and "x" shows an error and returns.
			if (serverport.Length > 0 && !int.TryParse(serverport, out port))
			{
				MessageBox.Show(this, LanguageMessages.GetString(this.Name + "_IncorrectSMTPPort"), LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (from.Length == 0)
			{
				MessageBox.Show(this, LanguageMessages.GetString(this.Name + "_NoFromAddress"), LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The username is checked after trimming, so a username of only spaces fails here even
			// though OK would accept it.
			if (autorisation && username.Length == 0)
			{
				MessageBox.Show(this, LanguageMessages.GetString(this.Name + "_NoSMTPUsername"), LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The list box mirrors mEmails after each RefreshEmails, so its count is the recipient
			// count.
			if (ListBoxEmails.Items.Count == 0)
			{
				MessageBox.Show(this, LanguageMessages.GetString(this.Name + "_NoEmailAddresses"), LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}


			EmailMessage email = new EmailMessage();
			email.From = from;
			email.Subject = LanguageMessages.GetString("FormEmailGeneralSettings_TestMailSubject");
			// Joins the addresses with semicolons: the first item is assigned while Email is still
			// null, then ";" plus each next item is appended, so a, b, c gives "a;b;c".
			foreach (string listItem in ListBoxEmails.Items)
			{
				if (email.Email == null)
				{
					email.Email = listItem;
				}
				else
				{
					email.Email += ";" + listItem;
				}
			}
			// The localized body text receives the current local time, formatted as the full day
			// name, day, abbreviated month, year and 24-hour time.
			email.Message = string.Format(LanguageMessages.GetString("FormEmailGeneralSettings_TestMailBody"), DateTime.Now.ToString("dddd d MMM yyyy, HH:mm:ss"));
			SMTPServer smtpServer = new SMTPServer();
			smtpServer.EnableSsl = ssl;
			smtpServer.SMTPPassword = password;
			smtpServer.SMTPPort = port;
			smtpServer.SMTPUsername = username;
			smtpServer.SMTP_Server = server;
			Email mail = new Email(smtpServer);
			// An empty result string counts as success. Any other text is shown as the error
			// message.
			string Result = mail.SendEmail(email);
			if (Result != "")
			{
				MessageBox.Show(this, Result, "Mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				MessageBox.Show(this, "OK", "Mail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);					
			}
			}
		#endregion
	}
}
