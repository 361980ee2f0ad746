using PureComponents.NicePanel;

// ReSharper disable InconsistentNaming

namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Alarm
{
    public partial class FormApi
    {
        private NicePanel NicePanel;

        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.ListBox ListBoxApiUrls;
        private System.Windows.Forms.GroupBox GroupBoxApi;
        private System.Windows.Forms.LinkLabel LinkLabelAdd;
        private System.Windows.Forms.LinkLabel LinkLabelRemove;
        private System.Windows.Forms.LinkLabel linkLabelChange;
        private System.Windows.Forms.LinkLabel linkLabelDown;
        private System.Windows.Forms.LinkLabel linkLabelUp;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Cleans up resources.
        /// </summary>
        /// <param name="disposing">
        /// True if disposing, false otherwise.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormApi));
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.NicePanel = new PureComponents.NicePanel.NicePanel();
            this.GroupBoxApi = new System.Windows.Forms.GroupBox();
            this.linkLabelDown = new System.Windows.Forms.LinkLabel();
            this.linkLabelUp = new System.Windows.Forms.LinkLabel();
            this.linkLabelChange = new System.Windows.Forms.LinkLabel();
            this.LinkLabelRemove = new System.Windows.Forms.LinkLabel();
            this.LinkLabelAdd = new System.Windows.Forms.LinkLabel();
            this.ListBoxApiUrls = new System.Windows.Forms.ListBox();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.NicePanel.SuspendLayout();
            this.GroupBoxApi.SuspendLayout();
            this.SuspendLayout();
            // 
            // NicePanel
            // 
            resources.ApplyResources(this.NicePanel, "NicePanel");
            this.NicePanel.BackColor = System.Drawing.Color.Transparent;
            this.NicePanel.CloseButton = true;
            this.NicePanel.CollapseButton = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
            containerImage1.Transparency = 50;
            this.NicePanel.ContainerImage = containerImage1;
            this.NicePanel.ContextMenuButton = false;
            this.NicePanel.Controls.Add(this.GroupBoxApi);
            this.NicePanel.Controls.Add(this.ButtonCancel);
            this.NicePanel.Controls.Add(this.ButtonOK);
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.NicePanel.FooterImage = headerImage1;
            this.NicePanel.FooterText = "";
            this.NicePanel.FooterVisible = false;
            this.NicePanel.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage2.Image = null;
            this.NicePanel.HeaderImage = headerImage2;
            this.NicePanel.HeaderText = "API calls";
            this.NicePanel.IsExpanded = true;
            this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Drag;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(142, 179, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Gradient;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(217, 232, 252);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalBackward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.RoundCorner;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalGradient;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.NicePanel.Style = panelStyle1;
            // 
            // GroupBoxApi
            // 
            resources.ApplyResources(this.GroupBoxApi, "GroupBoxApi");
            this.GroupBoxApi.Controls.Add(this.linkLabelDown);
            this.GroupBoxApi.Controls.Add(this.linkLabelUp);
            this.GroupBoxApi.Controls.Add(this.linkLabelChange);
            this.GroupBoxApi.Controls.Add(this.LinkLabelRemove);
            this.GroupBoxApi.Controls.Add(this.LinkLabelAdd);
            this.GroupBoxApi.Controls.Add(this.ListBoxApiUrls);
            this.GroupBoxApi.Name = "GroupBoxApi";
            this.GroupBoxApi.TabStop = false;
            // 
            // linkLabelDown
            // 
            resources.ApplyResources(this.linkLabelDown, "linkLabelDown");
            this.linkLabelDown.Name = "linkLabelDown";
            this.linkLabelDown.TabStop = true;
            this.linkLabelDown.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDown_LinkClicked);
            // 
            // linkLabelUp
            // 
            resources.ApplyResources(this.linkLabelUp, "linkLabelUp");
            this.linkLabelUp.Name = "linkLabelUp";
            this.linkLabelUp.TabStop = true;
            this.linkLabelUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUp_LinkClicked);
            // 
            // linkLabelChange
            // 
            resources.ApplyResources(this.linkLabelChange, "linkLabelChange");
            this.linkLabelChange.Name = "linkLabelChange";
            this.linkLabelChange.TabStop = true;
            this.linkLabelChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelChange_LinkClicked);
            // 
            // LinkLabelRemove
            // 
            resources.ApplyResources(this.LinkLabelRemove, "LinkLabelRemove");
            this.LinkLabelRemove.Name = "LinkLabelRemove";
            this.LinkLabelRemove.TabStop = true;
            this.LinkLabelRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelRemove_LinkClicked);
            // 
            // LinkLabelAdd
            // 
            resources.ApplyResources(this.LinkLabelAdd, "LinkLabelAdd");
            this.LinkLabelAdd.Name = "LinkLabelAdd";
            this.LinkLabelAdd.TabStop = true;
            this.LinkLabelAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelAdd_LinkClicked);
            // 
            // ListBoxApiUrls
            // 
            resources.ApplyResources(this.ListBoxApiUrls, "ListBoxApiUrls");
            this.ListBoxApiUrls.Name = "ListBoxApiUrls";
            this.ListBoxApiUrls.SelectedIndexChanged += new System.EventHandler(this.ListBoxApi_SelectedIndexChanged);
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
            // FormApi
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ButtonCancel;
            this.Controls.Add(this.NicePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormApi";
            this.NicePanel.ResumeLayout(false);
            this.GroupBoxApi.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
