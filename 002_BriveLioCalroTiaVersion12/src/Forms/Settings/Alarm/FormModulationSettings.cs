/*
 * Loads the actions for when the sound returns from UserSettingsVars into check boxes and text
 * boxes. Each option's link label or run fields stay enabled only while its box is ticked. On OK
 * it copies every control back, saves the settings and closes with DialogResult.OK. The links open
 * the SMS, email and API dialogs modally over this form. The SMS dialog saves on its own OK, so
 * Cancel here does not roll that back.
 */
namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
  using System;
  using System.IO;
  using System.Windows.Forms;

  using BriveLio.CalroTia.Version1_2.Application;
  using static BriveLio.CalroTia.Version1_2.Application.Values;

  /// <summary>
  /// Dialog for choosing the actions taken when the sound returns after an alarm; the mirror of
  /// FormAlarmSettings. Only OK writes the choices back to UserSettingsVars and saves them.
  /// </summary>
  public class FormModulationSettings : Form
  {
    private System.ComponentModel.Container components = null;
    private PureComponents.NicePanel.NicePanel NicePanelModulation;
    private Label LabelInfo;
    private CheckBox CheckBoxSMS;
    private LinkLabel LinkLabelSMSSettings;
    private CheckBox CheckBoxEmail;
    private LinkLabel LinkLabelEmailSettings;
    private CheckBox checkBoxApiCalls;
    private LinkLabel linkLabelApiCall;
    private CheckBox CheckBoxBeep;
    private CheckBox CheckBoxCloseWindow;
    private CheckBox CheckBoxRun;
    private LinkLabel LinkLabelSelectRun;
    private TextBox TextBoxRun;
    private Label LabelRunParameters;
    private TextBox TextBoxRunParameters;
    private Button ButtonOK;
    private Button ButtonCancel;

    public FormModulationSettings()
    {
      this.InitializeComponent();

      // Each assignment raises the CheckedChanged handler if the value changes; the calls after
      // them set the dependent controls for values that match the designer default.
      this.CheckBoxSMS.Checked = UserSettingsVars.SMSByModulation;
      this.CheckBoxEmail.Checked = UserSettingsVars.EmailSendWhenModulationBack;
      this.checkBoxApiCalls.Checked = UserSettingsVars.ApiCallByModulation;
      this.CheckBoxBeep.Checked = UserSettingsVars.BeepByModulation;
      this.CheckBoxCloseWindow.Checked = UserSettingsVars.CloseWindowByModulation;
      this.CheckBoxRun.Checked = UserSettingsVars.RunByModulation;
      this.TextBoxRun.Text = UserSettingsVars.RunProgramByModulation;
      this.TextBoxRunParameters.Text = UserSettingsVars.RunProgramByModulationArgs;
      this.CheckBoxSMS_CheckedChanged(null, null);
      this.CheckBoxEmail_CheckedChanged(null, null);
      this.checkBoxApiCalls_CheckedChanged(null, null);
      this.CheckBoxRun_CheckedChanged(null, null);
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
      this.NicePanelModulation = new PureComponents.NicePanel.NicePanel();
      this.LabelInfo = new System.Windows.Forms.Label();
      this.CheckBoxSMS = new System.Windows.Forms.CheckBox();
      this.LinkLabelSMSSettings = new System.Windows.Forms.LinkLabel();
      this.CheckBoxEmail = new System.Windows.Forms.CheckBox();
      this.LinkLabelEmailSettings = new System.Windows.Forms.LinkLabel();
      this.checkBoxApiCalls = new System.Windows.Forms.CheckBox();
      this.linkLabelApiCall = new System.Windows.Forms.LinkLabel();
      this.CheckBoxBeep = new System.Windows.Forms.CheckBox();
      this.CheckBoxCloseWindow = new System.Windows.Forms.CheckBox();
      this.CheckBoxRun = new System.Windows.Forms.CheckBox();
      this.LinkLabelSelectRun = new System.Windows.Forms.LinkLabel();
      this.TextBoxRun = new System.Windows.Forms.TextBox();
      this.LabelRunParameters = new System.Windows.Forms.Label();
      this.TextBoxRunParameters = new System.Windows.Forms.TextBox();
      this.ButtonOK = new System.Windows.Forms.Button();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.NicePanelModulation.SuspendLayout();
      this.SuspendLayout();
      // 
      // NicePanelModulation
      // 
      this.NicePanelModulation.BackColor = System.Drawing.Color.Transparent;
      this.NicePanelModulation.CloseButton = true;
      this.NicePanelModulation.CollapseButton = false;
      this.NicePanelModulation.ContainerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      this.NicePanelModulation.ContainerImage.Image = null;
      this.NicePanelModulation.ContextMenuButton = false;
      this.NicePanelModulation.Controls.Add(this.LabelInfo);
      this.NicePanelModulation.Controls.Add(this.CheckBoxSMS);
      this.NicePanelModulation.Controls.Add(this.LinkLabelSMSSettings);
      this.NicePanelModulation.Controls.Add(this.CheckBoxEmail);
      this.NicePanelModulation.Controls.Add(this.LinkLabelEmailSettings);
      this.NicePanelModulation.Controls.Add(this.checkBoxApiCalls);
      this.NicePanelModulation.Controls.Add(this.linkLabelApiCall);
      this.NicePanelModulation.Controls.Add(this.CheckBoxBeep);
      this.NicePanelModulation.Controls.Add(this.CheckBoxCloseWindow);
      this.NicePanelModulation.Controls.Add(this.CheckBoxRun);
      this.NicePanelModulation.Controls.Add(this.LinkLabelSelectRun);
      this.NicePanelModulation.Controls.Add(this.TextBoxRun);
      this.NicePanelModulation.Controls.Add(this.LabelRunParameters);
      this.NicePanelModulation.Controls.Add(this.TextBoxRunParameters);
      this.NicePanelModulation.Controls.Add(this.ButtonOK);
      this.NicePanelModulation.Controls.Add(this.ButtonCancel);
      this.NicePanelModulation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.NicePanelModulation.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      this.NicePanelModulation.FooterImage.Image = null;
      this.NicePanelModulation.FooterText = "";
      this.NicePanelModulation.FooterVisible = false;
      this.NicePanelModulation.ForeColor = System.Drawing.Color.Black;
      this.NicePanelModulation.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      this.NicePanelModulation.HeaderImage.Image = null;
      this.NicePanelModulation.HeaderText = LanguageMessages.GetString("FormModulationSettings_Title");
      this.NicePanelModulation.IsExpanded = true;
      this.NicePanelModulation.Location = new System.Drawing.Point(0, 0);
      this.NicePanelModulation.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
      this.NicePanelModulation.Name = "NicePanelModulation";
      this.NicePanelModulation.OriginalFooterVisible = false;
      this.NicePanelModulation.OriginalHeight = 0;
      this.NicePanelModulation.Resizable = false;
      this.NicePanelModulation.Size = new System.Drawing.Size(460, 330);
      this.NicePanelModulation.Style.ContainerStyle.BackColor = System.Drawing.Color.NavajoWhite;
      this.NicePanelModulation.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
      this.NicePanelModulation.Style.ContainerStyle.BorderColor = System.Drawing.Color.DarkRed;
      this.NicePanelModulation.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.Etched;
      this.NicePanelModulation.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
      this.NicePanelModulation.Style.ContainerStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(180)))), ((int)(((byte)(97)))));
      this.NicePanelModulation.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.LinearGradientVertical;
      this.NicePanelModulation.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
      this.NicePanelModulation.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Rounded;
      this.NicePanelModulation.Style.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(0)))));
      this.NicePanelModulation.Style.HeaderStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(172)))), ((int)(((byte)(84)))));
      this.NicePanelModulation.Style.HeaderStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.NicePanelModulation.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.LinearGradientHorizontal;
      this.NicePanelModulation.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
      this.NicePanelModulation.Style.HeaderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
      this.NicePanelModulation.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
      // 
      // LabelInfo
      // 
      this.LabelInfo.BackColor = System.Drawing.Color.Transparent;
      this.LabelInfo.Location = new System.Drawing.Point(20, 42);
      this.LabelInfo.Name = "LabelInfo";
      this.LabelInfo.Size = new System.Drawing.Size(420, 20);
      this.LabelInfo.TabIndex = 0;
      this.LabelInfo.Text = LanguageMessages.GetString("FormModulationSettings_LabelInfo");
      // 
      // CheckBoxSMS
      // 
      this.CheckBoxSMS.AutoSize = true;
      this.CheckBoxSMS.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxSMS.Location = new System.Drawing.Point(20, 68);
      this.CheckBoxSMS.Name = "CheckBoxSMS";
      this.CheckBoxSMS.TabIndex = 1;
      this.CheckBoxSMS.Text = LanguageMessages.GetString("FormModulationSettings_CheckBoxSMS");
      this.CheckBoxSMS.UseVisualStyleBackColor = false;
      this.CheckBoxSMS.CheckedChanged += new System.EventHandler(this.CheckBoxSMS_CheckedChanged);
      // 
      // LinkLabelSMSSettings
      // 
      this.LinkLabelSMSSettings.AutoSize = true;
      this.LinkLabelSMSSettings.BackColor = System.Drawing.Color.Transparent;
      this.LinkLabelSMSSettings.Location = new System.Drawing.Point(260, 70);
      this.LinkLabelSMSSettings.Name = "LinkLabelSMSSettings";
      this.LinkLabelSMSSettings.TabIndex = 2;
      this.LinkLabelSMSSettings.TabStop = true;
      this.LinkLabelSMSSettings.Text = LanguageMessages.GetString("FormModulationSettings_LinkLabelSMSSettings");
      this.LinkLabelSMSSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelSMSSettings_LinkClicked);
      // 
      // CheckBoxEmail
      // 
      this.CheckBoxEmail.AutoSize = true;
      this.CheckBoxEmail.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxEmail.Location = new System.Drawing.Point(20, 94);
      this.CheckBoxEmail.Name = "CheckBoxEmail";
      this.CheckBoxEmail.TabIndex = 3;
      this.CheckBoxEmail.Text = LanguageMessages.GetString("FormModulationSettings_CheckBoxEmail");
      this.CheckBoxEmail.UseVisualStyleBackColor = false;
      this.CheckBoxEmail.CheckedChanged += new System.EventHandler(this.CheckBoxEmail_CheckedChanged);
      // 
      // LinkLabelEmailSettings
      // 
      this.LinkLabelEmailSettings.AutoSize = true;
      this.LinkLabelEmailSettings.BackColor = System.Drawing.Color.Transparent;
      this.LinkLabelEmailSettings.Location = new System.Drawing.Point(260, 96);
      this.LinkLabelEmailSettings.Name = "LinkLabelEmailSettings";
      this.LinkLabelEmailSettings.TabIndex = 4;
      this.LinkLabelEmailSettings.TabStop = true;
      this.LinkLabelEmailSettings.Text = LanguageMessages.GetString("FormModulationSettings_LinkLabelEmailSettings");
      this.LinkLabelEmailSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelEmailSettings_LinkClicked);
      // 
      // checkBoxApiCalls
      // 
      this.checkBoxApiCalls.AutoSize = true;
      this.checkBoxApiCalls.BackColor = System.Drawing.Color.Transparent;
      this.checkBoxApiCalls.Location = new System.Drawing.Point(20, 120);
      this.checkBoxApiCalls.Name = "checkBoxApiCalls";
      this.checkBoxApiCalls.TabIndex = 5;
      this.checkBoxApiCalls.Text = LanguageMessages.GetString("FormModulationSettings_checkBoxApiCalls");
      this.checkBoxApiCalls.UseVisualStyleBackColor = false;
      this.checkBoxApiCalls.CheckedChanged += new System.EventHandler(this.checkBoxApiCalls_CheckedChanged);
      // 
      // linkLabelApiCall
      // 
      this.linkLabelApiCall.AutoSize = true;
      this.linkLabelApiCall.BackColor = System.Drawing.Color.Transparent;
      this.linkLabelApiCall.Location = new System.Drawing.Point(260, 122);
      this.linkLabelApiCall.Name = "linkLabelApiCall";
      this.linkLabelApiCall.TabIndex = 6;
      this.linkLabelApiCall.TabStop = true;
      this.linkLabelApiCall.Text = LanguageMessages.GetString("FormModulationSettings_linkLabelApiCall");
      this.linkLabelApiCall.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelApiCall_LinkClicked);
      // 
      // CheckBoxBeep
      // 
      this.CheckBoxBeep.AutoSize = true;
      this.CheckBoxBeep.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxBeep.Location = new System.Drawing.Point(20, 146);
      this.CheckBoxBeep.Name = "CheckBoxBeep";
      this.CheckBoxBeep.TabIndex = 7;
      this.CheckBoxBeep.Text = LanguageMessages.GetString("FormModulationSettings_CheckBoxBeep");
      this.CheckBoxBeep.UseVisualStyleBackColor = false;
      // 
      // CheckBoxCloseWindow
      // 
      this.CheckBoxCloseWindow.AutoSize = true;
      this.CheckBoxCloseWindow.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxCloseWindow.Location = new System.Drawing.Point(20, 172);
      this.CheckBoxCloseWindow.Name = "CheckBoxCloseWindow";
      this.CheckBoxCloseWindow.TabIndex = 8;
      this.CheckBoxCloseWindow.Text = LanguageMessages.GetString("FormModulationSettings_CheckBoxCloseWindow");
      this.CheckBoxCloseWindow.UseVisualStyleBackColor = false;
      // 
      // CheckBoxRun
      // 
      this.CheckBoxRun.AutoSize = true;
      this.CheckBoxRun.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxRun.Location = new System.Drawing.Point(20, 198);
      this.CheckBoxRun.Name = "CheckBoxRun";
      this.CheckBoxRun.TabIndex = 9;
      this.CheckBoxRun.Text = LanguageMessages.GetString("FormModulationSettings_CheckBoxRun");
      this.CheckBoxRun.UseVisualStyleBackColor = false;
      this.CheckBoxRun.CheckedChanged += new System.EventHandler(this.CheckBoxRun_CheckedChanged);
      // 
      // LinkLabelSelectRun
      // 
      this.LinkLabelSelectRun.AutoSize = true;
      this.LinkLabelSelectRun.BackColor = System.Drawing.Color.Transparent;
      this.LinkLabelSelectRun.Location = new System.Drawing.Point(260, 200);
      this.LinkLabelSelectRun.Name = "LinkLabelSelectRun";
      this.LinkLabelSelectRun.TabIndex = 10;
      this.LinkLabelSelectRun.TabStop = true;
      this.LinkLabelSelectRun.Text = LanguageMessages.GetString("FormModulationSettings_LinkLabelSelectRun");
      this.LinkLabelSelectRun.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelSelectRun_LinkClicked);
      // 
      // TextBoxRun
      // 
      this.TextBoxRun.Location = new System.Drawing.Point(20, 222);
      this.TextBoxRun.Name = "TextBoxRun";
      this.TextBoxRun.Size = new System.Drawing.Size(420, 20);
      this.TextBoxRun.TabIndex = 11;
      // 
      // LabelRunParameters
      // 
      this.LabelRunParameters.AutoSize = true;
      this.LabelRunParameters.BackColor = System.Drawing.Color.Transparent;
      this.LabelRunParameters.Location = new System.Drawing.Point(20, 253);
      this.LabelRunParameters.Name = "LabelRunParameters";
      this.LabelRunParameters.TabIndex = 12;
      this.LabelRunParameters.Text = LanguageMessages.GetString("FormModulationSettings_LabelRunParameters");
      // 
      // TextBoxRunParameters
      // 
      this.TextBoxRunParameters.Location = new System.Drawing.Point(120, 250);
      this.TextBoxRunParameters.Name = "TextBoxRunParameters";
      this.TextBoxRunParameters.Size = new System.Drawing.Size(320, 20);
      this.TextBoxRunParameters.TabIndex = 13;
      // 
      // ButtonOK
      // 
      this.ButtonOK.BackColor = System.Drawing.Color.LightGray;
      this.ButtonOK.Location = new System.Drawing.Point(255, 288);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.Size = new System.Drawing.Size(90, 26);
      this.ButtonOK.TabIndex = 14;
      this.ButtonOK.Text = "OK";
      this.ButtonOK.UseVisualStyleBackColor = false;
      this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.BackColor = System.Drawing.Color.LightGray;
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Location = new System.Drawing.Point(350, 288);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(90, 26);
      this.ButtonCancel.TabIndex = 15;
      this.ButtonCancel.Text = LanguageMessages.GetString("Main_Cancel");
      this.ButtonCancel.UseVisualStyleBackColor = false;
      this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
      // 
      // FormModulationSettings
      // 
      this.AcceptButton = this.ButtonOK;
      this.CancelButton = this.ButtonCancel;
      this.ClientSize = new System.Drawing.Size(460, 330);
      this.Controls.Add(this.NicePanelModulation);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormModulationSettings";
      this.Text = LanguageMessages.GetString("FormModulationSettings_Title");
      this.NicePanelModulation.ResumeLayout(false);
      this.NicePanelModulation.PerformLayout();
      this.ResumeLayout(false);
    }

    private void CheckBoxSMS_CheckedChanged(object sender, EventArgs e)
    {
      this.LinkLabelSMSSettings.Enabled = this.CheckBoxSMS.Checked;
    }

    private void CheckBoxEmail_CheckedChanged(object sender, EventArgs e)
    {
      this.LinkLabelEmailSettings.Enabled = this.CheckBoxEmail.Checked;
    }

    private void checkBoxApiCalls_CheckedChanged(object sender, EventArgs e)
    {
      this.linkLabelApiCall.Enabled = this.checkBoxApiCalls.Checked;
    }

    /// <summary>
    /// Enables the path box, the arguments box and the browse link together. Unticking keeps their
    /// text, and OK still saves it.
    /// </summary>
    private void CheckBoxRun_CheckedChanged(object sender, EventArgs e)
    {
      this.TextBoxRun.Enabled = this.CheckBoxRun.Checked;
      this.TextBoxRunParameters.Enabled = this.CheckBoxRun.Checked;
      this.LinkLabelSelectRun.Enabled = this.CheckBoxRun.Checked;
    }

    /// <summary>
    /// Writes all eight values whatever is ticked, so a path or arguments typed earlier survive
    /// while Run is off. Saving comes before DialogResult is set: if SaveUserSettings throws, the
    /// form stays open with UserSettingsVars already changed in memory.
    /// </summary>
    private void ButtonOK_Click(object sender, EventArgs e)
    {
      UserSettingsVars.SMSByModulation = this.CheckBoxSMS.Checked;
      UserSettingsVars.EmailSendWhenModulationBack = this.CheckBoxEmail.Checked;
      UserSettingsVars.ApiCallByModulation = this.checkBoxApiCalls.Checked;
      UserSettingsVars.BeepByModulation = this.CheckBoxBeep.Checked;
      UserSettingsVars.CloseWindowByModulation = this.CheckBoxCloseWindow.Checked;
      UserSettingsVars.RunByModulation = this.CheckBoxRun.Checked;
      UserSettingsVars.RunProgramByModulation = this.TextBoxRun.Text;
      UserSettingsVars.RunProgramByModulationArgs = this.TextBoxRunParameters.Text;

      ApplicationMethods.SaveUserSettings();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// ButtonCancel also has DialogResult.Cancel and is the form's CancelButton, so Esc or a click
    /// returns Cancel and leaves UserSettingsVars untouched.
    /// </summary>
    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// The result is discarded because FormSMSGeneralSettings saves its own changes on OK; this
    /// form rereads nothing afterwards.
    /// </summary>
    private void LinkLabelSMSSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FormSMSGeneralSettings FormSMS = new FormSMSGeneralSettings();
      _ = FormSMS.ShowDialog(this);
    }

    /// <summary>
    /// The result is ignored, and no control here is refreshed after the email dialog closes.
    /// </summary>
    private void LinkLabelEmailSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FormEmailGeneralSettings FormEmail = new FormEmailGeneralSettings();
      _ = FormEmail.ShowDialog(this);
    }

    private void linkLabelApiCall_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FormApi FormApi = new FormApi();
      FormApi.ShowDialog(this);
    }

    /// <summary>
    /// The file dialog starts in the current program's folder only when that file exists. For
    /// example, an existing C:\Tools\x.exe gives C:\Tools, while an empty or unknown path keeps the
    /// dialog's default folder. Cancelling the file dialog leaves TextBoxRun unchanged.
    /// </summary>
    private void LinkLabelSelectRun_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      OpenFileDialog Dialog = new OpenFileDialog();

      if (this.TextBoxRun.Text != "" && File.Exists(this.TextBoxRun.Text))
      {
        Dialog.InitialDirectory = Path.GetDirectoryName(this.TextBoxRun.Text);
      }

      // The localized text must be a valid "description|pattern" filter, or setting Filter throws
      // an ArgumentException.
      Dialog.Filter = LanguageMessages.GetString("FormModulationSettings_RunFilter");

      if (Dialog.ShowDialog() == DialogResult.OK)
      {
        this.TextBoxRun.Text = Dialog.FileName;
      }
    }
  }
}
