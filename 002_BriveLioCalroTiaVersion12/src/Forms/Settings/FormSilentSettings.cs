/*
 * Shows the silence and modulation detection settings in a dialog and writes them back to
 * UserSettingsVars. The constructor fills the channel list, then loads the stored decibel level,
 * silence time, channel and modulation time into the boxes, splitting the silence milliseconds
 * into minutes and seconds. OK checks the time fields, writes every value back, saves the settings
 * and closes with DialogResult.OK; Cancel just closes. On load, a Dutch UI culture swaps the panel
 * header texts, and changes to the modulation box update the seconds label beside it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using BriveLio.CalroTia.Version1_2.Application;
using static BriveLio.CalroTia.Version1_2.Application.Values;
using BriveLio.CalroTia.Version1_2.Enums;

using PureComponents.NicePanel;

namespace BriveLio.CalroTia.Version1_2.Forms.Settings {
	public class FormSilentSettings : System.Windows.Forms.Form {

		#region Interface

		public FormSilentSettings() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Each public field of ChannelDetection that carries a DescriptionAttribute adds one
			// localized item. The switches below map indexes 0, 1 and 2 to LeftRight, Left and
			// Right, so the items must come in that order.
			foreach (FieldInfo fi in typeof(ChannelDetection).GetFields()) {
				foreach (Attribute attr in Attribute.GetCustomAttributes(fi)) {
					if (attr.GetType() == typeof(DescriptionAttribute)) {
						ComboboxChannel.Items.Add(LanguageMessages.GetString(attr as DescriptionAttribute));
					}
				}
			}

			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
			// DbSilent must lie between -90 and 0.
			NumericUpDownDb.Value = UserSettingsVars.DbSilent;

			TimeSpan SilenceTime = TimeSpan.FromMilliseconds(UserSettingsVars.MaxMsOfSilent);
			// Minutes are capped at the box's Maximum of 90. For example, 5,430,000 ms gives
			// TotalMinutes 90.5, which casts to 90, and Seconds gives 30.
			NumericUpDownSilenceMinutes.Value = Math.Min((int)SilenceTime.TotalMinutes, NumericUpDownSilenceMinutes.Maximum);
			NumericUpDownSilenceSeconds.Value = SilenceTime.Seconds;

			// Any other stored value leaves SelectedIndex at -1, with nothing selected.
			switch (UserSettingsVars.ChannelDetection) {
				case ChannelDetection.LeftRight: ComboboxChannel.SelectedIndex = 0; break;
				case ChannelDetection.Left: ComboboxChannel.SelectedIndex = 1; break;
				case ChannelDetection.Right: ComboboxChannel.SelectedIndex = 2; break;
			}
			// Must lie between 100 and 60000. ValueChanged, which rewrites the seconds label,
			// fires only when this differs from the designer's 3000.
			NumericUpDownModulationDetected.Value = UserSettingsVars.MinMsByModulation;
		}

		#endregion

		#region Destroy

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing) {
			// Only a call from Dispose(), not from the finalizer, releases the contained
			// components.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSilentSettings));
			this.NicePanel = new PureComponents.NicePanel.NicePanel();
			this.NicePanelModulation = new PureComponents.NicePanel.NicePanel();
			this.LabelModulationTime = new System.Windows.Forms.Label();
			this.LabelModulationBack = new System.Windows.Forms.Label();
			this.LabelModulationMs = new System.Windows.Forms.Label();
			this.NumericUpDownModulationDetected = new System.Windows.Forms.NumericUpDown();
			this.NicePanelSilence = new PureComponents.NicePanel.NicePanel();
			this.ComboboxChannel = new System.Windows.Forms.ComboBox();
			this.LabelChannelDetection = new System.Windows.Forms.Label();
			this.LabelSilenceSeconds = new System.Windows.Forms.Label();
			this.NumericUpDownSilenceSeconds = new System.Windows.Forms.NumericUpDown();
			this.LabelDb = new System.Windows.Forms.Label();
			this.NumericUpDownDb = new System.Windows.Forms.NumericUpDown();
			this.LabelDbFore = new System.Windows.Forms.Label();
			this.LabelSilenceMinutes = new System.Windows.Forms.Label();
			this.LabelAlarmSilence = new System.Windows.Forms.Label();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.NumericUpDownSilenceMinutes = new System.Windows.Forms.NumericUpDown();
			this.NicePanel.SuspendLayout();
			this.NicePanelModulation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownModulationDetected)).BeginInit();
			this.NicePanelSilence.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSilenceSeconds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSilenceMinutes)).BeginInit();
			this.SuspendLayout();
			// 
			// NicePanel
			// 
			this.NicePanel.BackColor = System.Drawing.Color.Transparent;
			this.NicePanel.CloseButton = true;
			this.NicePanel.CollapseButton = false;
			this.NicePanel.ContainerImage.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.NicePanel.ContainerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanel.ContainerImage.Image = null;
			this.NicePanel.ContainerImage.Size = PureComponents.NicePanel.ContainerImageSize.Actual;
			this.NicePanel.ContainerImage.Transparency = 50;
			this.NicePanel.ContextMenuButton = false;
			this.NicePanel.Controls.Add(this.NicePanelModulation);
			this.NicePanel.Controls.Add(this.NicePanelSilence);
			this.NicePanel.Controls.Add(this.ButtonCancel);
			this.NicePanel.Controls.Add(this.ButtonOK);
			resources.ApplyResources(this.NicePanel, "NicePanel");
			this.NicePanel.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanel.FooterImage.Image = null;
			this.NicePanel.FooterText = "";
			this.NicePanel.FooterVisible = false;
			this.NicePanel.ForeColor = System.Drawing.Color.Black;
			this.NicePanel.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanel.HeaderImage.Image = null;
			this.NicePanel.HeaderText = "Silence and modulation settings";
			this.NicePanel.IsExpanded = true;
			this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
			this.NicePanel.Name = "NicePanel";
			this.NicePanel.OriginalFooterVisible = false;
			this.NicePanel.OriginalHeight = 0;
			this.NicePanel.Resizable = false;
			this.NicePanel.Style.ContainerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
			this.NicePanel.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
			this.NicePanel.Style.ContainerStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
			this.NicePanel.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.RoundRaised;
			this.NicePanel.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Bottom;
			this.NicePanel.Style.ContainerStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(232)))), ((int)(((byte)(252)))));
			this.NicePanel.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
			this.NicePanel.Style.ContainerStyle.FlashItemBackColor = System.Drawing.Color.Red;
			this.NicePanel.Style.ContainerStyle.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.NicePanel.Style.ContainerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NicePanel.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
			this.NicePanel.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Rectangular;
			this.NicePanel.Style.FooterStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			this.NicePanel.Style.FooterStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			this.NicePanel.Style.FooterStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			this.NicePanel.Style.FooterStyle.FillStyle = PureComponents.NicePanel.FillStyle.GradientVertical;
			this.NicePanel.Style.FooterStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			this.NicePanel.Style.FooterStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			this.NicePanel.Style.FooterStyle.FlashForeColor = System.Drawing.Color.White;
			this.NicePanel.Style.FooterStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NicePanel.Style.FooterStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			this.NicePanel.Style.FooterStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
			this.NicePanel.Style.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			this.NicePanel.Style.HeaderStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			this.NicePanel.Style.HeaderStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			this.NicePanel.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.GradientHorizontal;
			this.NicePanel.Style.HeaderStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			this.NicePanel.Style.HeaderStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			this.NicePanel.Style.HeaderStyle.FlashForeColor = System.Drawing.Color.White;
			this.NicePanel.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.NicePanel.Style.HeaderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			this.NicePanel.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
			// 
			// NicePanelModulation
			// 
			this.NicePanelModulation.BackColor = System.Drawing.Color.Transparent;
			this.NicePanelModulation.CollapseButton = false;
			this.NicePanelModulation.ContainerImage.Alignment = System.Drawing.ContentAlignment.BottomRight;
			this.NicePanelModulation.ContainerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanelModulation.ContainerImage.Image = null;
			this.NicePanelModulation.ContainerImage.Size = PureComponents.NicePanel.ContainerImageSize.Actual;
			this.NicePanelModulation.ContainerImage.Transparency = 50;
			this.NicePanelModulation.ContextMenuButton = false;
			this.NicePanelModulation.Controls.Add(this.LabelModulationTime);
			this.NicePanelModulation.Controls.Add(this.LabelModulationBack);
			this.NicePanelModulation.Controls.Add(this.LabelModulationMs);
			this.NicePanelModulation.Controls.Add(this.NumericUpDownModulationDetected);
			this.NicePanelModulation.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanelModulation.FooterImage.Image = null;
			this.NicePanelModulation.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
			this.NicePanelModulation.FooterVisible = false;
			this.NicePanelModulation.ForeColor = System.Drawing.Color.Black;
			this.NicePanelModulation.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanelModulation.HeaderImage.Image = null;
			this.NicePanelModulation.HeaderText = "When alarm, modulation detection settings";
			this.NicePanelModulation.IsExpanded = true;
			resources.ApplyResources(this.NicePanelModulation, "NicePanelModulation");
			this.NicePanelModulation.Name = "NicePanelModulation";
			this.NicePanelModulation.OriginalFooterVisible = false;
			this.NicePanelModulation.OriginalHeight = 0;
			this.NicePanelModulation.Resizable = false;
			this.NicePanelModulation.Style.ContainerStyle.BackColor = System.Drawing.Color.NavajoWhite;
			this.NicePanelModulation.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
			this.NicePanelModulation.Style.ContainerStyle.BorderColor = System.Drawing.Color.DarkRed;
			this.NicePanelModulation.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.RoundRaised;
			this.NicePanelModulation.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Bottom;
			this.NicePanelModulation.Style.ContainerStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(180)))), ((int)(((byte)(97)))));
			this.NicePanelModulation.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
			this.NicePanelModulation.Style.ContainerStyle.FlashItemBackColor = System.Drawing.Color.Red;
			this.NicePanelModulation.Style.ContainerStyle.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.NicePanelModulation.Style.ContainerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NicePanelModulation.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
			this.NicePanelModulation.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Rectangular;
			this.NicePanelModulation.Style.FooterStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			this.NicePanelModulation.Style.FooterStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			this.NicePanelModulation.Style.FooterStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			this.NicePanelModulation.Style.FooterStyle.FillStyle = PureComponents.NicePanel.FillStyle.GradientVertical;
			this.NicePanelModulation.Style.FooterStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			this.NicePanelModulation.Style.FooterStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			this.NicePanelModulation.Style.FooterStyle.FlashForeColor = System.Drawing.Color.White;
			this.NicePanelModulation.Style.FooterStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NicePanelModulation.Style.FooterStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			this.NicePanelModulation.Style.FooterStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
			this.NicePanelModulation.Style.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(0)))));
			this.NicePanelModulation.Style.HeaderStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(172)))), ((int)(((byte)(84)))));
			this.NicePanelModulation.Style.HeaderStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.NicePanelModulation.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.GradientHorizontal;
			this.NicePanelModulation.Style.HeaderStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			this.NicePanelModulation.Style.HeaderStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			this.NicePanelModulation.Style.HeaderStyle.FlashForeColor = System.Drawing.Color.White;
			this.NicePanelModulation.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.NicePanelModulation.Style.HeaderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			this.NicePanelModulation.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
			// 
			// LabelModulationTime
			// 
			resources.ApplyResources(this.LabelModulationTime, "LabelModulationTime");
			this.LabelModulationTime.Name = "LabelModulationTime";
			// 
			// LabelModulationBack
			// 
			resources.ApplyResources(this.LabelModulationBack, "LabelModulationBack");
			this.LabelModulationBack.Name = "LabelModulationBack";
			// 
			// LabelModulationMs
			// 
			resources.ApplyResources(this.LabelModulationMs, "LabelModulationMs");
			this.LabelModulationMs.Name = "LabelModulationMs";
			// 
			// NumericUpDownModulationDetected
			// 
			resources.ApplyResources(this.NumericUpDownModulationDetected, "NumericUpDownModulationDetected");
			this.NumericUpDownModulationDetected.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.NumericUpDownModulationDetected.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
			this.NumericUpDownModulationDetected.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.NumericUpDownModulationDetected.Name = "NumericUpDownModulationDetected";
			this.NumericUpDownModulationDetected.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.NumericUpDownModulationDetected.ValueChanged += new System.EventHandler(this.NumericUpDownModulationDetected_ValueChanged);
			// 
			// NicePanelSilence
			// 
			this.NicePanelSilence.BackColor = System.Drawing.Color.Transparent;
			this.NicePanelSilence.CollapseButton = false;
			this.NicePanelSilence.ContainerImage.Alignment = System.Drawing.ContentAlignment.BottomRight;
			this.NicePanelSilence.ContainerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanelSilence.ContainerImage.Image = null;
			this.NicePanelSilence.ContainerImage.Size = PureComponents.NicePanel.ContainerImageSize.Actual;
			this.NicePanelSilence.ContainerImage.Transparency = 50;
			this.NicePanelSilence.ContextMenuButton = false;
			this.NicePanelSilence.Controls.Add(this.NumericUpDownSilenceMinutes);
			this.NicePanelSilence.Controls.Add(this.ComboboxChannel);
			this.NicePanelSilence.Controls.Add(this.LabelChannelDetection);
			this.NicePanelSilence.Controls.Add(this.LabelSilenceSeconds);
			this.NicePanelSilence.Controls.Add(this.NumericUpDownSilenceSeconds);
			this.NicePanelSilence.Controls.Add(this.LabelDb);
			this.NicePanelSilence.Controls.Add(this.NumericUpDownDb);
			this.NicePanelSilence.Controls.Add(this.LabelDbFore);
			this.NicePanelSilence.Controls.Add(this.LabelSilenceMinutes);
			this.NicePanelSilence.Controls.Add(this.LabelAlarmSilence);
			this.NicePanelSilence.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanelSilence.FooterImage.Image = null;
			this.NicePanelSilence.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
			this.NicePanelSilence.FooterVisible = false;
			this.NicePanelSilence.ForeColor = System.Drawing.Color.Black;
			this.NicePanelSilence.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			this.NicePanelSilence.HeaderImage.Image = null;
			this.NicePanelSilence.HeaderText = "Silence settings";
			this.NicePanelSilence.IsExpanded = true;
			resources.ApplyResources(this.NicePanelSilence, "NicePanelSilence");
			this.NicePanelSilence.Name = "NicePanelSilence";
			this.NicePanelSilence.OriginalFooterVisible = false;
			this.NicePanelSilence.OriginalHeight = 0;
			this.NicePanelSilence.Resizable = false;
			this.NicePanelSilence.Style.ContainerStyle.BackColor = System.Drawing.Color.NavajoWhite;
			this.NicePanelSilence.Style.ContainerStyle.BaseColor = System.Drawing.Color.Transparent;
			this.NicePanelSilence.Style.ContainerStyle.BorderColor = System.Drawing.Color.DarkRed;
			this.NicePanelSilence.Style.ContainerStyle.BorderStyle = PureComponents.NicePanel.BorderStyle.RoundRaised;
			this.NicePanelSilence.Style.ContainerStyle.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Bottom;
			this.NicePanelSilence.Style.ContainerStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(180)))), ((int)(((byte)(97)))));
			this.NicePanelSilence.Style.ContainerStyle.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
			this.NicePanelSilence.Style.ContainerStyle.FlashItemBackColor = System.Drawing.Color.Red;
			this.NicePanelSilence.Style.ContainerStyle.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.NicePanelSilence.Style.ContainerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NicePanelSilence.Style.ContainerStyle.ForeColor = System.Drawing.Color.Black;
			this.NicePanelSilence.Style.ContainerStyle.Shape = PureComponents.NicePanel.Shape.Rectangular;
			this.NicePanelSilence.Style.FooterStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			this.NicePanelSilence.Style.FooterStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			this.NicePanelSilence.Style.FooterStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			this.NicePanelSilence.Style.FooterStyle.FillStyle = PureComponents.NicePanel.FillStyle.GradientVertical;
			this.NicePanelSilence.Style.FooterStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			this.NicePanelSilence.Style.FooterStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			this.NicePanelSilence.Style.FooterStyle.FlashForeColor = System.Drawing.Color.White;
			this.NicePanelSilence.Style.FooterStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.NicePanelSilence.Style.FooterStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			this.NicePanelSilence.Style.FooterStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
			this.NicePanelSilence.Style.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(0)))));
			this.NicePanelSilence.Style.HeaderStyle.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(172)))), ((int)(((byte)(84)))));
			this.NicePanelSilence.Style.HeaderStyle.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.NicePanelSilence.Style.HeaderStyle.FillStyle = PureComponents.NicePanel.FillStyle.GradientHorizontal;
			this.NicePanelSilence.Style.HeaderStyle.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			this.NicePanelSilence.Style.HeaderStyle.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			this.NicePanelSilence.Style.HeaderStyle.FlashForeColor = System.Drawing.Color.White;
			this.NicePanelSilence.Style.HeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.NicePanelSilence.Style.HeaderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			this.NicePanelSilence.Style.HeaderStyle.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
			// 
			// ComboboxChannel
			// 
			this.ComboboxChannel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ComboboxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.ComboboxChannel, "ComboboxChannel");
			this.ComboboxChannel.Name = "ComboboxChannel";
			// 
			// LabelChannelDetection
			// 
			resources.ApplyResources(this.LabelChannelDetection, "LabelChannelDetection");
			this.LabelChannelDetection.Name = "LabelChannelDetection";
			// 
			// LabelSilenceSeconds
			// 
			resources.ApplyResources(this.LabelSilenceSeconds, "LabelSilenceSeconds");
			this.LabelSilenceSeconds.Name = "LabelSilenceSeconds";
			// 
			// NumericUpDownSilenceSeconds
			// 
			resources.ApplyResources(this.NumericUpDownSilenceSeconds, "NumericUpDownSilenceSeconds");
			this.NumericUpDownSilenceSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.NumericUpDownSilenceSeconds.Name = "NumericUpDownSilenceSeconds";
			// 
			// LabelDb
			// 
			resources.ApplyResources(this.LabelDb, "LabelDb");
			this.LabelDb.Name = "LabelDb";
			// 
			// NumericUpDownDb
			// 
			this.NumericUpDownDb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			resources.ApplyResources(this.NumericUpDownDb, "NumericUpDownDb");
			this.NumericUpDownDb.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.NumericUpDownDb.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.NumericUpDownDb.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
			this.NumericUpDownDb.Name = "NumericUpDownDb";
			this.NumericUpDownDb.Value = new decimal(new int[] {
            35,
            0,
            0,
            -2147483648});
			// 
			// LabelDbFore
			// 
			resources.ApplyResources(this.LabelDbFore, "LabelDbFore");
			this.LabelDbFore.Name = "LabelDbFore";
			// 
			// LabelSilenceMinutes
			// 
			resources.ApplyResources(this.LabelSilenceMinutes, "LabelSilenceMinutes");
			this.LabelSilenceMinutes.Name = "LabelSilenceMinutes";
			// 
			// LabelAlarmSilence
			// 
			resources.ApplyResources(this.LabelAlarmSilence, "LabelAlarmSilence");
			this.LabelAlarmSilence.Name = "LabelAlarmSilence";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = false;
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonOK
			// 
			this.ButtonOK.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.ButtonOK, "ButtonOK");
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = false;
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// NumericUpDownSilenceMinutes
			// 
			resources.ApplyResources(this.NumericUpDownSilenceMinutes, "NumericUpDownSilenceMinutes");
			this.NumericUpDownSilenceMinutes.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
			this.NumericUpDownSilenceMinutes.Name = "NumericUpDownSilenceMinutes";
			// 
			// FormSilentSettings
			// 
			this.AcceptButton = this.ButtonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.ButtonCancel;
			this.Controls.Add(this.NicePanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSilentSettings";
			this.Load += new System.EventHandler(this.FormSilentSettings_Load);
			this.NicePanel.ResumeLayout(false);
			this.NicePanelModulation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownModulationDetected)).EndInit();
			this.NicePanelSilence.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSilenceSeconds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSilenceMinutes)).EndInit();
			this.ResumeLayout(false);

		}
		private PureComponents.NicePanel.NicePanel NicePanel;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		private System.ComponentModel.Container components;
		private PureComponents.NicePanel.NicePanel NicePanelSilence;
		private System.Windows.Forms.NumericUpDown NumericUpDownDb;
		private System.Windows.Forms.Label LabelDbFore;
		private PureComponents.NicePanel.NicePanel NicePanelModulation;
		private System.Windows.Forms.Label LabelSilenceSeconds;
		private System.Windows.Forms.NumericUpDown NumericUpDownSilenceSeconds;
		private System.Windows.Forms.Label LabelDb;
		private System.Windows.Forms.Label LabelSilenceMinutes;
		private System.Windows.Forms.Label LabelAlarmSilence;
		private System.Windows.Forms.NumericUpDown NumericUpDownModulationDetected;
		private System.Windows.Forms.Label LabelModulationBack;
		private System.Windows.Forms.Label LabelModulationTime;
		private System.Windows.Forms.Label LabelModulationMs;
		private System.Windows.Forms.Label LabelChannelDetection;
		private System.Windows.Forms.NumericUpDown NumericUpDownSilenceMinutes;
		private System.Windows.Forms.ComboBox ComboboxChannel;

		#endregion

		#region Event-Handlers

		/// <summary>
		/// The designer gives this button DialogResult.Cancel, so ShowDialog reports Cancel.
		/// </summary>
		private void ButtonCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void ButtonOK_Click(object sender, System.EventArgs e) {
			// Under Mono a value typed after a refusal below can stay in a box's text without reaching
			// its Value; setting the shown text again makes the box take it.
			foreach (NumericUpDown box in new[] { NumericUpDownSilenceMinutes, NumericUpDownSilenceSeconds, NumericUpDownDb, NumericUpDownModulationDetected }) {
				string shown = box.Text;
				box.Text = "";
				box.Text = shown;
			}
			// If a check fails, the message is shown and the dialog stays open with nothing
			// stored.
			if (NumericUpDownSilenceMinutes.Value == decimal.Zero && NumericUpDownSilenceSeconds.Value == decimal.Zero) {
				MessageBox.Show(
					this,
					LanguageMessages.GetString("SilentSettings_SilenceTimeIsZero"),
					LanguageMessages.GetString("Main_Warning"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
				);
			} else if (NumericUpDownModulationDetected.Value == decimal.Zero) {
				MessageBox.Show(
					this,
					LanguageMessages.GetString("SilentSettings_ModDetToLow"),
					LanguageMessages.GetString("Main_Warning"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
				);
			} else {
				UserSettingsVars.DbSilent = (int)NumericUpDownDb.Value;
				// For example, 2 minutes and 30 seconds become new TimeSpan(0, 2, 30), which is
				// 150,000 ms.
				UserSettingsVars.MaxMsOfSilent = (int)new TimeSpan(0, (int)NumericUpDownSilenceMinutes.Value, (int)NumericUpDownSilenceSeconds.Value).TotalMilliseconds;
				// An index of -1 leaves the stored channel as it was.
				switch (ComboboxChannel.SelectedIndex) {
					case 0: UserSettingsVars.ChannelDetection = ChannelDetection.LeftRight; break;
					case 1: UserSettingsVars.ChannelDetection = ChannelDetection.Left; break;
					case 2: UserSettingsVars.ChannelDetection = ChannelDetection.Right; break;
				}
				UserSettingsVars.MinMsByModulation = (int)NumericUpDownModulationDetected.Value;

				// The settings are saved before the OK result is set and the form closes.
				ApplicationMethods.SaveUserSettings();
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void NumericUpDownModulationDetected_ValueChanged(object sender, System.EventArgs e) {
			// For example, 3250 ms gives TotalSeconds 3.25, cast to 3, and Milliseconds 250, so
			// the label reads "= 3.250 sec."; 60000 gives "= 60.000 sec.".
			TimeSpan ModulationTimeSpan = new TimeSpan(0, 0, 0, 0, (int)NumericUpDownModulationDetected.Value);
			LabelModulationTime.Text = "= " + ((int)ModulationTimeSpan.TotalSeconds).ToString() + "." + ModulationTimeSpan.Milliseconds.ToString("000") + " sec.";
		}

		private void FormSilentSettings_Load(object sender, System.EventArgs e) {
			// Only a Dutch UI culture replaces the header texts; every other culture keeps the
			// designer's English text.
			if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "nl") {
				NicePanel.HeaderText = "Stilte en modulatie detectie instellingen";
				NicePanelSilence.HeaderText = "Stilte";
				NicePanelModulation.HeaderText = "Bij alarm, detectie van modulatie";
			}
		}
		#endregion
	}
}
