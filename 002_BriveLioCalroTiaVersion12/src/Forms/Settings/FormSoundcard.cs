/*
 * Lets the user pick a driver type and an input device for a recorder object that the caller
 * passes in. The device list is read from MMSoundSystemHelpers.SoundDevices. Changing the driver
 * type resets the recorder, initialises it for the new type, refills the list and records that a
 * reset happened. OK stores the listed type and the chosen device's Description, then saves them.
 * After a driver change, any close resets the recorder once more and reports TypeReset with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

using AudioSoundRecorderApi;
using BriveLio.CalroTia.Version1_2.Application;
using BriveLio.CalroTia.Version1_2.Classes;
using BriveLio.CalroTia.Version1_2.Helpers;
using static BriveLio.CalroTia.Version1_2.Application.Values;

namespace BriveLio.CalroTia.Version1_2.Forms.Settings
{
    /// <summary>
    /// Driver type and input device. Choosing another driver type re-initialises the recorder for
    /// that type to list its devices; only OK writes the choices back and saves them.
    /// </summary>
    public class FormSoundcard : Form
    {
        private System.ComponentModel.Container components = null;
        private PureComponents.NicePanel.NicePanel NicePanel;
        private Label LabelDriverType;
        private ComboBox ComboBoxDriverType;
        private Label LabelSource;
        private ComboBox ComboBoxSource;
        private Button ButtonOK;
        private Button ButtonCancel;

        /// <summary>
        /// Passed in by the caller; this form resets and re-initialises it but does not dispose it.
        /// </summary>
        private readonly AudioSoundRecorderApiObj pAudioRecorderApi;
        // The driver type whose devices MMSoundSystemHelpers.SoundDevices holds now.
        private TypeAudioDevice pListedType;
        /// <summary>
        /// Set on the first driver change and never cleared, so switching back to the saved type
        /// still counts as a reset and FormClosing still acts.
        /// </summary>
        private bool pEngineReset;

        /// <summary>
        /// True when the dialog re-initialised the recorder for another driver type. The recorder
        /// is then left reset, and FormMain must run SoundDetection.Init again.
        /// </summary>
        public bool TypeReset { get; private set; }

        public FormSoundcard(AudioSoundRecorderApiObj audioRecorderApi)
        {
            this.InitializeComponent();

            this.pAudioRecorderApi = audioRecorderApi;
            this.pListedType = UserSettingsVars.TypeAudio;
            this.LabelSource.Text = LanguageMessages.GetString("Main_SoundcardSource");

            // The items follow the order of TypeAudioDevice, so the index is the enum value.
            this.ComboBoxDriverType.SelectedIndex = (int)UserSettingsVars.TypeAudio;
            // Subscribing only after the first index is set means opening the dialog never calls
            // the handler. Even if it did, NewType would equal pListedType and the handler would
            // return.
            this.ComboBoxDriverType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDriverType_SelectedIndexChanged);
            this.FillSources();
        }

        private void FillSources()
        {
            // Clear also drops the selection, so if no device's Description matches the saved
            // input, SelectedItem stays null and OK refuses to close. With two matching devices,
            // the later one ends up selected.
            this.ComboBoxSource.Items.Clear();
            foreach (SoundDevice Device in MMSoundSystemHelpers.SoundDevices)
            {
                this.ComboBoxSource.Items.Add(Device);
                if (Device.Description == UserSettingsVars.SoundDeviceInput)
                {
                    this.ComboBoxSource.SelectedItem = Device;
                }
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
            this.LabelDriverType = new System.Windows.Forms.Label();
            this.ComboBoxDriverType = new System.Windows.Forms.ComboBox();
            this.LabelSource = new System.Windows.Forms.Label();
            this.ComboBoxSource = new System.Windows.Forms.ComboBox();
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
            this.NicePanel.Controls.Add(this.LabelDriverType);
            this.NicePanel.Controls.Add(this.ComboBoxDriverType);
            this.NicePanel.Controls.Add(this.LabelSource);
            this.NicePanel.Controls.Add(this.ComboBoxSource);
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
            this.NicePanel.HeaderText = LanguageMessages.GetString("Main_Soundcard");
            this.NicePanel.IsExpanded = true;
            this.NicePanel.Location = new System.Drawing.Point(0, 0);
            this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            this.NicePanel.Size = new System.Drawing.Size(440, 200);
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
            // LabelDriverType
            // 
            this.LabelDriverType.AutoSize = true;
            this.LabelDriverType.BackColor = System.Drawing.Color.Transparent;
            this.LabelDriverType.Location = new System.Drawing.Point(20, 42);
            this.LabelDriverType.Name = "LabelDriverType";
            this.LabelDriverType.TabIndex = 0;
            this.LabelDriverType.Text = LanguageMessages.GetString("FormSoundcard_LabelDriverType");
            // 
            // ComboBoxDriverType
            // 
            this.ComboBoxDriverType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxDriverType.Items.AddRange(new object[] {
            "DirectSound",
            "WASAPI",
            "ASIO"});
            this.ComboBoxDriverType.Location = new System.Drawing.Point(20, 60);
            this.ComboBoxDriverType.Name = "ComboBoxDriverType";
            this.ComboBoxDriverType.Size = new System.Drawing.Size(180, 21);
            this.ComboBoxDriverType.TabIndex = 1;
            // 
            // LabelSource
            // 
            this.LabelSource.AutoSize = true;
            this.LabelSource.BackColor = System.Drawing.Color.Transparent;
            this.LabelSource.Location = new System.Drawing.Point(20, 94);
            this.LabelSource.Name = "LabelSource";
            this.LabelSource.TabIndex = 2;
            this.LabelSource.Text = "Input:";
            // 
            // ComboBoxSource
            // 
            this.ComboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxSource.Location = new System.Drawing.Point(20, 112);
            this.ComboBoxSource.Name = "ComboBoxSource";
            this.ComboBoxSource.Size = new System.Drawing.Size(400, 21);
            this.ComboBoxSource.TabIndex = 3;
            // 
            // ButtonOK
            // 
            this.ButtonOK.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonOK.Location = new System.Drawing.Point(235, 158);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(90, 26);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = false;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(330, 158);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(90, 26);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = LanguageMessages.GetString("Main_Cancel");
            this.ButtonCancel.UseVisualStyleBackColor = false;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FormSoundcard
            // 
            this.AcceptButton = this.ButtonOK;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(440, 200);
            this.Controls.Add(this.NicePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSoundcard";
            this.Text = LanguageMessages.GetString("Main_Soundcard");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSoundcard_FormClosing);
            this.NicePanel.ResumeLayout(false);
            this.NicePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private void ComboBoxDriverType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TypeAudioDevice NewType = (TypeAudioDevice)this.ComboBoxDriverType.SelectedIndex;
            if (NewType == this.pListedType)
            {
                return;
            }

            // A second InitRecordingSystem answers ERR_ALREADY_INITIALIZED unless the engine is
            // reset first.
            this.pAudioRecorderApi.ResetEngine();
            this.pEngineReset = true;
            // pListedType is updated before the init result is known, so after a failed init it
            // still names the new type, and OK would save that type.
            this.pListedType = NewType;

            if (!MMSoundSystemHelpers.InitSoundSystem(this.pAudioRecorderApi, NewType))
            {
                MessageBox.Show(this, LanguageMessages.GetString("SoundcardSettings_WrongSoundcard"),
                    LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The list is refilled even when init failed, showing whatever SoundDevices holds
            // after that call.
            this.FillSources();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (this.ComboBoxSource.SelectedItem == null)
            {
                MessageBox.Show(this, LanguageMessages.GetString("SoundcardSettings_WrongSoundcardSource"),
                    LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // pListedType is stored rather than the saved TypeAudio, so a driver change made here
            // takes effect only through OK.
            UserSettingsVars.TypeAudio = this.pListedType;
            UserSettingsVars.SoundDeviceInput = ((SoundDevice)this.ComboBoxSource.SelectedItem).Description;

            ApplicationMethods.SaveUserSettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormSoundcard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without a driver change this does nothing: DialogResult stays OK from the OK button
            // or Cancel from the cancel button, and the recorder is left as it was.
            if (this.pEngineReset)
            {
                // The recorder was re-initialised here and no longer carries the detection's level
                // callback; reset it so that FormMain's SoundDetection.Init can set it up again for
                // the saved driver type. FormMain does that only on OK, so a cancel after a driver
                // change also answers OK, with the settings left as they were.
                this.pAudioRecorderApi.ResetEngine();
                this.TypeReset = true;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
