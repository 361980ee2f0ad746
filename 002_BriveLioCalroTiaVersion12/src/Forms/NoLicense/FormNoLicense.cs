/*
 * Shows a borderless trial notice dialog and lets the user go on or call
 * ApplicationMethods.GoToWebsiteForLicense. The public constructor passes localized title, button
 * and notice texts to the protected one, which subclasses call with their own texts. The Continue
 * button has DialogResult OK and is both AcceptButton and CancelButton, so Enter, Escape and
 * clicking it all close the dialog with OK.
 */
using System;
using System.Windows.Forms;

using BriveLio.CalroTia.Version1_2.Application;
using static BriveLio.CalroTia.Version1_2.Application.Values;

namespace BriveLio.CalroTia.Version1_2.Forms.NoLicense
{
    /// <summary>
    /// Trial notice shown at the start, before the main window, when no licence was found.
    /// </summary>
    public class FormNoLicense : Form
    {
        private System.ComponentModel.Container components = null;
        private PureComponents.NicePanel.NicePanel NicePanel;
        private Label LabelInfo;
        private Button ButtonOrderLicense;
        private Button ButtonContinue;

        public FormNoLicense()
            : this(LanguageMessages.GetString("FormNoLicense_Title"), LanguageMessages.GetString("FormNoLicense_ButtonContinue"),
                LanguageMessages.GetString("FormNoLicense_Notice"))
        {
        }

        /// <summary>
        /// The notice text gets the program's title as {0} and the trial's detection minutes as
        /// {1}; the product id follows it.
        /// </summary>
        protected FormNoLicense(string header, string button, string notice)
        {
            // Must run first: it creates the controls, and the lines below replace the title and
            // "Continue" caption it sets.
            this.InitializeComponent();

            this.NicePanel.HeaderText = this.Text = header;
            this.ButtonContinue.Text = button;
            // The appended product-id string must hold {2}. The minutes are truncated by the int
            // cast, so 29.9 minutes shows as 29.
            this.LabelInfo.Text = string.Format(
                notice + Environment.NewLine + Environment.NewLine + LanguageMessages.GetString("FormNoLicense_ProductID"),
                ReadAssemblyInfo.AssemblyTitle, (int)RunTimeVars.WithoutLicensingDurationDetection.TotalMinutes, ReadAssemblyInfo.ProductID);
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
            this.LabelInfo = new System.Windows.Forms.Label();
            this.ButtonOrderLicense = new System.Windows.Forms.Button();
            this.ButtonContinue = new System.Windows.Forms.Button();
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
            this.NicePanel.Controls.Add(this.LabelInfo);
            this.NicePanel.Controls.Add(this.ButtonOrderLicense);
            this.NicePanel.Controls.Add(this.ButtonContinue);
            this.NicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NicePanel.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.NicePanel.FooterImage.Image = null;
            this.NicePanel.FooterText = "";
            this.NicePanel.FooterVisible = false;
            this.NicePanel.ForeColor = System.Drawing.Color.Black;
            this.NicePanel.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.NicePanel.HeaderImage.Image = null;
            this.NicePanel.HeaderText = LanguageMessages.GetString("FormNoLicense_Title");
            this.NicePanel.IsExpanded = true;
            this.NicePanel.Location = new System.Drawing.Point(0, 0);
            this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            this.NicePanel.Size = new System.Drawing.Size(420, 240);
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
            // LabelInfo
            // 
            this.LabelInfo.BackColor = System.Drawing.Color.Transparent;
            this.LabelInfo.Location = new System.Drawing.Point(20, 45);
            this.LabelInfo.Name = "LabelInfo";
            this.LabelInfo.Size = new System.Drawing.Size(380, 130);
            this.LabelInfo.TabIndex = 0;
            // 
            // ButtonOrderLicense
            // 
            this.ButtonOrderLicense.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonOrderLicense.Location = new System.Drawing.Point(20, 193);
            this.ButtonOrderLicense.Name = "ButtonOrderLicense";
            this.ButtonOrderLicense.Size = new System.Drawing.Size(160, 28);
            this.ButtonOrderLicense.TabIndex = 1;
            this.ButtonOrderLicense.Text = LanguageMessages.GetString("FormNoLicense_ButtonOrderLicense");
            this.ButtonOrderLicense.UseVisualStyleBackColor = false;
            this.ButtonOrderLicense.Click += new System.EventHandler(this.ButtonOrderLicense_Click);
            // 
            // ButtonContinue
            // 
            this.ButtonContinue.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonContinue.Location = new System.Drawing.Point(290, 193);
            this.ButtonContinue.Name = "ButtonContinue";
            this.ButtonContinue.Size = new System.Drawing.Size(110, 28);
            this.ButtonContinue.TabIndex = 2;
            this.ButtonContinue.Text = "Continue";
            this.ButtonContinue.UseVisualStyleBackColor = false;
            // 
            // FormNoLicense
            // 
            this.AcceptButton = this.ButtonContinue;
            this.CancelButton = this.ButtonContinue;
            this.ClientSize = new System.Drawing.Size(420, 240);
            this.Controls.Add(this.NicePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNoLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageMessages.GetString("FormNoLicense_Title");
            this.NicePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Leaves the dialog open, so the user can still press Continue afterwards.
        /// </summary>
        private void ButtonOrderLicense_Click(object sender, EventArgs e)
        {
            ApplicationMethods.GoToWebsiteForLicense();
        }
    }
}
