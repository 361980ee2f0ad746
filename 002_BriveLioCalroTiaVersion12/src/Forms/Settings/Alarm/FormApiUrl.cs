/*
 * Edits an ApiCall in place through a borderless dialog. The constructor fills the verb list with
 * the HttpMethod enum names and loads the call's URL, verb and both flags into the controls. OK
 * checks the trimmed URL and, only if it passes, writes all four values back into the same ApiCall
 * and closes with DialogResult OK. Cancel closes without touching the object, with DialogResult
 * Cancel taken from the button.
 */
namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
  using System;
  using System.Windows.Forms;

  using BriveLio.CalroTia.Version1_2.Application;

  /// <summary>
  /// Edits one API call. OK writes the values into the ApiCall it was given (FormApi's change
  /// path relies on that); Cancel leaves it untouched.
  /// </summary>
  public class FormApiUrl : Form
  {
    private System.ComponentModel.Container components = null;
    private PureComponents.NicePanel.NicePanel NicePanel;
    private Label LabelUrl;
    private TextBox TextBoxUrl;
    private Label LabelVerb;
    private ComboBox ComboBoxVerb;
    private CheckBox CheckBoxByAlarm;
    private CheckBox CheckBoxByModulation;
    private Button ButtonOK;
    private Button ButtonCancel;

    public ApiCall Api { get; private set; }

    public FormApiUrl(ApiCall api)
    {
      this.InitializeComponent();

      this.Api = api;
      // The items are the enum's names, so the selected string can be turned back into a verb with
      // Enum.Parse on OK.
      this.ComboBoxVerb.Items.AddRange(Enum.GetNames(typeof(ApiCall.HttpMethod)));
      this.TextBoxUrl.Text = api.Url;
      this.ComboBoxVerb.SelectedItem = api.Verb.ToString();
      this.CheckBoxByAlarm.Checked = api.ByAlarm;
      this.CheckBoxByModulation.Checked = api.ByModulation;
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
      this.LabelUrl = new System.Windows.Forms.Label();
      this.TextBoxUrl = new System.Windows.Forms.TextBox();
      this.LabelVerb = new System.Windows.Forms.Label();
      this.ComboBoxVerb = new System.Windows.Forms.ComboBox();
      this.CheckBoxByAlarm = new System.Windows.Forms.CheckBox();
      this.CheckBoxByModulation = new System.Windows.Forms.CheckBox();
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
      this.NicePanel.Controls.Add(this.LabelUrl);
      this.NicePanel.Controls.Add(this.TextBoxUrl);
      this.NicePanel.Controls.Add(this.LabelVerb);
      this.NicePanel.Controls.Add(this.ComboBoxVerb);
      this.NicePanel.Controls.Add(this.CheckBoxByAlarm);
      this.NicePanel.Controls.Add(this.CheckBoxByModulation);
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
      this.NicePanel.HeaderText = LanguageMessages.GetString("ApiCall_Start");
      this.NicePanel.IsExpanded = true;
      this.NicePanel.Location = new System.Drawing.Point(0, 0);
      this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
      this.NicePanel.Name = "NicePanel";
      this.NicePanel.OriginalFooterVisible = false;
      this.NicePanel.OriginalHeight = 0;
      this.NicePanel.Resizable = false;
      this.NicePanel.Size = new System.Drawing.Size(440, 230);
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
      // LabelUrl
      // 
      this.LabelUrl.AutoSize = true;
      this.LabelUrl.BackColor = System.Drawing.Color.Transparent;
      this.LabelUrl.Location = new System.Drawing.Point(20, 42);
      this.LabelUrl.Name = "LabelUrl";
      this.LabelUrl.TabIndex = 0;
      this.LabelUrl.Text = LanguageMessages.GetString("FormApiUrl_LabelUrl");
      // 
      // TextBoxUrl
      // 
      this.TextBoxUrl.Location = new System.Drawing.Point(20, 60);
      this.TextBoxUrl.Name = "TextBoxUrl";
      this.TextBoxUrl.Size = new System.Drawing.Size(400, 20);
      this.TextBoxUrl.TabIndex = 1;
      // 
      // LabelVerb
      // 
      this.LabelVerb.AutoSize = true;
      this.LabelVerb.BackColor = System.Drawing.Color.Transparent;
      this.LabelVerb.Location = new System.Drawing.Point(20, 95);
      this.LabelVerb.Name = "LabelVerb";
      this.LabelVerb.TabIndex = 2;
      this.LabelVerb.Text = LanguageMessages.GetString("FormApiUrl_LabelVerb");
      // 
      // ComboBoxVerb
      // 
      this.ComboBoxVerb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxVerb.Location = new System.Drawing.Point(110, 92);
      this.ComboBoxVerb.Name = "ComboBoxVerb";
      this.ComboBoxVerb.Size = new System.Drawing.Size(120, 21);
      this.ComboBoxVerb.TabIndex = 3;
      // 
      // CheckBoxByAlarm
      // 
      this.CheckBoxByAlarm.AutoSize = true;
      this.CheckBoxByAlarm.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxByAlarm.Location = new System.Drawing.Point(20, 125);
      this.CheckBoxByAlarm.Name = "CheckBoxByAlarm";
      this.CheckBoxByAlarm.TabIndex = 4;
      this.CheckBoxByAlarm.Text = LanguageMessages.GetString("FormApiUrl_CheckBoxByAlarm");
      this.CheckBoxByAlarm.UseVisualStyleBackColor = false;
      // 
      // CheckBoxByModulation
      // 
      this.CheckBoxByModulation.AutoSize = true;
      this.CheckBoxByModulation.BackColor = System.Drawing.Color.Transparent;
      this.CheckBoxByModulation.Location = new System.Drawing.Point(20, 150);
      this.CheckBoxByModulation.Name = "CheckBoxByModulation";
      this.CheckBoxByModulation.TabIndex = 5;
      this.CheckBoxByModulation.Text = LanguageMessages.GetString("FormApiUrl_CheckBoxByModulation");
      this.CheckBoxByModulation.UseVisualStyleBackColor = false;
      // 
      // ButtonOK
      // 
      this.ButtonOK.BackColor = System.Drawing.Color.LightGray;
      this.ButtonOK.Location = new System.Drawing.Point(235, 188);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.Size = new System.Drawing.Size(90, 26);
      this.ButtonOK.TabIndex = 6;
      this.ButtonOK.Text = "OK";
      this.ButtonOK.UseVisualStyleBackColor = false;
      this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.BackColor = System.Drawing.Color.LightGray;
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Location = new System.Drawing.Point(330, 188);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(90, 26);
      this.ButtonCancel.TabIndex = 7;
      this.ButtonCancel.Text = LanguageMessages.GetString("Main_Cancel");
      this.ButtonCancel.UseVisualStyleBackColor = false;
      this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
      // 
      // FormApiUrl
      // 
      this.AcceptButton = this.ButtonOK;
      this.CancelButton = this.ButtonCancel;
      this.ClientSize = new System.Drawing.Size(440, 230);
      this.Controls.Add(this.NicePanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormApiUrl";
      this.Text = LanguageMessages.GetString("ApiCall_Start");
      this.NicePanel.ResumeLayout(false);
      this.NicePanel.PerformLayout();
      this.ResumeLayout(false);
    }

    private void ButtonOK_Click(object sender, EventArgs e)
    {
      string Url = this.TextBoxUrl.Text.Trim();

      if (!Uri.TryCreate(Url, UriKind.Absolute, out Uri ParsedUrl)
          || (ParsedUrl.Scheme != Uri.UriSchemeHttp && ParsedUrl.Scheme != Uri.UriSchemeHttps))
      {
        MessageBox.Show(this, LanguageMessages.GetString("ApiCallUrlGeneralSettings_IllegalUrl"),
          LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      // Nothing is written before the check passes, so a rejected URL leaves the ApiCall exactly
      // as it was.
      this.Api.Url = Url;
      this.Api.Verb = (ApiCall.HttpMethod)Enum.Parse(typeof(ApiCall.HttpMethod), (string)this.ComboBoxVerb.SelectedItem);
      this.Api.ByAlarm = this.CheckBoxByAlarm.Checked;
      this.Api.ByModulation = this.CheckBoxByModulation.Checked;

      // ButtonOK has no DialogResult of its own, so OK is set here for the caller of ShowDialog.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
