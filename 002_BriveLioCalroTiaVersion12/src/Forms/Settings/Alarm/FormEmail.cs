/*
 * Asks for one e-mail address in a borderless dialog. The constructor seeds Email and the text box
 * with the given value. OK trims the input and accepts an empty box as "". Otherwise the address
 * must parse with MailAddress and equal its parsed Address. Cancel closes and leaves Email at the
 * constructor's value.
 */
namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
  using System;
  using System.Windows.Forms;

  using BriveLio.CalroTia.Version1_2.Application;

  /// <summary>
  /// Asks for one e-mail address. On OK, Email holds the checked address, or "" when the box was
  /// left empty.
  /// </summary>
  public class FormEmail : Form
  {
    private System.ComponentModel.Container components = null;
    private PureComponents.NicePanel.NicePanel NicePanel;
    private Label LabelEmail;
    private TextBox TextBoxEmail;
    private Button ButtonOK;
    private Button ButtonCancel;

    public string Email { get; private set; }

    public FormEmail(string email)
    {
      this.InitializeComponent();

      this.Email = email;
      this.TextBoxEmail.Text = email;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.NicePanel = new PureComponents.NicePanel.NicePanel();
      this.LabelEmail = new System.Windows.Forms.Label();
      this.TextBoxEmail = new System.Windows.Forms.TextBox();
      this.ButtonOK = new System.Windows.Forms.Button();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.NicePanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // NicePanel
      // 
      this.NicePanel.BackColor = System.Drawing.Color.Transparent;
      this.NicePanel.CloseButton = true;
      this.NicePanel.CollapseButton = false;
      this.NicePanel.ContainerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      this.NicePanel.ContainerImage.Image = null;
      this.NicePanel.ContextMenuButton = false;
      this.NicePanel.Controls.Add(this.LabelEmail);
      this.NicePanel.Controls.Add(this.TextBoxEmail);
      this.NicePanel.Controls.Add(this.ButtonOK);
      this.NicePanel.Controls.Add(this.ButtonCancel);
      this.NicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.NicePanel.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      this.NicePanel.FooterImage.Image = null;
      this.NicePanel.FooterText = "";
      this.NicePanel.FooterVisible = false;
      this.NicePanel.ForeColor = System.Drawing.Color.Black;
      this.NicePanel.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      this.NicePanel.HeaderImage.Image = null;
      this.NicePanel.HeaderText = LanguageMessages.GetString("FormEmail_Title");
      this.NicePanel.IsExpanded = true;
      this.NicePanel.Location = new System.Drawing.Point(0, 0);
      this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
      this.NicePanel.Name = "NicePanel";
      this.NicePanel.OriginalFooterVisible = false;
      this.NicePanel.OriginalHeight = 0;
      this.NicePanel.Resizable = false;
      this.NicePanel.Size = new System.Drawing.Size(380, 150);
      this.NicePanel.Style.ContainerStyle.BackColor = System.Drawing.Color.NavajoWhite;
      this.NicePanel.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
      this.NicePanel.Style.ContainerStyle.BorderColor = System.Drawing.Color.DarkRed;
      this.NicePanel.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.Etched;
      this.NicePanel.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
      this.NicePanel.Style.ContainerStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(180)))), ((int)(((byte)(97)))));
      this.NicePanel.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.LinearGradientVertical;
      this.NicePanel.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
      this.NicePanel.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Rounded;
      this.NicePanel.Style.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(0)))));
      this.NicePanel.Style.HeaderStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(172)))), ((int)(((byte)(84)))));
      this.NicePanel.Style.HeaderStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.NicePanel.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.LinearGradientHorizontal;
      this.NicePanel.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
      this.NicePanel.Style.HeaderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
      this.NicePanel.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
      // 
      // LabelEmail
      // 
      this.LabelEmail.AutoSize = true;
      this.LabelEmail.BackColor = System.Drawing.Color.Transparent;
      this.LabelEmail.Location = new System.Drawing.Point(20, 45);
      this.LabelEmail.Name = "LabelEmail";
      this.LabelEmail.TabIndex = 0;
      this.LabelEmail.Text = LanguageMessages.GetString("FormEmail_LabelEmail");
      // 
      // TextBoxEmail
      // 
      this.TextBoxEmail.Location = new System.Drawing.Point(20, 63);
      this.TextBoxEmail.Name = "TextBoxEmail";
      this.TextBoxEmail.Size = new System.Drawing.Size(340, 20);
      this.TextBoxEmail.TabIndex = 1;
      // 
      // ButtonOK
      // 
      this.ButtonOK.BackColor = System.Drawing.Color.LightGray;
      this.ButtonOK.Location = new System.Drawing.Point(175, 108);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.Size = new System.Drawing.Size(90, 26);
      this.ButtonOK.TabIndex = 2;
      this.ButtonOK.Text = "OK";
      this.ButtonOK.UseVisualStyleBackColor = false;
      this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.BackColor = System.Drawing.Color.LightGray;
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Location = new System.Drawing.Point(270, 108);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(90, 26);
      this.ButtonCancel.TabIndex = 3;
      this.ButtonCancel.Text = LanguageMessages.GetString("Main_Cancel");
      this.ButtonCancel.UseVisualStyleBackColor = false;
      this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
      // 
      // FormEmail
      // 
      this.AcceptButton = this.ButtonOK;
      this.CancelButton = this.ButtonCancel;
      this.ClientSize = new System.Drawing.Size(380, 150);
      this.Controls.Add(this.NicePanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormEmail";
      this.Text = LanguageMessages.GetString("FormEmail_Title");
      this.NicePanel.ResumeLayout(false);
      this.NicePanel.PerformLayout();
      this.ResumeLayout(false);
    }

    private void ButtonOK_Click(object sender, EventArgs e)
    {
      string Address = this.TextBoxEmail.Text.Trim();

      // Skipping empty input also keeps the MailAddress constructor from throwing on an empty
      // string.
      if (Address != "")
      {
        // MailAddress also accepts "Name <address>"; only a bare address is taken.
        bool Legal;
        // Malformed input such as "jo@" throws FormatException, which counts as illegal and keeps
        // the dialog open.
        try
        {
          Legal = new System.Net.Mail.MailAddress(Address).Address == Address;
        }
        catch (FormatException)
        {
          Legal = false;
        }

        if (!Legal)
        {
          MessageBox.Show(this, LanguageMessages.GetString("EmailGeneralSettings_IllegalEmail"),
            LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
      }

      this.Email = Address;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      // Email is not changed here, so it still holds the value passed in.
      this.Close();
    }
  }
}
