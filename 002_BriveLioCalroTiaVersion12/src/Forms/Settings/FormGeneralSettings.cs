/*
 * Shows the saved general options in check boxes and a log folder text box, and writes them back
 * only when OK is clicked. The constructor copies UserSettingsVars into the controls and then
 * syncs the log controls' enabled state. While the dialog is open, the check box handlers apply
 * the trial refusal and keep the log controls in step. OK copies all four values back, saves them
 * through ApplicationMethods.SaveUserSettings and closes with DialogResult.OK; Cancel closes
 * without touching the settings.
 */
using System;
using System.Windows.Forms;

using BriveLio.CalroTia.Version1_2.Application;
using static BriveLio.CalroTia.Version1_2.Application.Values;

namespace BriveLio.CalroTia.Version1_2.Forms.Settings
{
    /// <summary>
    /// Start with detection, log files and the notification area. Only OK writes the choices back
    /// to UserSettingsVars and saves them.
    /// </summary>
    public class FormGeneralSettings : Form
    {
        private System.ComponentModel.Container components = null;
        private PureComponents.NicePanel.NicePanel NicePanel;
        private CheckBox CheckBoxStartDetection;
        private CheckBox CheckBoxInNotificationArea;
        private CheckBox CheckBoxLogfiles;
        private Label LabelLogfilesLocation;
        private TextBox TextBoxLogfilesLocation;
        private LinkLabel LinkLabelSelectLogDir;
        private Button ButtonOK;
        private Button ButtonCancel;

        public FormGeneralSettings()
        {
            this.InitializeComponent();

            // In the trial the setting always reads false, so the refusal below is not shown here.
            this.CheckBoxStartDetection.Checked = UserSettingsVars.StartDetectionByStartApplication;
            this.CheckBoxInNotificationArea.Checked = UserSettingsVars.InNotificationArea;
            this.CheckBoxLogfiles.Checked = UserSettingsVars.Logfiles;
            this.TextBoxLogfilesLocation.Text = UserSettingsVars.LogfilesLocation;
            // Setting Checked raises CheckedChanged only when the value changes, so when Logfiles
            // is false the handler would not run and the text box and link would keep their
            // default enabled state. Calling it directly makes them follow the check box in both
            // cases.
            this.CheckBoxLogfiles_CheckedChanged(null, null);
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
            this.CheckBoxStartDetection = new System.Windows.Forms.CheckBox();
            this.CheckBoxInNotificationArea = new System.Windows.Forms.CheckBox();
            this.CheckBoxLogfiles = new System.Windows.Forms.CheckBox();
            this.LabelLogfilesLocation = new System.Windows.Forms.Label();
            this.TextBoxLogfilesLocation = new System.Windows.Forms.TextBox();
            this.LinkLabelSelectLogDir = new System.Windows.Forms.LinkLabel();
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
            this.NicePanel.Controls.Add(this.CheckBoxStartDetection);
            this.NicePanel.Controls.Add(this.CheckBoxInNotificationArea);
            this.NicePanel.Controls.Add(this.CheckBoxLogfiles);
            this.NicePanel.Controls.Add(this.LabelLogfilesLocation);
            this.NicePanel.Controls.Add(this.TextBoxLogfilesLocation);
            this.NicePanel.Controls.Add(this.LinkLabelSelectLogDir);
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
            this.NicePanel.HeaderText = LanguageMessages.GetString("FormGeneralSettings_Title");
            this.NicePanel.IsExpanded = true;
            this.NicePanel.Location = new System.Drawing.Point(0, 0);
            this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            this.NicePanel.Size = new System.Drawing.Size(440, 250);
            this.NicePanel.Style.ContainerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.NicePanel.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
            this.NicePanel.Style.ContainerStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.NicePanel.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.RoundRaised;
            this.NicePanel.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Bottom;
            this.NicePanel.Style.ContainerStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(232)))), ((int)(((byte)(252)))));
            this.NicePanel.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            this.NicePanel.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
            this.NicePanel.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Rectangular;
            this.NicePanel.Style.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            this.NicePanel.Style.HeaderStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            this.NicePanel.Style.HeaderStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            this.NicePanel.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.GradientHorizontal;
            this.NicePanel.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.NicePanel.Style.HeaderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            this.NicePanel.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            // 
            // CheckBoxStartDetection
            // 
            this.CheckBoxStartDetection.AutoSize = true;
            this.CheckBoxStartDetection.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxStartDetection.Location = new System.Drawing.Point(20, 45);
            this.CheckBoxStartDetection.Name = "CheckBoxStartDetection";
            this.CheckBoxStartDetection.TabIndex = 0;
            this.CheckBoxStartDetection.Text = LanguageMessages.GetString("FormGeneralSettings_CheckBoxStartDetection");
            this.CheckBoxStartDetection.UseVisualStyleBackColor = false;
            this.CheckBoxStartDetection.CheckedChanged += new System.EventHandler(this.CheckBoxStartDetection_CheckedChanged);
            // 
            // CheckBoxInNotificationArea
            // 
            this.CheckBoxInNotificationArea.AutoSize = true;
            this.CheckBoxInNotificationArea.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxInNotificationArea.Location = new System.Drawing.Point(20, 72);
            this.CheckBoxInNotificationArea.Name = "CheckBoxInNotificationArea";
            this.CheckBoxInNotificationArea.TabIndex = 1;
            this.CheckBoxInNotificationArea.Text = LanguageMessages.GetString("FormGeneralSettings_CheckBoxInNotificationArea");
            this.CheckBoxInNotificationArea.UseVisualStyleBackColor = false;
            // 
            // CheckBoxLogfiles
            // 
            this.CheckBoxLogfiles.AutoSize = true;
            this.CheckBoxLogfiles.BackColor = System.Drawing.Color.Transparent;
            this.CheckBoxLogfiles.Location = new System.Drawing.Point(20, 99);
            this.CheckBoxLogfiles.Name = "CheckBoxLogfiles";
            this.CheckBoxLogfiles.TabIndex = 2;
            this.CheckBoxLogfiles.Text = LanguageMessages.GetString("FormGeneralSettings_CheckBoxLogfiles");
            this.CheckBoxLogfiles.UseVisualStyleBackColor = false;
            this.CheckBoxLogfiles.CheckedChanged += new System.EventHandler(this.CheckBoxLogfiles_CheckedChanged);
            // 
            // LabelLogfilesLocation
            // 
            this.LabelLogfilesLocation.AutoSize = true;
            this.LabelLogfilesLocation.BackColor = System.Drawing.Color.Transparent;
            this.LabelLogfilesLocation.Location = new System.Drawing.Point(20, 130);
            this.LabelLogfilesLocation.Name = "LabelLogfilesLocation";
            this.LabelLogfilesLocation.TabIndex = 3;
            this.LabelLogfilesLocation.Text = LanguageMessages.GetString("FormGeneralSettings_LabelLogfilesLocation");
            // 
            // TextBoxLogfilesLocation
            // 
            this.TextBoxLogfilesLocation.Location = new System.Drawing.Point(20, 150);
            this.TextBoxLogfilesLocation.Name = "TextBoxLogfilesLocation";
            this.TextBoxLogfilesLocation.Size = new System.Drawing.Size(320, 20);
            this.TextBoxLogfilesLocation.TabIndex = 4;
            // 
            // LinkLabelSelectLogDir
            // 
            this.LinkLabelSelectLogDir.AutoSize = true;
            this.LinkLabelSelectLogDir.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabelSelectLogDir.Location = new System.Drawing.Point(350, 153);
            this.LinkLabelSelectLogDir.Name = "LinkLabelSelectLogDir";
            this.LinkLabelSelectLogDir.TabIndex = 5;
            this.LinkLabelSelectLogDir.TabStop = true;
            this.LinkLabelSelectLogDir.Text = LanguageMessages.GetString("FormGeneralSettings_LinkLabelSelectLogDir");
            this.LinkLabelSelectLogDir.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelSelectLogDir_LinkClicked);
            // 
            // ButtonOK
            // 
            this.ButtonOK.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonOK.Location = new System.Drawing.Point(235, 205);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(90, 26);
            this.ButtonOK.TabIndex = 6;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = false;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(330, 205);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(90, 26);
            this.ButtonCancel.TabIndex = 7;
            this.ButtonCancel.Text = LanguageMessages.GetString("Main_Cancel");
            this.ButtonCancel.UseVisualStyleBackColor = false;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FormGeneralSettings
            // 
            this.AcceptButton = this.ButtonOK;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(440, 250);
            this.Controls.Add(this.NicePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGeneralSettings";
            this.Text = LanguageMessages.GetString("FormGeneralSettings_Title");
            this.NicePanel.ResumeLayout(false);
            this.NicePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private void CheckBoxStartDetection_CheckedChanged(object sender, EventArgs e)
        {
            // The trial does not start detection by itself, so the choice is refused and left off.
            if (this.CheckBoxStartDetection.Checked && ReadAssemblyInfo.IsTrial)
            {
                MessageBox.Show(this, LanguageMessages.GetString("FormGeneralSettings_NoLicense"),
                    LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting Checked to false raises this handler again, but the condition is then
                // false, so it returns without a second message.
                this.CheckBoxStartDetection.Checked = false;
            }
        }

        private void CheckBoxLogfiles_CheckedChanged(object sender, EventArgs e)
        {
            this.TextBoxLogfilesLocation.Enabled = this.CheckBoxLogfiles.Checked;
            this.LinkLabelSelectLogDir.Enabled = this.CheckBoxLogfiles.Checked;
        }

        private void LinkLabelSelectLogDir_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                Dialog.Description = LanguageMessages.GetString("FormGeneralSettings_SelectLogDir");
                // The dialog starts from the typed path; if it is cancelled, the text box keeps
                // its old value.
                Dialog.SelectedPath = this.TextBoxLogfilesLocation.Text;

                if (Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.TextBoxLogfilesLocation.Text = Dialog.SelectedPath;
                }
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            UserSettingsVars.StartDetectionByStartApplication = this.CheckBoxStartDetection.Checked;
            UserSettingsVars.InNotificationArea = this.CheckBoxInNotificationArea.Checked;
            UserSettingsVars.Logfiles = this.CheckBoxLogfiles.Checked;
            // The location is stored even when log files are off, so the typed path is kept.
            UserSettingsVars.LogfilesLocation = this.TextBoxLogfilesLocation.Text;

            ApplicationMethods.SaveUserSettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back; the button's DialogResult is Cancel, so the caller sees
            // Cancel.
            this.Close();
        }
    }
}
