/*
 * Shows alarm status through an AlarmNoModulation object that is given ListViewStatus, and lets
 * the user cancel the alarm or hide the window. Alarm creates a new AlarmNoModulation only when
 * none exists or the current one has no active alarm; a repeated Alarm during an active alarm
 * reuses the current one. AlarmIsBack passes on the sound-back notice only while an alarm is
 * active. Whether either call beeps, and whether the sound-back notice hides the window, depends
 * on UserSettingsVars.
 */
using System;
using System.Windows.Forms;

using BriveLio.CalroTia.Version1_2.Application;
using BriveLio.CalroTia.Version1_2.Classes;
using static BriveLio.CalroTia.Version1_2.Application.Values;

namespace BriveLio.CalroTia.Version1_2.Forms
{
    /// <summary>
    /// The alarm window. FormMain creates it once and shows it on every alarm, so closing it only
    /// hides it.
    /// </summary>
    public class FormAlarm : Form
    {
        private System.ComponentModel.Container components = null;
        private PureComponents.NicePanel.NicePanel NicePanel;
        private ListView ListViewStatus;
        private ColumnHeader ColumnHeaderStatus;
        private Button ButtonCancelAlarm;
        private Button ButtonClose;

        // Created at the first alarm and again for each new alarm, because its constructor takes
        // the current SoundDeviceInput, which FormMain_Load or the sound card dialog may change.
        private AlarmNoModulation pAlarmNoModulation;

        public event EventHandler UserCancelAlarmEvent;

        public FormAlarm()
        {
            this.InitializeComponent();

            // This runs after InitializeComponent so that the localized text replaces the fixed
            // "Close window" set there.
            this.ButtonClose.Text = LanguageMessages.GetString("FormAlarm_CloseWindow");
        }

        public void Alarm()
        {
            // A finished alarm is replaced rather than reused, so each new alarm starts with a
            // fresh object.
            if (this.pAlarmNoModulation == null || !this.pAlarmNoModulation.AlarmStatus)
            {
                this.pAlarmNoModulation = new AlarmNoModulation(this.ListViewStatus);
            }

            this.pAlarmNoModulation.Alarm();

            if (UserSettingsVars.Beep)
            {
                System.Media.SystemSounds.Beep.Play();
            }
        }

        public void AlarmIsBack(bool pByPlanning)
        {
            // Like SoundBack itself, nothing happens when no alarm is active.
            if (this.pAlarmNoModulation == null || !this.pAlarmNoModulation.AlarmStatus)
            {
                return;
            }

            this.pAlarmNoModulation.SoundBack(pByPlanning);

            // BeepByModulation is a separate setting from Beep, so the start of an alarm and its
            // end can beep independently.
            if (UserSettingsVars.BeepByModulation)
            {
                System.Media.SystemSounds.Beep.Play();
            }

            if (UserSettingsVars.CloseWindowByModulation)
            {
                // Hide keeps the form and its AlarmNoModulation alive, so a later Alarm reuses
                // both.
                this.Hide();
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
            this.ListViewStatus = new System.Windows.Forms.ListView();
            this.ColumnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.ButtonCancelAlarm = new System.Windows.Forms.Button();
            this.ButtonClose = new System.Windows.Forms.Button();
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
            this.NicePanel.Controls.Add(this.ListViewStatus);
            this.NicePanel.Controls.Add(this.ButtonCancelAlarm);
            this.NicePanel.Controls.Add(this.ButtonClose);
            this.NicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NicePanel.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.NicePanel.FooterImage.Image = null;
            this.NicePanel.FooterText = "";
            this.NicePanel.FooterVisible = false;
            this.NicePanel.ForeColor = System.Drawing.Color.Black;
            this.NicePanel.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.NicePanel.HeaderImage.Image = null;
            this.NicePanel.HeaderText = LanguageMessages.GetString("FormAlarm_Title");
            this.NicePanel.IsExpanded = true;
            this.NicePanel.Location = new System.Drawing.Point(0, 0);
            this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            this.NicePanel.Size = new System.Drawing.Size(560, 330);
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
            // ListViewStatus
            // 
            this.ListViewStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderStatus});
            this.ListViewStatus.FullRowSelect = true;
            this.ListViewStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListViewStatus.Location = new System.Drawing.Point(15, 45);
            this.ListViewStatus.MultiSelect = false;
            this.ListViewStatus.Name = "ListViewStatus";
            this.ListViewStatus.Size = new System.Drawing.Size(530, 230);
            this.ListViewStatus.TabIndex = 0;
            this.ListViewStatus.UseCompatibleStateImageBehavior = false;
            this.ListViewStatus.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeaderStatus
            // 
            this.ColumnHeaderStatus.Text = "Status";
            this.ColumnHeaderStatus.Width = 505;
            // 
            // ButtonCancelAlarm
            // 
            this.ButtonCancelAlarm.BackColor = System.Drawing.Color.LightGray;
            this.ButtonCancelAlarm.Location = new System.Drawing.Point(15, 287);
            this.ButtonCancelAlarm.Name = "ButtonCancelAlarm";
            this.ButtonCancelAlarm.Size = new System.Drawing.Size(150, 28);
            this.ButtonCancelAlarm.TabIndex = 1;
            this.ButtonCancelAlarm.Text = LanguageMessages.GetString("FormAlarm_ButtonCancelAlarm");
            this.ButtonCancelAlarm.UseVisualStyleBackColor = false;
            this.ButtonCancelAlarm.Click += new System.EventHandler(this.ButtonCancelAlarm_Click);
            // 
            // ButtonClose
            // 
            this.ButtonClose.BackColor = System.Drawing.Color.LightGray;
            this.ButtonClose.Location = new System.Drawing.Point(395, 287);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(150, 28);
            this.ButtonClose.TabIndex = 2;
            this.ButtonClose.Text = "Close window";
            this.ButtonClose.UseVisualStyleBackColor = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // FormAlarm
            // 
            this.ClientSize = new System.Drawing.Size(560, 330);
            this.Controls.Add(this.NicePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAlarm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageMessages.GetString("FormAlarm_Title");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAlarm_FormClosing);
            this.NicePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void ButtonCancelAlarm_Click(object sender, EventArgs e)
        {
            // No AlarmNoModulation exists before the first Alarm. The event below is still raised
            // in that case, and the ?. operator skips it when nobody has subscribed.
            if (this.pAlarmNoModulation != null)
            {
                this.pAlarmNoModulation.CancelAlarm();
            }

            this.UserCancelAlarmEvent?.Invoke(this, EventArgs.Empty);
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void FormAlarm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hidden instead of disposed, so the next alarm can show the same window again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close is turned into Hide; other close reasons, such as application
                // exit or a Windows shutdown, still close the form.
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
