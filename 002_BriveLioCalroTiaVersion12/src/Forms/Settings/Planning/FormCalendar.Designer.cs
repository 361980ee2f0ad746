namespace BriveLio.CalroTia.Version1_2.Forms.Settings.Planning
{
    public partial class FormCalendar
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCalendar));
            var containerImage1 = new PureComponents.NicePanel.ContainerImage();
            var headerImage1 = new PureComponents.NicePanel.HeaderImage();
            var headerImage2 = new PureComponents.NicePanel.HeaderImage();
            var panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            var containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            var panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            var panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            var containerImage2 = new PureComponents.NicePanel.ContainerImage();
            var headerImage3 = new PureComponents.NicePanel.HeaderImage();
            var headerImage4 = new PureComponents.NicePanel.HeaderImage();
            var panelStyle2 = new PureComponents.NicePanel.PanelStyle();
            var containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
            var panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
            var panelHeaderStyle4 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.NicePanel = new PureComponents.NicePanel.NicePanel();
            this.NicePanelGeneral = new PureComponents.NicePanel.NicePanel();
            this.comboBoxPlanningType = new System.Windows.Forms.ComboBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.LinkLabelRemove = new System.Windows.Forms.LinkLabel();
            this.LinkLabelAdd = new System.Windows.Forms.LinkLabel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.NicePanel.SuspendLayout();
            this.NicePanelGeneral.SuspendLayout();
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
            this.NicePanel.Controls.Add(this.NicePanelGeneral);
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
            this.NicePanel.HeaderText = "Planning detectie";
            this.NicePanel.IsExpanded = true;
            this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.DockControl;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(142, 179, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.FixedSingle;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(217, 232, 252);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalCurveInverted;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rectangle;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.ForwardDiagonal;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.NicePanel.Style = panelStyle1;
            // 
            // NicePanelGeneral
            // 
            resources.ApplyResources(this.NicePanelGeneral, "NicePanelGeneral");
            this.NicePanelGeneral.BackColor = System.Drawing.Color.Transparent;
            this.NicePanelGeneral.CollapseButton = false;
            containerImage2.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage2.Image = null;
            containerImage2.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
            containerImage2.Transparency = 50;
            this.NicePanelGeneral.ContainerImage = containerImage2;
            this.NicePanelGeneral.ContextMenuButton = false;
            this.NicePanelGeneral.Controls.Add(this.comboBoxPlanningType);
            this.NicePanelGeneral.Controls.Add(this.linkLabel1);
            this.NicePanelGeneral.Controls.Add(this.LinkLabelRemove);
            this.NicePanelGeneral.Controls.Add(this.LinkLabelAdd);
            this.NicePanelGeneral.Controls.Add(this.listBox1);
            headerImage3.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage3.Image = null;
            this.NicePanelGeneral.FooterImage = headerImage3;
            this.NicePanelGeneral.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.NicePanelGeneral.FooterVisible = false;
            this.NicePanelGeneral.ForeColor = System.Drawing.Color.Black;
            headerImage4.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage4.Image = null;
            this.NicePanelGeneral.HeaderImage = headerImage4;
            this.NicePanelGeneral.HeaderText = "Planning detectie";
            this.NicePanelGeneral.IsExpanded = true;
            this.NicePanelGeneral.Name = "NicePanelGeneral";
            this.NicePanelGeneral.OriginalFooterVisible = false;
            this.NicePanelGeneral.OriginalHeight = 0;
            this.NicePanelGeneral.Resizable = false;
            containerStyle2.BackColor = System.Drawing.Color.NavajoWhite;
            containerStyle2.BaseColor = System.Drawing.Color.Transparent;
            containerStyle2.BorderColor = System.Drawing.Color.DarkRed;
            containerStyle2.BorderStyle = PureComponents.NicePanel.BorderStyle.FixedSingle;
            containerStyle2.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle2.FadeColor = System.Drawing.Color.FromArgb(224, 180, 97);
            containerStyle2.FillStyle = PureComponents.NicePanel.FillStyle.VerticalCurveInverted;
            containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle2.ForeColor = System.Drawing.Color.Black;
            containerStyle2.Shape = PureComponents.NicePanel.Shape.Rectangle;
            panelStyle2.ContainerStyle = containerStyle2;
            panelHeaderStyle3.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle3.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle3.FillStyle = PureComponents.NicePanel.FillStyle.ForwardDiagonal;
            panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle3.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle3.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle2.FooterStyle = panelHeaderStyle3;
            panelHeaderStyle4.BackColor = System.Drawing.Color.FromArgb(255, 122, 0);
            panelHeaderStyle4.ButtonColor = System.Drawing.Color.FromArgb(246, 172, 84);
            panelHeaderStyle4.FadeColor = System.Drawing.Color.FromArgb(130, 0, 0);
            panelHeaderStyle4.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle4.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle4.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle4.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle4.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle4.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle2.HeaderStyle = panelHeaderStyle4;
            this.NicePanelGeneral.Style = panelStyle2;
            // 
            // comboBoxPlanningType
            // 
            resources.ApplyResources(this.comboBoxPlanningType, "comboBoxPlanningType");
            this.comboBoxPlanningType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlanningType.FormattingEnabled = true;
            this.comboBoxPlanningType.Items.AddRange(new object[] {
            resources.GetString("comboBoxPlanningType.Items"),
            resources.GetString("comboBoxPlanningType.Items1")});
            this.comboBoxPlanningType.Name = "comboBoxPlanningType";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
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
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = false;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = false;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // FormCalendar
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ButtonCancel;
            this.Controls.Add(this.NicePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalendar";
            this.NicePanel.ResumeLayout(false);
            this.NicePanelGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private PureComponents.NicePanel.NicePanel NicePanel;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private PureComponents.NicePanel.NicePanel NicePanelGeneral;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.LinkLabel LinkLabelRemove;
        private System.Windows.Forms.LinkLabel LinkLabelAdd;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.ComboBox comboBoxPlanningType;
    }
}
