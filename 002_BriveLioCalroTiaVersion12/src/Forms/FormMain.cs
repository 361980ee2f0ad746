/*
 * Runs the main window of a sound-level monitor that raises an alarm on silence. It connects a
 * SoundDetection object to the level meters, timer display, status labels and light, builds the
 * menu, and sends menu commands to start or stop detection or to open modal settings dialogs. Load
 * sets up the sound system through the shared recorder API object, checks the stored input device
 * and may start detection at once; a fast UI timer then keeps the display current. Alarm and
 * sound-back events from the detector are moved onto the UI thread and passed to an alarm window.
 * In trial builds a one-second timer adds up detection time and stops detection at a limit.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using AudioSoundRecorderApi;
using PerpetuumSoft.Widgets;
using MenuControls;
using System.Text;
using System.Threading;
using BriveLio.CalroTia.Version1_2.Classes;
using BriveLio.CalroTia.Version1_2.Helpers;
using BriveLio.CalroTia.Version1_2.Application;
using BriveLio.CalroTia.Version1_2.Forms.Settings;
using BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm;
using BriveLio.CalroTia.Version1_2.Forms.Settings.Planning;
using PureComponents.NicePanel;
using BriveLio.CalroTia.Version1_2.Forms.NoLicense;
using static BriveLio.CalroTia.Version1_2.Application.Values;
using static BriveLio.CalroTia.Version1_2.Application.ApplicationDelegates;
using System.Timers;

namespace BriveLio.CalroTia.Version1_2.Forms
{
    public class FormMain : Form
    {
        /// <summary>
        /// Recorder API object shared by the detector's Init calls and the soundcard dialog; it is
        /// disposed together with the form.
        /// </summary>
        AudioSoundRecorderApiObj _audioRecorderApi = new AudioSoundRecorderApiObj();
        /// <summary>
        /// Detector that drives the meters, labels, light and timer display assigned in the
        /// constructor, and raises the silence and sound-back events handled below.
        /// </summary>
        SoundDetection pSoundDetectionMain = new SoundDetection();

        /// <summary>
        /// Counts detection time in trial builds only; otherwise it keeps this default instance,
        /// which has no Elapsed handler, so enabling it in Start/StopDetection does nothing.
        /// </summary>
        System.Timers.Timer tmrDetection = new System.Timers.Timer();
        /// <summary>
        /// Detection time accumulated in one-second steps by tmrDetection_Elapsed; StartDetection
        /// refuses to start once it reaches the runtime limit.
        /// </summary>
        TimeSpan mTimeDetectionForNoLic = new TimeSpan(0);

        #region Initializing, disposing and shutdown code

        public FormMain()
        {
            InitializeComponent();            

            LabelStatusText.Text = string.Empty;
            LabelStatusText2.Text = string.Empty;
            this.Text = this.ProductName;
            notifyIcon1.BalloonTipText = "";

            // The detector raises these events from outside the UI thread, which is why both
            // handlers marshal through Invoke.
            pSoundDetectionMain.NoSoundAlarm += new NoSoundAlarm(pSoundDetectionMain_NoSoundAlarm);
            pSoundDetectionMain.SoundBack += new SoundBack(pSoundDetectionMain_SoundBack);
            // The detector writes directly into these controls, so they must exist
            // (InitializeComponent above) before any Init or Start call.
            pSoundDetectionMain.AxLevelMeterLeft = AdvancedLevelLeft;
            pSoundDetectionMain.AxLevelMeterRight = AdvancedLevelRight;
            pSoundDetectionMain.DisplayTimer = DigitalLED;
            pSoundDetectionMain.LabelStatus = LabelStatusText;
            pSoundDetectionMain.LabelStatus2 = LabelStatusText2;
            pSoundDetectionMain.DetectionLight = DetectionLight;

            // RefreshShowControls enables and disables entries by index (0 = Start, 1 = Stop in
            // the first menu), so the order in which this menu and its first two items are added
            // must stay as it is.
            FlatMenuItem menuGeneral = new FlatMenuItem();
            menuGeneral.Text = LanguageMessages.GetString($"{this.Name}_Menu_General");
            menuGeneral.MenuItems.Add(LanguageMessages.GetString($"{this.Name}_Menu_General_StartDetection"), new EventHandler(StartDetection));
            menuGeneral.MenuItems.Add(LanguageMessages.GetString($"{this.Name}_Menu_General_StopDetection"), new EventHandler(StopDetection));
            menuGeneral.MenuItems.AddSeparator();
            menuGeneral.MenuItems.Add(LanguageMessages.GetString($"{this.Name}_Menu_General_CloseApp"), new EventHandler(CloseProgram));
            this.MainMenuBar.MenuItems.Add(menuGeneral);

            FlatMenuItem menuSettings = new FlatMenuItem();
            menuSettings.Text = LanguageMessages.GetString($"{this.Name}_Menu_Settings");
            menuSettings.MenuItems.Add(LanguageMessages.GetString($"{this.Name}_Menu_Settings_General"), new EventHandler(this.ShowFormSettingsGeneral));
            menuSettings.MenuItems.Add(LanguageMessages.GetString($"{this.Name}_Menu_Settings_Soundcard"), new EventHandler(this.ShowFormSoundcard));
            menuSettings.MenuItems.AddSeparator();
            menuSettings.MenuItems.Add(LanguageMessages.GetString($"{this.Name}_Menu_Settings_Silence"), new EventHandler(this.ShowFormSilentSettings));
            menuSettings.MenuItems.Add(LanguageMessages.GetString($"{this.Name}_Menu_Settings_Alarm"), new EventHandler(this.ShowFormModulationSettingsMain));
            menuSettings.MenuItems.AddSeparator();
            menuSettings.MenuItems.Add(LanguageMessages.GetString($"{this.Name}_Menu_Settings_Planning"), new EventHandler(this.ShowFormPlanning));
            this.MainMenuBar.MenuItems.Add(menuSettings);

            FlatMenuItem menuInfo = new FlatMenuItem();
            menuInfo.Text = LanguageMessages.GetString($"{this.Name}_Menu_Info");
            menuInfo.Click += InfoMenu_Click;
            this.MainMenuBar.MenuItems.Add(menuInfo);

            LabelCopyright.Text = $"v{ReadAssemblyInfo.AssemblyVersion()} JalleRio";

            // The alarm window is created once and reused for every alarm; cancelling it resets
            // the detector's counters.
            formAlarm = new FormAlarm();
            formAlarm.UserCancelAlarmEvent += formAlarm_UserCancelAlarmEvent;

            // AutoReset makes Elapsed fire every 1000 ms until detection stops or the limit is
            // reached; each tick adds exactly one second to mTimeDetectionForNoLic.
            if (ReadAssemblyInfo.IsTrial)
            {
                tmrDetection = new System.Timers.Timer(1000);
                tmrDetection.Elapsed += new ElapsedEventHandler(tmrDetection_Elapsed);
                tmrDetection.AutoReset = true;
            }

            Classes.Logfiles.AddMessage(LanguageMessages.GetString($"General_ApplicationStarting"));
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Mono raises Load again when ShowInTaskbar recreates the window (restore from the tray);
            // timer1 runs from the first Load on, so nothing is initialised twice.
            if (timer1.Enabled)
            {
                return;
            }
            // If the sound system cannot be set up, the form closes before timer1 is started, so
            // nothing else in Load runs.
            if (!pSoundDetectionMain.Init(_audioRecorderApi))
            {
                MessageBox.Show(this, "The application cannot initialize the sound system or haven't access. " + Environment.NewLine + "Please check your audio configuration. ",
                                this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.Close();
                return;
            }
            // With no device present, a warning is shown but the form stays open; the display
            // timer still starts and auto-start is skipped because the flag below is false.
            bool lSoundcardsAvailable = MMSoundSystemHelpers.SoundDevices.Any();
            if (!lSoundcardsAvailable)
            {
                MessageBox.Show(this, LanguageMessages.GetString($"{this.Name}_NoSoundcard") + "\r\n\r\n" + LanguageMessages.GetString("General_ApplicationClose"),
                                this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // A stored device name that matches no current device's Description is cleared and
                // saved, so the default-device branch below then replaces it.
                if (!string.IsNullOrWhiteSpace(UserSettingsVars.SoundDeviceInput))
                {
                    if (MMSoundSystemHelpers.SoundDevices.All(sd => sd.Description != UserSettingsVars.SoundDeviceInput))
                    {
                        MessageBox.Show(this, LanguageMessages.GetString($"{this.Name}_PrevSelectedSCNotAvail"),
                            ReadAssemblyInfo.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        UserSettingsVars.SoundDeviceInput = string.Empty;
                        ApplicationMethods.SaveUserSettings();
                    }
                }

                // Covers both a first run and a device cleared just above; the default input
                // device becomes the selected one for this session.
                if (string.IsNullOrWhiteSpace(UserSettingsVars.SoundDeviceInput))
                {
                    SoundDevice defDevice = MMSoundSystemHelpers.DefaultInputSoundDevice(_audioRecorderApi);
                    UserSettingsVars.SoundDeviceInput = defDevice.ToString();
                }
            }

            // Enabling timer1 last is what the guard at the top of Load relies on to detect a
            // second Load.
            RefreshShowControls();
            timer1.Enabled = true;

            // Auto-start needs a device present, the user setting on and a non-trial build; trial
            // users always start detection by hand.
            if ((lSoundcardsAvailable) && (UserSettingsVars.StartDetectionByStartApplication) && (!ReadAssemblyInfo.IsTrial))
            {
                StartDetection(this, new EventArgs());
            }
        }

        /// <summary>
        /// Disposes the recorder API along with designer components only on an explicit Dispose,
        /// not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Release the resources
                _audioRecorderApi.Dispose();
                _audioRecorderApi = null;

                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            ContainerImage containerImage1 = new ContainerImage();
            HeaderImage headerImage1 = new HeaderImage();
            HeaderImage headerImage2 = new HeaderImage();
            PanelStyle panelStyle1 = new PanelStyle();
            ContainerStyle containerStyle1 = new ContainerStyle();
            PanelHeaderStyle panelHeaderStyle1 = new PanelHeaderStyle();
            PanelHeaderStyle panelHeaderStyle2 = new PanelHeaderStyle();
            FlatMenuItemList flatMenuItemList1 = new FlatMenuItemList();
            this.AdvancedLevelRight = new PerpetuumSoft.Widgets.AdvancedLevel();
            this.DigitalLED = new PerpetuumSoft.Widgets.DigitalLED();
            this.DetectionLight = new PerpetuumSoft.Widgets.Light();
            this.LabelCopyright = new System.Windows.Forms.Label();
            this.PanelInformation = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.LabelStatusText2 = new System.Windows.Forms.Label();
            this.LabelSoundcardText = new System.Windows.Forms.Label();
            this.LabelAlarmText = new System.Windows.Forms.Label();
            this.LabelStatusText = new System.Windows.Forms.Label();
            this.LabelSoundcardInfo = new System.Windows.Forms.Label();
            this.LabelByAlarm = new System.Windows.Forms.Label();
            this.LabelStatus = new System.Windows.Forms.Label();
            this.LabelLevelRight = new System.Windows.Forms.Label();
            this.LabelLevelLeft = new System.Windows.Forms.Label();
            this.NicePanelGeneral = new PureComponents.NicePanel.NicePanel();
            this.MainMenuBar = new MenuControls.FlatMenuBar();
            this.AdvancedLevelLeft = new PerpetuumSoft.Widgets.AdvancedLevel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.PanelInformation.SuspendLayout();
            this.NicePanelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // AdvancedLevelRight
            // 
            this.AdvancedLevelRight.BackColor = System.Drawing.Color.Transparent;
            this.AdvancedLevelRight.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.AdvancedLevelRight.EndColor = System.Drawing.Color.Lime;
            this.AdvancedLevelRight.IndicatorOnly = true;
            this.AdvancedLevelRight.Labels = new string[0];
            this.AdvancedLevelRight.LabelsCount = 4;
            this.AdvancedLevelRight.LabelsPosition = PerpetuumSoft.Widgets.SliderElementsPosition.SliderRight;
            resources.ApplyResources(this.AdvancedLevelRight, "AdvancedLevelRight");
            this.AdvancedLevelRight.Maximum = 0;
            this.AdvancedLevelRight.MiddleColor = System.Drawing.Color.Lime;
            this.AdvancedLevelRight.Minimum = -90;
            this.AdvancedLevelRight.Name = "AdvancedLevelRight";
            this.AdvancedLevelRight.ScaleColor = System.Drawing.Color.LightCoral;
            this.AdvancedLevelRight.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            this.AdvancedLevelRight.TabStop = false;
            this.AdvancedLevelRight.TicksCount = 1;
            this.AdvancedLevelRight.TicksLenght = 5;
            this.AdvancedLevelRight.TicksPosition = PerpetuumSoft.Widgets.SliderElementsPosition.SliderRight;
            this.AdvancedLevelRight.TicksSubDivisionsCount = 10;
            this.AdvancedLevelRight.Value = -90;
            this.AdvancedLevelRight.WarningColor = System.Drawing.Color.White;
            this.AdvancedLevelRight.WarningValue = -20;
            // 
            // DigitalLED
            // 
            this.DigitalLED.BackColor = System.Drawing.Color.Black;
            this.DigitalLED.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Raised;
            this.DigitalLED.Digits.DigitHeight = 18;
            this.DigitalLED.Digits.DigitSpace = 2;
            this.DigitalLED.Digits.DigitWidth = 10;
            resources.ApplyResources(this.DigitalLED, "DigitalLED");
            this.DigitalLED.Name = "DigitalLED";
            this.DigitalLED.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            this.DigitalLED.Click += new System.EventHandler(this.DigitalLED_Click);
            // 
            // DetectionLight
            // 
            this.DetectionLight.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Raised;
            resources.ApplyResources(this.DetectionLight, "DetectionLight");
            this.DetectionLight.Name = "DetectionLight";
            this.DetectionLight.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            // 
            // LabelCopyright
            // 
            this.LabelCopyright.BackColor = System.Drawing.Color.Transparent;
            this.LabelCopyright.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.LabelCopyright, "LabelCopyright");
            this.LabelCopyright.ForeColor = System.Drawing.Color.White;
            this.LabelCopyright.Name = "LabelCopyright";
            this.LabelCopyright.Click += new System.EventHandler(this.LabelCopyright_Click);
            // 
            // PanelInformation
            // 
            this.PanelInformation.BackColor = System.Drawing.Color.Transparent;
            this.PanelInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelInformation.Controls.Add(this.label1);
            this.PanelInformation.Controls.Add(this.LabelStatusText2);
            this.PanelInformation.Controls.Add(this.LabelSoundcardText);
            this.PanelInformation.Controls.Add(this.LabelAlarmText);
            this.PanelInformation.Controls.Add(this.LabelStatusText);
            this.PanelInformation.Controls.Add(this.LabelSoundcardInfo);
            this.PanelInformation.Controls.Add(this.LabelByAlarm);
            this.PanelInformation.Controls.Add(this.LabelStatus);
            resources.ApplyResources(this.PanelInformation, "PanelInformation");
            this.PanelInformation.Name = "PanelInformation";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.LightYellow;
            this.label1.Name = "label1";
            // 
            // LabelStatusText2
            // 
            resources.ApplyResources(this.LabelStatusText2, "LabelStatusText2");
            this.LabelStatusText2.ForeColor = System.Drawing.Color.Yellow;
            this.LabelStatusText2.Name = "LabelStatusText2";
            // 
            // LabelSoundcardText
            // 
            resources.ApplyResources(this.LabelSoundcardText, "LabelSoundcardText");
            this.LabelSoundcardText.ForeColor = System.Drawing.Color.LightYellow;
            this.LabelSoundcardText.Name = "LabelSoundcardText";
            // 
            // LabelAlarmText
            // 
            resources.ApplyResources(this.LabelAlarmText, "LabelAlarmText");
            this.LabelAlarmText.ForeColor = System.Drawing.Color.LightYellow;
            this.LabelAlarmText.Name = "LabelAlarmText";
            // 
            // LabelStatusText
            // 
            resources.ApplyResources(this.LabelStatusText, "LabelStatusText");
            this.LabelStatusText.ForeColor = System.Drawing.Color.LightYellow;
            this.LabelStatusText.Name = "LabelStatusText";
            // 
            // LabelSoundcardInfo
            // 
            resources.ApplyResources(this.LabelSoundcardInfo, "LabelSoundcardInfo");
            this.LabelSoundcardInfo.ForeColor = System.Drawing.Color.LightYellow;
            this.LabelSoundcardInfo.Name = "LabelSoundcardInfo";
            // 
            // LabelByAlarm
            // 
            resources.ApplyResources(this.LabelByAlarm, "LabelByAlarm");
            this.LabelByAlarm.ForeColor = System.Drawing.Color.LightYellow;
            this.LabelByAlarm.Name = "LabelByAlarm";
            // 
            // LabelStatus
            // 
            resources.ApplyResources(this.LabelStatus, "LabelStatus");
            this.LabelStatus.ForeColor = System.Drawing.Color.LightYellow;
            this.LabelStatus.Name = "LabelStatus";
            // 
            // LabelLevelRight
            // 
            this.LabelLevelRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LabelLevelRight, "LabelLevelRight");
            this.LabelLevelRight.ForeColor = System.Drawing.Color.White;
            this.LabelLevelRight.Name = "LabelLevelRight";
            // 
            // LabelLevelLeft
            // 
            this.LabelLevelLeft.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.LabelLevelLeft, "LabelLevelLeft");
            this.LabelLevelLeft.ForeColor = System.Drawing.Color.White;
            this.LabelLevelLeft.Name = "LabelLevelLeft";
            // 
            // NicePanelGeneral
            // 
            this.NicePanelGeneral.BackColor = System.Drawing.Color.Transparent;
            this.NicePanelGeneral.CloseButton = true;
            this.NicePanelGeneral.CollapseButton = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.NoArt;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = ((byte)(50));
            this.NicePanelGeneral.ContainerImage = containerImage1;
            this.NicePanelGeneral.ContextMenuButton = false;
            this.NicePanelGeneral.Controls.Add(this.MainMenuBar);
            this.NicePanelGeneral.Controls.Add(this.AdvancedLevelLeft);
            this.NicePanelGeneral.Controls.Add(this.DetectionLight);
            this.NicePanelGeneral.Controls.Add(this.LabelCopyright);
            this.NicePanelGeneral.Controls.Add(this.PanelInformation);
            this.NicePanelGeneral.Controls.Add(this.AdvancedLevelRight);
            this.NicePanelGeneral.Controls.Add(this.LabelLevelRight);
            this.NicePanelGeneral.Controls.Add(this.LabelLevelLeft);
            this.NicePanelGeneral.Controls.Add(this.DigitalLED);
            resources.ApplyResources(this.NicePanelGeneral, "NicePanelGeneral");
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.NoArt;
            headerImage1.Image = null;
            this.NicePanelGeneral.FooterImage = headerImage1;
            this.NicePanelGeneral.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.NicePanelGeneral.FooterVisible = false;
            this.NicePanelGeneral.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.NoArt;
            headerImage2.Image = null;
            this.NicePanelGeneral.HeaderImage = headerImage2;
            this.NicePanelGeneral.HeaderText = "PELLAREL Silence Detection";
            this.NicePanelGeneral.IsExpanded = true;
            this.NicePanelGeneral.MinimizeButton = true;
            this.NicePanelGeneral.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
            this.NicePanelGeneral.Name = "NicePanelGeneral";
            this.NicePanelGeneral.OriginalFooterVisible = false;
            this.NicePanelGeneral.OriginalHeight = 0;
            this.NicePanelGeneral.Resizable = false;
            containerStyle1.BackColor = System.Drawing.Color.DimGray;
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Flat;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.TopLeft;
            containerStyle1.FadeColor = System.Drawing.Color.LightSlateGray;
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Plain;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Regular;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Plain;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.NicePanelGeneral.Style = panelStyle1;
            // 
            // MainMenuBar
            // 
            this.MainMenuBar.BackGradientColor = new MenuControls.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(121)))), ((int)(((byte)(123))))), System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(121)))), ((int)(((byte)(123))))), System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            this.MainMenuBar.BorderColor = System.Drawing.Color.Transparent;
            this.MainMenuBar.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(151)))), ((int)(((byte)(165)))));
            resources.ApplyResources(this.MainMenuBar, "MainMenuBar");
            this.MainMenuBar.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.MainMenuBar.HoverFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuBar.HoverTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.MainMenuBar.MenuItems = flatMenuItemList1;
            this.MainMenuBar.Name = "MainMenuBar";
            this.MainMenuBar.ParentMenu = null;
            this.MainMenuBar.ParentMenuItem = null;
            this.MainMenuBar.SeparatorColor = System.Drawing.Color.Gainsboro;
            this.MainMenuBar.TabStop = false;
            this.MainMenuBar.TextColor = System.Drawing.Color.Gainsboro;
            // 
            // AdvancedLevelLeft
            // 
            this.AdvancedLevelLeft.BackColor = System.Drawing.Color.Transparent;
            this.AdvancedLevelLeft.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.None;
            this.AdvancedLevelLeft.EndColor = System.Drawing.Color.Lime;
            this.AdvancedLevelLeft.IndicatorOnly = true;
            this.AdvancedLevelLeft.Labels = new string[0];
            this.AdvancedLevelLeft.LabelsCount = 4;
            this.AdvancedLevelLeft.LabelsPosition = PerpetuumSoft.Widgets.SliderElementsPosition.SliderLeft;
            resources.ApplyResources(this.AdvancedLevelLeft, "AdvancedLevelLeft");
            this.AdvancedLevelLeft.Maximum = 0;
            this.AdvancedLevelLeft.MiddleColor = System.Drawing.Color.Lime;
            this.AdvancedLevelLeft.Minimum = -90;
            this.AdvancedLevelLeft.Name = "AdvancedLevelLeft";
            this.AdvancedLevelLeft.ScaleColor = System.Drawing.Color.LightCoral;
            this.AdvancedLevelLeft.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIA" +
    "ACEAAB7AACGAACHAACOAACHAA}";
            this.AdvancedLevelLeft.TabStop = false;
            this.AdvancedLevelLeft.TicksCount = 1;
            this.AdvancedLevelLeft.TicksLenght = 5;
            this.AdvancedLevelLeft.TicksPosition = PerpetuumSoft.Widgets.SliderElementsPosition.SliderRight;
            this.AdvancedLevelLeft.TicksSubDivisionsCount = 10;
            this.AdvancedLevelLeft.Value = -90;
            this.AdvancedLevelLeft.WarningColor = System.Drawing.Color.White;
            this.AdvancedLevelLeft.WarningValue = -20;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.NicePanelGeneral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.PanelInformation.ResumeLayout(false);
            this.NicePanelGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Attributes

        private AdvancedLevel AdvancedLevelRight;
        private DigitalLED DigitalLED;
        private System.Windows.Forms.Panel PanelInformation;
        private System.Windows.Forms.Label LabelStatus;
        private System.Windows.Forms.Label LabelByAlarm;
        private System.Windows.Forms.Label LabelSoundcardInfo;
        private System.Windows.Forms.Label LabelCopyright;
        private System.Windows.Forms.Label LabelStatusText;
        private System.Windows.Forms.Label LabelAlarmText;
        private System.Windows.Forms.Label LabelSoundcardText;
        private Light DetectionLight;
        private PureComponents.NicePanel.NicePanel NicePanelGeneral;
        private FormAlarm formAlarm;
        private System.Windows.Forms.Label LabelLevelRight;
        private System.Windows.Forms.Label LabelLevelLeft;
        private AdvancedLevel AdvancedLevelLeft;
        private FlatMenuBar MainMenuBar;
        private System.Windows.Forms.Label LabelStatusText2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        /// <summary>
        /// Windows message sent when the session is ending; WndProc uses it to skip the quit
        /// confirmation.
        /// </summary>
        private static int WM_QUERYENDSESSION = 0x11;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        #endregion

        #region Methods and events

        //Delegate with Invoke for thread issues
        private void RefreshShowControls()
        {
            // Can be reached from the trial timer's worker thread through StopDetection, so the
            // call is re-run on the UI thread via Invoke.
            if (this.InvokeRequired)
            {
                //Marshaling the call to the UI thread with Delegate
                DefaultThreadSafeCallBack lCallBack = new DefaultThreadSafeCallBack(RefreshShowControls);
                this.Invoke(lCallBack);
            }
            else
            {
                // While detection runs, each refresh also restarts the detector's counters, so
                // changed settings apply from a clean start.
                if (pSoundDetectionMain.Busy) pSoundDetectionMain.ResetCounters();

                LabelStatusText.ForeColor = Color.LightYellow;
                if (pSoundDetectionMain.Busy)
                    LabelStatusText.Text = LanguageMessages.GetString($"{this.Name}_DetectionActive");
                else
                    LabelStatusText.Text = LanguageMessages.GetString($"{this.Name}_DetectionDeactive");
                LabelStatusText2.Text = string.Empty;
                notifyIcon1.BalloonTipText = LabelStatusText.Text;

                // Builds a comma-separated list of enabled actions in fixed order; e.g. e-mail and
                // SMS on, run off gives "E-mail, SMS", and none enabled shows the localized
                // no-action text.
                string lTextAlarms = "";
                if (UserSettingsVars.EmailBySilence) lTextAlarms = "E-mail";
                if (UserSettingsVars.SMSBySilence)
                {
                    if (lTextAlarms != "")
                        lTextAlarms = lTextAlarms + ", SMS";
                    else
                        lTextAlarms = "SMS";
                }
                if (UserSettingsVars.RunBySilence)
                {
                    if (lTextAlarms != "")
                        lTextAlarms = lTextAlarms + ", " + LanguageMessages.GetString($"{this.Name}_RunProgram");
                    else
                        lTextAlarms = LanguageMessages.GetString($"{this.Name}_RunProgram");
                }
                if (lTextAlarms == "")
                    LabelAlarmText.Text = LanguageMessages.GetString($"{this.Name}_NoAction");
                else
                    LabelAlarmText.Text = lTextAlarms;

                // The meters run from -90 to 0; the silence threshold, e.g. -40, is drawn as the
                // warning mark on both channels.
                AdvancedLevelLeft.WarningValue = UserSettingsVars.DbSilent;
                AdvancedLevelRight.WarningValue = UserSettingsVars.DbSilent;
                LabelSoundcardText.Text = UserSettingsVars.SoundDeviceInput;

                // Only one of Start and Stop is enabled at a time, matching the detector's Busy
                // state.
                if (pSoundDetectionMain.Busy)
                {
                    MainMenuBar.MenuItems.GetAt(0).MenuItems.GetAt(0).Enabled = false;   //Start
                    MainMenuBar.MenuItems.GetAt(0).MenuItems.GetAt(1).Enabled = true;    //Stop
                }
                else
                {
                    MainMenuBar.MenuItems.GetAt(0).MenuItems.GetAt(0).Enabled = true;    //Start
                    MainMenuBar.MenuItems.GetAt(0).MenuItems.GetAt(1).Enabled = false;   //Stop
                }
            }
        }

        /// <summary>
        /// Shared by the menu, Load's auto-start and nothing else; the time check is applied before
        /// any hardware access.
        /// </summary>
        private void StartDetection(object sender, System.EventArgs e)
        {
            // Outside trial builds the counter stays at zero, since only the trial timer advances
            // it.
            if (mTimeDetectionForNoLic >= RunTimeVars.WithoutLicensingDurationDetection)
            {
                MessageBox.Show(this, LanguageMessages.GetString($"{this.Name}_NotStartLicTimerUp"),
                    LanguageMessages.GetString("Main_Error"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A null result means the detector started; any other string is an error description
            // shown to the user.
            string lResult = pSoundDetectionMain.Start();
            if (lResult != null)
            {
                MessageBox.Show(this, "Cannot start because hardware isn't ready." + Environment.NewLine
                                    + Environment.NewLine + lResult,
                                this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                RefreshShowControls();

                // The trial counter only runs while detection is active, so paused time is not
                // counted.
                if (tmrDetection != null)
                {
                    tmrDetection.Enabled = true;
                }

                Classes.Logfiles.AddMessage(LanguageMessages.GetString($"Detection_DetectionStarted"));
                Classes.Logfiles.AddMessage("... " + LanguageMessages.GetString("Main_Soundcard") + ": " + UserSettingsVars.SoundDeviceInput);
            }

        }

        /// <summary>
        /// Also called from FormMain_Closing and from the trial timer's worker thread;
        /// RefreshShowControls handles the thread switch.
        /// </summary>
        private void StopDetection(object sender, System.EventArgs e)
        {
            pSoundDetectionMain.Stop();
            RefreshShowControls();

            if (tmrDetection != null)
            {
                tmrDetection.Enabled = false;
            }

            Classes.Logfiles.AddMessage(LanguageMessages.GetString($"Detection_DetectionStopped"));
        }

        private void CloseProgram(object sender, System.EventArgs e)
        {
            Close();
        }

        //Clicking the logo should navigate to the website
        private void LabelCopyright_Click(object sender, EventArgs e)
        {
            ApplicationMethods.GoToWebsiteJalleRio(true);
        }

        //Event handler, when called, will be initiated by an object outside of the main thread.
        //You can never access UI elements from a worker thread, though you can just call this.Invoke:
        //This is a thread-safe method to Invoke and execute an UI event safely
        private void pSoundDetectionMain_NoSoundAlarm()
        {
            if (this.InvokeRequired)
            {
                //Marshaling the call to the UI thread with Delegate
                DefaultThreadSafeCallBack lCallBack = new DefaultThreadSafeCallBack(pSoundDetectionMain_NoSoundAlarm);
                this.Invoke(lCallBack);
                return;
            }

            formAlarm.Show();
            formAlarm.Alarm();
        }

        /// <summary>
        /// Invoke needs an explicit argument array here because the callback takes the planning
        /// flag.
        /// </summary>
        private void pSoundDetectionMain_SoundBack(bool pByPlanning)
        {
            if (this.InvokeRequired)
            {
                //Marshaling the call to the UI thread with Delegate
                pSoundDetectionMain_SoundBackCallback lCallBack = new pSoundDetectionMain_SoundBackCallback(pSoundDetectionMain_SoundBack);
                this.Invoke(lCallBack, new object[] { pByPlanning });
                return;
            }

            formAlarm.AlarmIsBack(pByPlanning);
        }

        /// <summary>
        /// When detection is running the user must confirm quitting; answering No cancels the
        /// close.
        /// </summary>
        private void FormMain_Closing(Object sender, CancelEventArgs e)
        {
            if (pSoundDetectionMain.Busy)
            {
                // During a system shutdown no dialog is shown, and detection is stopped straight
                // away so the session can end.
                if (!MainEntry.SystemIsShuttingDown)
                {
                    if (MessageBox.Show(this, LanguageMessages.GetString($"{this.Name}_StillDetectionByQuit"),
                        ReadAssemblyInfo.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                StopDetection(this, new EventArgs());
            }
            Classes.Logfiles.AddMessage(LanguageMessages.GetString("Application_Quit"));
        }

        private void ShowFormSettingsGeneral(Object sender, EventArgs e)
        {
            using (FormGeneralSettings f = new FormGeneralSettings())
            {
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Changing devices is refused while detection runs; on OK the counters are reset and the
        /// labels show the new device.
        /// </summary>
        private void ShowFormSoundcard(Object sender, EventArgs e)
        {
            if (pSoundDetectionMain.Busy)
            {
                MessageBox.Show(this, LanguageMessages.GetString($"{this.Name}_FirstStopDetection"),
                    LanguageMessages.GetString("Main_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (FormSoundcard f = new FormSoundcard(_audioRecorderApi))
            {
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    pSoundDetectionMain.ResetCounters();
                    RefreshShowControls();
                    
                    // When the dialog reports a reset, the sound system is set up again with the
                    // same recorder API object.
                    if (f.TypeReset)
                    {
                        pSoundDetectionMain.Init(_audioRecorderApi);
                    }
                }
            }
        }

        /// <summary>
        /// This dialog and the two that follow cannot be opened while an alarm is active.
        /// </summary>
        private void ShowFormSilentSettings(Object sender, EventArgs e)
        {
            if (pSoundDetectionMain.Alarm)
            {
                MessageBox.Show(this, LanguageMessages.GetString($"{this.Name}_CannotChangeSettingsByAlarm"),
                    LanguageMessages.GetString("Main_Prohibited"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (FormSilentSettings f = new FormSilentSettings())
            {
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    pSoundDetectionMain.ResetCounters();
                    RefreshShowControls();
                }
            }
        }

        private void ShowFormModulationSettingsMain(Object sender, EventArgs e)
        {
            if (pSoundDetectionMain.Alarm)
            {
                MessageBox.Show(this, LanguageMessages.GetString($"{this.Name}_CannotChangeSettingsByAlarm"),
                    LanguageMessages.GetString("Main_Prohibited"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (FormModulationSettingsMain f = new FormModulationSettingsMain())
            {
                f.StartPosition = FormStartPosition.CenterParent;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    RefreshShowControls();
                }
            }
        }

        /// <summary>
        /// The planning dialog is handled like the other settings dialogs, except that it always
        /// refreshes after it closes.
        /// </summary>
        private void ShowFormPlanning(Object sender, EventArgs e)
        {
            if (pSoundDetectionMain.Alarm)
            {
                MessageBox.Show(this, LanguageMessages.GetString($"{this.Name}_CannotChangeSettingsByAlarm"),
                    LanguageMessages.GetString("Main_Prohibited"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (FormCalendar f = new FormCalendar())
            {
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(this);
                // Reloads and refreshes whatever the dialog result is, because the schedule may
                // change even when the dialog is closed.
                pSoundDetectionMain.ResetCounters();
                RefreshShowControls();
            }
        }

        /// <summary>
        /// Cancelling in the alarm window restarts silence counting from zero rather than stopping
        /// detection.
        /// </summary>
        private void formAlarm_UserCancelAlarmEvent(object sender, EventArgs e)
        {
            pSoundDetectionMain.ResetCounters();
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, not the UI thread, so everything it triggers here
        /// runs off the UI thread.
        /// </summary>
        private void tmrDetection_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A pool thread does not take on the UI thread's culture; both cultures are set from
            // the Language setting for the code that follows on this thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(UserSettingsVars.Language);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(UserSettingsVars.Language);

            // E.g. after 90 ticks the counter is 90 seconds; once it reaches the limit, detection
            // stops and further starts are refused.
            mTimeDetectionForNoLic = mTimeDetectionForNoLic.Add(new TimeSpan(0, 0, 1));

            if (mTimeDetectionForNoLic >= RunTimeVars.WithoutLicensingDurationDetection)
            {
                //stop detection
                StopDetection(this, new EventArgs());
                tmrDetection.Stop();

                // Shown modally without an owner and disposed by hand once it closes.
                FormNoLicensingAfterDetection f = new FormNoLicensingAfterDetection();
                f.ShowDialog();
                f.Dispose();
            }
        }

        private void InfoMenu_Click(Object sender, System.EventArgs e)
        {
            using (FormInfo f = new FormInfo())
            {
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Clicking the time display restarts the detector's counters by hand.
        /// </summary>
        private void DigitalLED_Click(object sender, EventArgs e)
        {
            pSoundDetectionMain.ResetCounters();
        }

        /// <summary>
        /// The shutdown flag is set before base processing so that a Closing event raised during
        /// the session end already sees it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION)
            {
                MainEntry.SystemIsShuttingDown = true;
            }
            base.WndProc(ref m);
        }

        #region Notification in system tray

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
            notifyIcon1.Visible = false;
        }

        /// <summary>
        /// Moving to the notification area happens only if the user enabled it; otherwise
        /// minimising behaves as usual.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                if (UserSettingsVars.InNotificationArea)
                {
                    notifyIcon1.Visible = true;
                    // Shows the balloon for 3000 ms with the status text stored by
                    // RefreshShowControls.
                    notifyIcon1.ShowBalloonTip(3000);
                    this.ShowInTaskbar = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Fires every 20 ms on the UI thread, so the detector can update its display controls
        /// without marshalling.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //Timer in Objekt ist nicht direkt einsetzbar (wegen threading probleme)
            pSoundDetectionMain.ShowTimerLabel();
        }

        #endregion

    }
}
