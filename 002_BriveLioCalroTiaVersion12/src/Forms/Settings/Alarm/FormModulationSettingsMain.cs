/*
 * Menu form whose two links each open a settings dialog modally and centred on it. When any of
 * those dialogs returns OK, the menu remembers it, and the OK button then closes the menu with OK
 * as its own result. On load, the panel header is translated for a Dutch UI culture.
 */
using System;
using System.Windows.Forms;
using JalleRio;

namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
	/// <summary>
	/// Menu form that opens the alarm and modulation settings.
	/// </summary>
	public class FormModulationSettingsMain : System.Windows.Forms.Form
	{
		private PureComponents.NicePanel.NicePanel NicePanel;
        private LinkLabel LinkLabelActionsModulation;
		private Button ButtonOK;
        private LinkLabel LinkLabelAlarm;
        private PictureBox PictureBoxNoSound;
        private PictureBox PIctureBoxModulation;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Starts as DialogResult.None and is only ever set to OK by the link handlers, never
        /// reset. One accepted child dialog therefore makes the menu report OK, even if later
        /// dialogs are cancelled.
        /// </summary>
        private DialogResult pDialogResult;
        /// <summary>
		/// Constructor
		/// </summary>
		public FormModulationSettingsMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
			PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
			PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModulationSettingsMain));
            this.NicePanel = new PureComponents.NicePanel.NicePanel();
            this.PIctureBoxModulation = new System.Windows.Forms.PictureBox();
            this.PictureBoxNoSound = new System.Windows.Forms.PictureBox();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.LinkLabelActionsModulation = new System.Windows.Forms.LinkLabel();
            this.LinkLabelAlarm = new System.Windows.Forms.LinkLabel();
            this.NicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIctureBoxModulation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxNoSound)).BeginInit();
            this.SuspendLayout();
            // 
            // NicePanel
            // 
            this.NicePanel.BackColor = System.Drawing.Color.Transparent;
            this.NicePanel.CloseButton = true;
            this.NicePanel.CollapseButton = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.NoClipArt;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Default;
            containerImage1.Transparency = 50;
            this.NicePanel.ContainerImage = containerImage1;
            this.NicePanel.ContextMenuButton = false;
            this.NicePanel.Controls.Add(this.PIctureBoxModulation);
            this.NicePanel.Controls.Add(this.PictureBoxNoSound);
            this.NicePanel.Controls.Add(this.ButtonOK);
            this.NicePanel.Controls.Add(this.LinkLabelActionsModulation);
            this.NicePanel.Controls.Add(this.LinkLabelAlarm);
            resources.ApplyResources(this.NicePanel, "NicePanel");
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.NoClipArt;
            headerImage1.Image = null;
            this.NicePanel.FooterImage = headerImage1;
            this.NicePanel.FooterText = "";
            this.NicePanel.FooterVisible = false;
            this.NicePanel.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.NoClipArt;
            headerImage2.Image = null;
            this.NicePanel.HeaderImage = headerImage2;
            this.NicePanel.HeaderText = "Actions";
            this.NicePanel.IsExpanded = true;
            this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.AllWindow;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((byte)(142)), ((byte)(179)), ((byte)(231)));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((byte)(1)), ((byte)(45)), ((byte)(150)));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Raised;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Center;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((byte)(217)), ((byte)(232)), ((byte)(252)));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(128)));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rect;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((byte)(9)), ((byte)(42)), ((byte)(127)));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((byte)(172)), ((byte)(191)), ((byte)(227)));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((byte)(102)), ((byte)(145)), ((byte)(215)));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.ForwardDiagonal;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((byte)(243)), ((byte)(122)), ((byte)(1)));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(215)), ((byte)(159)));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((byte)(169)), ((byte)(198)), ((byte)(237)));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((byte)(102)), ((byte)(145)), ((byte)(215)));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((byte)(172)), ((byte)(191)), ((byte)(227)));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((byte)(9)), ((byte)(42)), ((byte)(127)));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((byte)(243)), ((byte)(122)), ((byte)(1)));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(215)), ((byte)(159)));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((byte)(215)), ((byte)(230)), ((byte)(251)));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Default;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.NicePanel.Style = panelStyle1;
            // 
            // PIctureBoxModulation
            // 
            resources.ApplyResources(this.PIctureBoxModulation, "PIctureBoxModulation");
            this.PIctureBoxModulation.Name = "PIctureBoxModulation";
            this.PIctureBoxModulation.TabStop = false;
            // 
            // PictureBoxNoSound
            // 
            resources.ApplyResources(this.PictureBoxNoSound, "PictureBoxNoSound");
            this.PictureBoxNoSound.Name = "PictureBoxNoSound";
            this.PictureBoxNoSound.TabStop = false;
            // 
            // ButtonOK
            // 
            this.ButtonOK.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = false;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // LinkLabelActionsModulation
            // 
            resources.ApplyResources(this.LinkLabelActionsModulation, "LinkLabelActionsModulation");
            this.LinkLabelActionsModulation.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LinkLabelActionsModulation.Name = "LinkLabelActionsModulation";
            this.LinkLabelActionsModulation.TabStop = true;
            this.LinkLabelActionsModulation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelActionsModulation_LinkClicked);
            // 
            // LinkLabelAlarm
            // 
            resources.ApplyResources(this.LinkLabelAlarm, "LinkLabelAlarm");
            this.LinkLabelAlarm.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LinkLabelAlarm.Name = "LinkLabelAlarm";
            this.LinkLabelAlarm.TabStop = true;
            this.LinkLabelAlarm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelAlarm_LinkClicked);
            // 
            // FormModulationSettingsMain
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.NicePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormModulationSettingsMain";
            this.Load += new System.EventHandler(this.FormModulationSettingsMain_Load);
            this.NicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PIctureBoxModulation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxNoSound)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			// Returns OK only if a child dialog was accepted; otherwise None.
			this.DialogResult = pDialogResult;
			this.Close();
        }

        private void LinkLabelAlarm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormAlarmSettings lvForm = new FormAlarmSettings();
            lvForm.StartPosition = FormStartPosition.CenterParent;
            if (lvForm.ShowDialog(this) == DialogResult.OK)
            {
                pDialogResult = DialogResult.OK;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            lvForm.Dispose();
        }

        private void LinkLabelActionsModulation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormModulationSettings lvForm = new FormModulationSettings();
            lvForm.StartPosition = FormStartPosition.CenterParent;
            if (lvForm.ShowDialog(this) == DialogResult.OK)
            {
                pDialogResult = DialogResult.OK;
            }
            lvForm.Dispose();
        }

        private void FormModulationSettingsMain_Load(object sender, EventArgs e)
        {
            // Matches any Dutch culture by its two-letter code, so both nl-NL and nl-BE match.
            // Every other culture keeps the designer's "Actions".
            if(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "nl")
            {
                this.NicePanel.HeaderText = "Acties";
            }
        }
    }
}
