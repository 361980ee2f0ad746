/*
 * Edits an SMS API token and a list of telephone numbers. The constructor copies the stored
 * numbers into mTelNumbers, and every add or remove goes through RefreshTelNumbers, which rebuilds
 * the list box from that copy. OK trims the token, assigns the list to UserSettingsVars and saves,
 * while Cancel discards both edits.
 */
namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
  using System;
  using System.Collections;
  using System.Windows.Forms;

  using BriveLio.CalroTia.Version1_2.Application;
  using static BriveLio.CalroTia.Version1_2.Application.Values;

  /// <summary>
  /// The MessageBird API token and the telephone numbers the SMS goes to. The numbers are edited
  /// in a copy, so only OK changes the settings.
  /// </summary>
  public class FormSMSGeneralSettings : Form
  {
    private System.ComponentModel.Container components = null;
    private PureComponents.NicePanel.NicePanel NicePanel;
    private Label LabelToken;
    private TextBox TextBoxToken;
    private GroupBox GroupBoxTelNumbers;
    private TextBox TextBoxTelNumber;
    private LinkLabel LinkLabelAdd;
    private ListBox ListBoxTelNumbers;
    private LinkLabel LinkLabelRemove;
    private Label LabelTelNumbers;
    private Button ButtonOK;
    private Button ButtonCancel;

    /// <summary>
    /// Working copy of the numbers. The list box is filled from it in the same order, so a row
    /// index equals its index here, which removal relies on.
    /// </summary>
    private readonly ArrayList mTelNumbers;

    public FormSMSGeneralSettings()
    {
      this.InitializeComponent();

      this.TextBoxToken.Text = UserSettingsVars.MessageBirdApiToken;
      // The ArrayList constructor copies the items into a new list, so edits here leave the stored
      // list alone until OK. A null stored collection makes this constructor throw an
      // ArgumentNullException.
      this.mTelNumbers = new ArrayList(UserSettingsVars.SMSTelephoneNumbers);
      this.RefreshTelNumbers();
    }

    /// <summary>
    /// Remove is disabled until a row is selected again. With 3 numbers the last branch formats the
    /// localized text with 3, while 0 and 1 use fixed texts.
    /// </summary>
    private void RefreshTelNumbers()
    {
      this.ListBoxTelNumbers.Items.Clear();
      foreach (string Number in this.mTelNumbers)
      {
        this.ListBoxTelNumbers.Items.Add(Number);
      }
      this.LinkLabelRemove.Enabled = false;

      if (this.mTelNumbers.Count == 0)
      {
        this.LabelTelNumbers.Text = LanguageMessages.GetString("FormSMSGeneralSettings_NoTelNumbers");
      }
      else if (this.mTelNumbers.Count == 1)
      {
        this.LabelTelNumbers.Text = LanguageMessages.GetString("FormSMSGeneralSettings_OneTelNumber");
      }
      else
      {
        this.LabelTelNumbers.Text = string.Format(LanguageMessages.GetString("FormSMSGeneralSetttings_MoreTelNumber"), this.mTelNumbers.Count);
      }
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
      this.LabelToken = new System.Windows.Forms.Label();
      this.TextBoxToken = new System.Windows.Forms.TextBox();
      this.GroupBoxTelNumbers = new System.Windows.Forms.GroupBox();
      this.TextBoxTelNumber = new System.Windows.Forms.TextBox();
      this.LinkLabelAdd = new System.Windows.Forms.LinkLabel();
      this.ListBoxTelNumbers = new System.Windows.Forms.ListBox();
      this.LinkLabelRemove = new System.Windows.Forms.LinkLabel();
      this.LabelTelNumbers = new System.Windows.Forms.Label();
      this.ButtonOK = new System.Windows.Forms.Button();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.NicePanel.SuspendLayout();
      this.GroupBoxTelNumbers.SuspendLayout();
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
      this.NicePanel.Controls.Add(this.LabelToken);
      this.NicePanel.Controls.Add(this.TextBoxToken);
      this.NicePanel.Controls.Add(this.GroupBoxTelNumbers);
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
      this.NicePanel.HeaderText = LanguageMessages.GetString("FormSMSGeneralSettings_NicePanel");
      this.NicePanel.IsExpanded = true;
      this.NicePanel.Location = new System.Drawing.Point(0, 0);
      this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
      this.NicePanel.Name = "NicePanel";
      this.NicePanel.OriginalFooterVisible = false;
      this.NicePanel.OriginalHeight = 0;
      this.NicePanel.Resizable = false;
      this.NicePanel.Size = new System.Drawing.Size(420, 330);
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
      // LabelToken
      // 
      this.LabelToken.AutoSize = true;
      this.LabelToken.BackColor = System.Drawing.Color.Transparent;
      this.LabelToken.Location = new System.Drawing.Point(20, 42);
      this.LabelToken.Name = "LabelToken";
      this.LabelToken.TabIndex = 0;
      this.LabelToken.Text = LanguageMessages.GetString("FormSMSGeneralSettings_LabelToken");
      // 
      // TextBoxToken
      // 
      this.TextBoxToken.Location = new System.Drawing.Point(20, 60);
      this.TextBoxToken.Name = "TextBoxToken";
      this.TextBoxToken.Size = new System.Drawing.Size(380, 20);
      this.TextBoxToken.TabIndex = 1;
      // 
      // GroupBoxTelNumbers
      // 
      this.GroupBoxTelNumbers.BackColor = System.Drawing.Color.Transparent;
      this.GroupBoxTelNumbers.Controls.Add(this.TextBoxTelNumber);
      this.GroupBoxTelNumbers.Controls.Add(this.LinkLabelAdd);
      this.GroupBoxTelNumbers.Controls.Add(this.ListBoxTelNumbers);
      this.GroupBoxTelNumbers.Controls.Add(this.LinkLabelRemove);
      this.GroupBoxTelNumbers.Controls.Add(this.LabelTelNumbers);
      this.GroupBoxTelNumbers.Location = new System.Drawing.Point(20, 92);
      this.GroupBoxTelNumbers.Name = "GroupBoxTelNumbers";
      this.GroupBoxTelNumbers.Size = new System.Drawing.Size(380, 186);
      this.GroupBoxTelNumbers.TabIndex = 2;
      this.GroupBoxTelNumbers.TabStop = false;
      this.GroupBoxTelNumbers.Text = LanguageMessages.GetString("FormSMSGeneralSettings_GroupBoxTelNumbers");
      // 
      // TextBoxTelNumber
      // 
      this.TextBoxTelNumber.Location = new System.Drawing.Point(10, 22);
      this.TextBoxTelNumber.Name = "TextBoxTelNumber";
      this.TextBoxTelNumber.Size = new System.Drawing.Size(260, 20);
      this.TextBoxTelNumber.TabIndex = 0;
      // 
      // LinkLabelAdd
      // 
      this.LinkLabelAdd.AutoSize = true;
      this.LinkLabelAdd.Location = new System.Drawing.Point(280, 25);
      this.LinkLabelAdd.Name = "LinkLabelAdd";
      this.LinkLabelAdd.TabIndex = 1;
      this.LinkLabelAdd.TabStop = true;
      this.LinkLabelAdd.Text = LanguageMessages.GetString("FormSMSGeneralSettings_LinkLabelAdd");
      this.LinkLabelAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelAdd_LinkClicked);
      // 
      // ListBoxTelNumbers
      // 
      this.ListBoxTelNumbers.Location = new System.Drawing.Point(10, 50);
      this.ListBoxTelNumbers.Name = "ListBoxTelNumbers";
      this.ListBoxTelNumbers.Size = new System.Drawing.Size(260, 95);
      this.ListBoxTelNumbers.TabIndex = 2;
      this.ListBoxTelNumbers.SelectedIndexChanged += new System.EventHandler(this.ListBoxTelNumbers_SelectedIndexChanged);
      // 
      // LinkLabelRemove
      // 
      this.LinkLabelRemove.AutoSize = true;
      this.LinkLabelRemove.Location = new System.Drawing.Point(280, 52);
      this.LinkLabelRemove.Name = "LinkLabelRemove";
      this.LinkLabelRemove.TabIndex = 3;
      this.LinkLabelRemove.TabStop = true;
      this.LinkLabelRemove.Text = LanguageMessages.GetString("FormSMSGeneralSettings_LinkLabelRemove");
      this.LinkLabelRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelRemove_LinkClicked);
      // 
      // LabelTelNumbers
      // 
      this.LabelTelNumbers.Location = new System.Drawing.Point(10, 152);
      this.LabelTelNumbers.Name = "LabelTelNumbers";
      this.LabelTelNumbers.Size = new System.Drawing.Size(360, 28);
      this.LabelTelNumbers.TabIndex = 4;
      // 
      // ButtonOK
      // 
      this.ButtonOK.BackColor = System.Drawing.Color.LightGray;
      this.ButtonOK.Location = new System.Drawing.Point(215, 290);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.Size = new System.Drawing.Size(90, 26);
      this.ButtonOK.TabIndex = 3;
      this.ButtonOK.Text = "OK";
      this.ButtonOK.UseVisualStyleBackColor = false;
      this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.BackColor = System.Drawing.Color.LightGray;
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Location = new System.Drawing.Point(310, 290);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(90, 26);
      this.ButtonCancel.TabIndex = 4;
      this.ButtonCancel.Text = LanguageMessages.GetString("Main_Cancel");
      this.ButtonCancel.UseVisualStyleBackColor = false;
      this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
      // 
      // FormSMSGeneralSettings
      // 
      this.CancelButton = this.ButtonCancel;
      this.ClientSize = new System.Drawing.Size(420, 330);
      this.Controls.Add(this.NicePanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSMSGeneralSettings";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = LanguageMessages.GetString("FormSMSGeneralSettings_Title");
      this.GroupBoxTelNumbers.ResumeLayout(false);
      this.GroupBoxTelNumbers.PerformLayout();
      this.NicePanel.ResumeLayout(false);
      this.NicePanel.PerformLayout();
      this.ResumeLayout(false);
    }

    private void ListBoxTelNumbers_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.LinkLabelRemove.Enabled = this.ListBoxTelNumbers.SelectedIndex != -1;
    }

    private void LinkLabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Empty input adds nothing.
      string Number = this.TextBoxTelNumber.Text.Trim();
      if (Number != "")
      {
        // No duplicate check is made, so the same number can be listed twice. Whitespace-only
        // input is trimmed to empty, adds nothing and stays in the box.
        this.mTelNumbers.Add(Number);
        this.TextBoxTelNumber.Text = "";
      }
      this.RefreshTelNumbers();
    }

    private void LinkLabelRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (this.ListBoxTelNumbers.SelectedIndex == -1)
      {
        return;
      }
      // Selecting the second row removes mTelNumbers[1], because RefreshTelNumbers keeps the two
      // orders identical.
      this.mTelNumbers.RemoveAt(this.ListBoxTelNumbers.SelectedIndex);
      this.RefreshTelNumbers();
    }

    private void ButtonOK_Click(object sender, EventArgs e)
    {
      // The numbers were already trimmed when added, so only the token needs trimming here.
      UserSettingsVars.MessageBirdApiToken = this.TextBoxToken.Text.Trim();
      UserSettingsVars.SMSTelephoneNumbers = this.mTelNumbers;

      ApplicationMethods.SaveUserSettings();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
