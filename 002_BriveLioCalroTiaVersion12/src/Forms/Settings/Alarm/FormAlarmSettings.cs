/*
 * A borderless settings dialog that edits what happens during silence: SMS, email with an optional
 * repeat interval, a beep, running a program with arguments, and API calls. The constructor copies
 * the values from UserSettingsVars into the controls, and the CheckedChanged handlers then enable
 * each dependent control only while its checkbox is checked. OK writes every control back to
 * UserSettingsVars and saves them in one step. Cancel closes without writing anything. The link
 * labels open further settings dialogs modally.
 */
namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
  using System;
  using System.IO;
  using System.Windows.Forms;

  using BriveLio.CalroTia.Version1_2.Application;
  using static BriveLio.CalroTia.Version1_2.Application.Values;

  public class FormAlarmSettings : Form
  {
    /// <summary>
    /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private PureComponents.NicePanel.NicePanel NicePanelSilence;
    private Label LabelInfo;
    private CheckBox CheckBoxSMS;
    private CheckBox CheckBoxEmail;
    private CheckBox CheckBoxEmailRepeat;
    private Label LabelEmailRepeateLabel;
    /// <summary>
    /// The range is limited to 1 through 60, and the designer default is 60.
    /// </summary>
    private NumericUpDown NumericUpDownEmailRepeat;
    private Label LabelEmailRepeateMin;
    private CheckBox CheckBoxBeep;
    private CheckBox CheckBoxRun;
    private TextBox TextBoxRun;
    private Label LabelRunParameters;
    private TextBox TextBoxRunParameters;
    private Button ButtonOK;
    private Button ButtonCancel;
    private LinkLabel LinkLabelSMSSettings;
    private LinkLabel LinkLabelEmailSettings;
    private LinkLabel LinkLabelSelectRun;
    private LinkLabel linkLabelApiCall;
    private CheckBox checkBoxApiCalls;

    public FormAlarmSettings()
    {
      this.InitializeComponent();

      // Each assignment raises the CheckedChanged handler wired in InitializeComponent if the
      // value changes; the calls after them set the dependent controls for values that match the
      // designer default. Email must be set before EmailRepeat, because the repeat handler reads
      // the Enabled state that the email handler sets.
      this.CheckBoxSMS.Checked = UserSettingsVars.SMSBySilence;
      this.CheckBoxEmail.Checked = UserSettingsVars.EmailBySilence;
      this.CheckBoxEmailRepeat.Checked = UserSettingsVars.EmailRepeatSending;
      // The stored interval must lie within 1 to 60, or the NumericUpDown Value setter throws
      // ArgumentOutOfRangeException.
      this.NumericUpDownEmailRepeat.Value = UserSettingsVars.EmailRepeateInterval;
      this.CheckBoxBeep.Checked = UserSettingsVars.Beep;
      this.CheckBoxRun.Checked = UserSettingsVars.RunBySilence;
      this.TextBoxRun.Text = UserSettingsVars.RunProgramBySilence;
      this.TextBoxRunParameters.Text = UserSettingsVars.RunProgramBySilenceArgs;
      this.checkBoxApiCalls.Checked = UserSettingsVars.ApiCallBySilence;
      this.CheckBoxSMS_CheckedChanged(null, null);
      // The email repeat state needs no call of its own, because this handler ends by calling it.
      this.CheckBoxEmail_CheckedChanged(null, null);
      this.CheckBoxRun_CheckedChanged(null, null);
      this.checkBoxApiCalls_CheckedChanged(null, null);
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

    /// <summary>
    /// Builds the controls, applies the text and layout from the resource entries named after each
    /// control, and wires the handlers. ButtonOK has no DialogResult of its own, so Enter runs
    /// ButtonOK_Click. Esc closes the form with DialogResult Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAlarmSettings));
      PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
      PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
      PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
      PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
      PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
      PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
      PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
      this.NicePanelSilence = new PureComponents.NicePanel.NicePanel();
      this.linkLabelApiCall = new System.Windows.Forms.LinkLabel();
      this.checkBoxApiCalls = new System.Windows.Forms.CheckBox();
      this.LinkLabelSMSSettings = new System.Windows.Forms.LinkLabel();
      this.LinkLabelSelectRun = new System.Windows.Forms.LinkLabel();
      this.LinkLabelEmailSettings = new System.Windows.Forms.LinkLabel();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.ButtonOK = new System.Windows.Forms.Button();
      this.TextBoxRunParameters = new System.Windows.Forms.TextBox();
      this.LabelRunParameters = new System.Windows.Forms.Label();
      this.TextBoxRun = new System.Windows.Forms.TextBox();
      this.CheckBoxRun = new System.Windows.Forms.CheckBox();
      this.CheckBoxBeep = new System.Windows.Forms.CheckBox();
      this.LabelEmailRepeateMin = new System.Windows.Forms.Label();
      this.NumericUpDownEmailRepeat = new System.Windows.Forms.NumericUpDown();
      this.LabelEmailRepeateLabel = new System.Windows.Forms.Label();
      this.CheckBoxEmail = new System.Windows.Forms.CheckBox();
      this.CheckBoxSMS = new System.Windows.Forms.CheckBox();
      this.LabelInfo = new System.Windows.Forms.Label();
      this.CheckBoxEmailRepeat = new System.Windows.Forms.CheckBox();
      this.NicePanelSilence.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownEmailRepeat)).BeginInit();
      this.SuspendLayout();
      // 
      // NicePanelSilence
      // 
      resources.ApplyResources(this.NicePanelSilence, "NicePanelSilence");
      this.NicePanelSilence.BackColor = System.Drawing.Color.Transparent;
      this.NicePanelSilence.CloseButton = true;
      this.NicePanelSilence.CollapseButton = false;
      containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
      containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      containerImage1.Image = null;
      containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
      containerImage1.Transparency = 50;
      this.NicePanelSilence.ContainerImage = containerImage1;
      this.NicePanelSilence.ContextMenuButton = false;
      this.NicePanelSilence.Controls.Add(this.linkLabelApiCall);
      this.NicePanelSilence.Controls.Add(this.checkBoxApiCalls);
      this.NicePanelSilence.Controls.Add(this.LinkLabelSMSSettings);
      this.NicePanelSilence.Controls.Add(this.LinkLabelSelectRun);
      this.NicePanelSilence.Controls.Add(this.LinkLabelEmailSettings);
      this.NicePanelSilence.Controls.Add(this.ButtonCancel);
      this.NicePanelSilence.Controls.Add(this.ButtonOK);
      this.NicePanelSilence.Controls.Add(this.TextBoxRunParameters);
      this.NicePanelSilence.Controls.Add(this.LabelRunParameters);
      this.NicePanelSilence.Controls.Add(this.TextBoxRun);
      this.NicePanelSilence.Controls.Add(this.CheckBoxRun);
      this.NicePanelSilence.Controls.Add(this.CheckBoxBeep);
      this.NicePanelSilence.Controls.Add(this.LabelEmailRepeateMin);
      this.NicePanelSilence.Controls.Add(this.NumericUpDownEmailRepeat);
      this.NicePanelSilence.Controls.Add(this.LabelEmailRepeateLabel);
      this.NicePanelSilence.Controls.Add(this.CheckBoxEmail);
      this.NicePanelSilence.Controls.Add(this.CheckBoxSMS);
      this.NicePanelSilence.Controls.Add(this.LabelInfo);
      this.NicePanelSilence.Controls.Add(this.CheckBoxEmailRepeat);
      headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      headerImage1.Image = null;
      this.NicePanelSilence.FooterImage = headerImage1;
      this.NicePanelSilence.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
      this.NicePanelSilence.FooterVisible = false;
      this.NicePanelSilence.ForeColor = System.Drawing.Color.Black;
      headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
      headerImage2.Image = null;
      this.NicePanelSilence.HeaderImage = headerImage2;
      this.NicePanelSilence.HeaderText = "During silence";
      this.NicePanelSilence.IsExpanded = true;
      this.NicePanelSilence.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.ContainerArea;
      this.NicePanelSilence.Name = "NicePanelSilence";
      this.NicePanelSilence.OriginalFooterVisible = false;
      this.NicePanelSilence.OriginalHeight = 0;
      this.NicePanelSilence.Resizable = false;
      containerStyle1.BackColor = System.Drawing.Color.NavajoWhite;
      containerStyle1.BaseColor = System.Drawing.Color.Transparent;
      containerStyle1.BorderColor = System.Drawing.Color.DarkRed;
      containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Etched;
      containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
      containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(180)))), ((int)(((byte)(97)))));
      containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.LinearGradientVertical;
      containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
      containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
      containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      containerStyle1.ForeColor = System.Drawing.Color.Black;
      containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
      panelStyle1.ContainerStyle = containerStyle1;
      panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
      panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
      panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
      panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
      panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
      panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
      panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
      panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
      panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
      panelStyle1.FooterStyle = panelHeaderStyle1;
      panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(0)))));
      panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(172)))), ((int)(((byte)(84)))));
      panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.LinearGradientHorizontal;
      panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
      panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
      panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
      panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
      panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
      panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
      panelStyle1.HeaderStyle = panelHeaderStyle2;
      this.NicePanelSilence.Style = panelStyle1;
      // 
      // linkLabelApiCall
      // 
      resources.ApplyResources(this.linkLabelApiCall, "linkLabelApiCall");
      this.linkLabelApiCall.Name = "linkLabelApiCall";
      this.linkLabelApiCall.TabStop = true;
      this.linkLabelApiCall.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelApiCall_LinkClicked);
      // 
      // checkBoxApiCalls
      // 
      resources.ApplyResources(this.checkBoxApiCalls, "checkBoxApiCalls");
      this.checkBoxApiCalls.Name = "checkBoxApiCalls";
      this.checkBoxApiCalls.CheckedChanged += new System.EventHandler(this.checkBoxApiCalls_CheckedChanged);
      // 
      // LinkLabelSMSSettings
      // 
      resources.ApplyResources(this.LinkLabelSMSSettings, "LinkLabelSMSSettings");
      this.LinkLabelSMSSettings.Name = "LinkLabelSMSSettings";
      this.LinkLabelSMSSettings.TabStop = true;
      this.LinkLabelSMSSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelSMSSettings_LinkClicked);
      // 
      // LinkLabelSelectRun
      // 
      resources.ApplyResources(this.LinkLabelSelectRun, "LinkLabelSelectRun");
      this.LinkLabelSelectRun.Name = "LinkLabelSelectRun";
      this.LinkLabelSelectRun.TabStop = true;
      this.LinkLabelSelectRun.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelSelectRun_LinkClicked);
      // 
      // LinkLabelEmailSettings
      // 
      resources.ApplyResources(this.LinkLabelEmailSettings, "LinkLabelEmailSettings");
      this.LinkLabelEmailSettings.Name = "LinkLabelEmailSettings";
      this.LinkLabelEmailSettings.TabStop = true;
      this.LinkLabelEmailSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelEmailSettings_LinkClicked);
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
      // TextBoxRunParameters
      // 
      resources.ApplyResources(this.TextBoxRunParameters, "TextBoxRunParameters");
      this.TextBoxRunParameters.Name = "TextBoxRunParameters";
      // 
      // LabelRunParameters
      // 
      resources.ApplyResources(this.LabelRunParameters, "LabelRunParameters");
      this.LabelRunParameters.Name = "LabelRunParameters";
      // 
      // TextBoxRun
      // 
      resources.ApplyResources(this.TextBoxRun, "TextBoxRun");
      this.TextBoxRun.Name = "TextBoxRun";
      // 
      // CheckBoxRun
      // 
      resources.ApplyResources(this.CheckBoxRun, "CheckBoxRun");
      this.CheckBoxRun.Name = "CheckBoxRun";
      this.CheckBoxRun.CheckedChanged += new System.EventHandler(this.CheckBoxRun_CheckedChanged);
      // 
      // CheckBoxBeep
      // 
      resources.ApplyResources(this.CheckBoxBeep, "CheckBoxBeep");
      this.CheckBoxBeep.Name = "CheckBoxBeep";
      // 
      // LabelEmailRepeateMin
      // 
      resources.ApplyResources(this.LabelEmailRepeateMin, "LabelEmailRepeateMin");
      this.LabelEmailRepeateMin.Name = "LabelEmailRepeateMin";
      // 
      // NumericUpDownEmailRepeat
      // 
      resources.ApplyResources(this.NumericUpDownEmailRepeat, "NumericUpDownEmailRepeat");
      this.NumericUpDownEmailRepeat.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
      this.NumericUpDownEmailRepeat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.NumericUpDownEmailRepeat.Name = "NumericUpDownEmailRepeat";
      this.NumericUpDownEmailRepeat.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
      // 
      // LabelEmailRepeateLabel
      // 
      resources.ApplyResources(this.LabelEmailRepeateLabel, "LabelEmailRepeateLabel");
      this.LabelEmailRepeateLabel.Name = "LabelEmailRepeateLabel";
      // 
      // CheckBoxEmail
      // 
      resources.ApplyResources(this.CheckBoxEmail, "CheckBoxEmail");
      this.CheckBoxEmail.Name = "CheckBoxEmail";
      this.CheckBoxEmail.CheckedChanged += new System.EventHandler(this.CheckBoxEmail_CheckedChanged);
      // 
      // CheckBoxSMS
      // 
      resources.ApplyResources(this.CheckBoxSMS, "CheckBoxSMS");
      this.CheckBoxSMS.Name = "CheckBoxSMS";
      this.CheckBoxSMS.CheckedChanged += new System.EventHandler(this.CheckBoxSMS_CheckedChanged);
      // 
      // LabelInfo
      // 
      resources.ApplyResources(this.LabelInfo, "LabelInfo");
      this.LabelInfo.Name = "LabelInfo";
      // 
      // CheckBoxEmailRepeat
      // 
      resources.ApplyResources(this.CheckBoxEmailRepeat, "CheckBoxEmailRepeat");
      this.CheckBoxEmailRepeat.Name = "CheckBoxEmailRepeat";
      this.CheckBoxEmailRepeat.CheckedChanged += new System.EventHandler(this.CheckBoxEmailRepeat_CheckedChanged);
      // 
      // FormAlarmSettings
      // 
      this.AcceptButton = this.ButtonOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.ButtonCancel;
      this.Controls.Add(this.NicePanelSilence);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "FormAlarmSettings";
      this.Load += new System.EventHandler(this.FormAlarmSettings_Load);
      this.NicePanelSilence.ResumeLayout(false);
      this.NicePanelSilence.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownEmailRepeat)).EndInit();
      this.ResumeLayout(false);

    }

    private void CheckBoxSMS_CheckedChanged(object sender, EventArgs e)
    {
      this.LinkLabelSMSSettings.Enabled = this.CheckBoxSMS.Checked;
    }

    private void CheckBoxEmail_CheckedChanged(object sender, EventArgs e)
    {
      this.LinkLabelEmailSettings.Enabled = this.CheckBoxEmail.Checked;

      // The repeat checkbox is usable only while email is on.
      if (this.CheckBoxEmail.Checked)
      {
        this.CheckBoxEmailRepeat.Enabled = true;
      }
      else
      {
        this.CheckBoxEmailRepeat.Enabled = false;
      }

      // This call runs after Enabled is set, so the number field follows it. For example, email
      // off with repeat still checked leaves the number disabled.
      this.CheckBoxEmailRepeat_CheckedChanged(null, null);
    }

    private void CheckBoxEmailRepeat_CheckedChanged(object sender, EventArgs e)
    {
      // The number field is enabled only when the repeat box is both enabled and checked.
      if (!this.CheckBoxEmailRepeat.Enabled)
      {
        this.NumericUpDownEmailRepeat.Enabled = false;
      }
      else
      {
        if (this.CheckBoxEmailRepeat.Checked)
        {
          this.NumericUpDownEmailRepeat.Enabled = true;
        }
        else
        {
          this.NumericUpDownEmailRepeat.Enabled = false;
        }
      }
    }

    private void CheckBoxRun_CheckedChanged(object sender, EventArgs e)
    {
      if (this.CheckBoxRun.Checked)
      {
        this.TextBoxRun.Enabled = true;
        this.TextBoxRunParameters.Enabled = true;
        this.LinkLabelSelectRun.Enabled = true;
      }
      else
      {
        this.TextBoxRun.Enabled = false;
        this.TextBoxRunParameters.Enabled = false;
        this.LinkLabelSelectRun.Enabled = false;
      }
    }

    private void ButtonOK_Click(object sender, EventArgs e)
    {
      UserSettingsVars.SMSBySilence = this.CheckBoxSMS.Checked;
      UserSettingsVars.EmailBySilence = this.CheckBoxEmail.Checked;
      UserSettingsVars.EmailRepeatSending = this.CheckBoxEmailRepeat.Checked;
      // Value is a decimal, and the cast keeps its whole part, which lies within 1 to 60.
      UserSettingsVars.EmailRepeateInterval = (int)this.NumericUpDownEmailRepeat.Value;
      UserSettingsVars.Beep = this.CheckBoxBeep.Checked;
      UserSettingsVars.RunBySilence = this.CheckBoxRun.Checked;
      UserSettingsVars.RunProgramBySilence = this.TextBoxRun.Text;
      UserSettingsVars.RunProgramBySilenceArgs = this.TextBoxRunParameters.Text;
      UserSettingsVars.ApiCallBySilence = this.checkBoxApiCalls.Checked;

      // Every value is saved, including those of disabled controls. A program path therefore
      // survives while Run is unchecked.
      ApplicationMethods.SaveUserSettings();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      // UserSettingsVars is left untouched, so all edits are discarded.
      this.Close();
    }

    private void LinkLabelSMSSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FormSMSGeneralSettings FormSMS = new FormSMSGeneralSettings();
      // Its result is ignored. A form shown with ShowDialog is not disposed on close, hence the
      // explicit Dispose.
      _ = FormSMS.ShowDialog(this);
      FormSMS.Dispose();
    }

    private void LinkLabelEmailSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FormEmailGeneralSettings FormEmail = new FormEmailGeneralSettings();
      _ = FormEmail.ShowDialog(this);
      FormEmail.Dispose();
    }

    private void LinkLabelSelectRun_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      OpenFileDialog Dialog = new OpenFileDialog();

      // The start folder is set only for a path that names an existing file. For example, a path
      // of C:\Tools\alert.exe opens the dialog in C:\Tools.
      if (this.TextBoxRun.Text != "" && File.Exists(this.TextBoxRun.Text))
      {
        Dialog.InitialDirectory = Path.GetDirectoryName(this.TextBoxRun.Text);
      }

      Dialog.Filter = "All files (*.*)|*.*";

      // If the user cancels, the current path stays unchanged.
      if (Dialog.ShowDialog() == DialogResult.OK)
      {
        this.TextBoxRun.Text = Dialog.FileName;
      }
      Dialog.Dispose();
    }

    private void FormAlarmSettings_Load(object sender, EventArgs e)
    {
      // Only a Dutch UI culture replaces the header text. Every other language keeps "During
      // silence" from InitializeComponent.
      if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "nl")
      {
        this.NicePanelSilence.HeaderText = "Acties bij stilte.";
      }
    }

    private void linkLabelApiCall_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FormApi FormApi = new FormApi();
      // The return value is discarded, and the form is disposed after it closes.
      FormApi.ShowDialog(this);
      FormApi.Dispose();
    }

    private void checkBoxApiCalls_CheckedChanged(object sender, EventArgs e)
    {
      this.linkLabelApiCall.Enabled = this.checkBoxApiCalls.Checked;
    }
  }
}
