using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PureComponents.NicePanel;

namespace BriveLio.CalroTia.Version1_2.Forms
{
    public class FormInfo : Form
    {
        public FormInfo()
        {
            this.InitializeComponent();
            this.buttonOrderLicense.Visible = ReadAssemblyInfo.IsTrial;
            this.labelLicensed.Visible = !ReadAssemblyInfo.IsTrial;
            this.LabelCopyright.Text = string.Format(this.LabelCopyright.Text, DateTime.Now.Year);
        }

        // Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInfo));
            ContainerImage image1 = new ContainerImage();
            HeaderImage image2 = new HeaderImage();
            HeaderImage image3 = new HeaderImage();
            PanelStyle style1 = new PanelStyle();
            ContainerStyle style2 = new ContainerStyle();
            PanelHeaderStyle style3 = new PanelHeaderStyle();
            PanelHeaderStyle style4 = new PanelHeaderStyle();
            this.NicePanel = new NicePanel();
            this.ButtonOK = new Button();
            this.GroupBoxINfo = new GroupBox();
            this.labelLicensed = new Label();
            this.buttonOrderLicense = new Button();
            this.linkLabel1 = new LinkLabel();
            this.LabelLicentie = new Label();
            this.LinkLabelWebsite = new LinkLabel();
            this.LabelCopyright = new Label();
            this.LabelVersie = new Label();
            this.LabelTitle = new Label();
            this.NicePanel.SuspendLayout();
            this.GroupBoxINfo.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.NicePanel, "NicePanel");
            this.NicePanel.BackColor = Color.Transparent;
            image1.Alignment = ContentAlignment.BottomRight;
            image1.ClipArt = ImageClipArt.None;
            image1.Image = null;
            image1.Size = ContainerImageSize.Normal;
            image1.Transparency = 50;
            this.NicePanel.ContainerImage = image1;
            this.NicePanel.Controls.Add(this.ButtonOK);
            this.NicePanel.Controls.Add(this.GroupBoxINfo);
            image2.ClipArt = ImageClipArt.None;
            image2.Image = null;
            this.NicePanel.FooterImage = image2;
            this.NicePanel.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.NicePanel.FooterVisible = false;
            this.NicePanel.ForeColor = Color.Black;
            image3.ClipArt = ImageClipArt.zDownArrow;
            image3.Image = null;
            this.NicePanel.HeaderImage = image3;
            this.NicePanel.HeaderText = "nicePanel1";
            this.NicePanel.HeaderVisible = false;
            this.NicePanel.IsExpanded = true;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            style2.BackColor = Color.FromArgb(0x8e, 0xb3, 0xe7);
            style2.BaseColor = Color.Transparent;
            style2.BorderColor = Color.FromArgb(1, 0x2d, 150);
            style2.BorderStyle = PureComponents.NicePanel.BorderStyle.Single;
            style2.CaptionAlign = CaptionAlign.Left;
            style2.FadeColor = Color.FromArgb(0xd9, 0xe8, 0xfc);
            style2.FillStyle = FillStyle.Image;
            style2.FlashItemBackColor = Color.Red;
            style2.FocusItemBackColor = Color.FromArgb(0xff, 0xff, 0x80);
            style2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = Color.Black;
            style2.Shape = PureComponents.NicePanel.Shape.Rectangle;
            style1.ContainerStyle = style2;
            style3.BackColor = Color.FromArgb(9, 0x2a, 0x7f);
            style3.ButtonColor = Color.FromArgb(0xac, 0xbf, 0xe3);
            style3.FadeColor = Color.FromArgb(0x66, 0x91, 0xd7);
            style3.FillStyle = FillStyle.Solid;
            style3.FlashBackColor = Color.FromArgb(0xf3, 0x7a, 1);
            style3.FlashFadeColor = Color.FromArgb(0xff, 0xd7, 0x9f);
            style3.FlashForeColor = Color.White;
            style3.Font = new Font("Microsoft Sans Serif", 8.25f);
            style3.ForeColor = Color.FromArgb(0xa9, 0xc6, 0xed);
            style3.Size = PanelHeaderSize.Normal;
            style1.FooterStyle = style3;
            style4.BackColor = Color.FromArgb(0x66, 0x91, 0xd7);
            style4.ButtonColor = Color.FromArgb(0xac, 0xbf, 0xe3);
            style4.FadeColor = Color.FromArgb(9, 0x2a, 0x7f);
            style4.FillStyle = FillStyle.Gradient;
            style4.FlashBackColor = Color.FromArgb(0xf3, 0x7a, 1);
            style4.FlashFadeColor = Color.FromArgb(0xff, 0xd7, 0x9f);
            style4.FlashForeColor = Color.White;
            style4.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold);
            style4.ForeColor = Color.FromArgb(0xd7, 230, 0xfb);
            style4.Size = PanelHeaderSize.Large;
            style1.HeaderStyle = style4;
            this.NicePanel.Style = style1;
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.BackColor = Color.LightGray;
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = false;
            this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
            resources.ApplyResources(this.GroupBoxINfo, "GroupBoxINfo");
            this.GroupBoxINfo.Controls.Add(this.labelLicensed);
            this.GroupBoxINfo.Controls.Add(this.buttonOrderLicense);
            this.GroupBoxINfo.Controls.Add(this.linkLabel1);
            this.GroupBoxINfo.Controls.Add(this.LabelLicentie);
            this.GroupBoxINfo.Controls.Add(this.LinkLabelWebsite);
            this.GroupBoxINfo.Controls.Add(this.LabelCopyright);
            this.GroupBoxINfo.Controls.Add(this.LabelVersie);
            this.GroupBoxINfo.Controls.Add(this.LabelTitle);
            this.GroupBoxINfo.Name = "GroupBoxINfo";
            this.GroupBoxINfo.TabStop = false;
            resources.ApplyResources(this.labelLicensed, "labelLicensed");
            this.labelLicensed.Name = "labelLicensed";
            resources.ApplyResources(this.buttonOrderLicense, "buttonOrderLicense");
            this.buttonOrderLicense.BackColor = Color.LightGray;
            this.buttonOrderLicense.Name = "buttonOrderLicense";
            this.buttonOrderLicense.UseVisualStyleBackColor = false;
            this.buttonOrderLicense.Click += new EventHandler(this.buttonOrderLicense_Click);
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            resources.ApplyResources(this.LabelLicentie, "LabelLicentie");
            this.LabelLicentie.Name = "LabelLicentie";
            resources.ApplyResources(this.LinkLabelWebsite, "LinkLabelWebsite");
            this.LinkLabelWebsite.Name = "LinkLabelWebsite";
            this.LinkLabelWebsite.TabStop = true;
            this.LinkLabelWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelWebsite_LinkClicked);
            resources.ApplyResources(this.LabelCopyright, "LabelCopyright");
            this.LabelCopyright.Name = "LabelCopyright";
            resources.ApplyResources(this.LabelVersie, "LabelVersie");
            this.LabelVersie.Name = "LabelVersie";
            resources.ApplyResources(this.LabelTitle, "LabelTitle");
            this.LabelTitle.Name = "LabelTitle";
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.NicePanel);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FormInfo";
            base.Load += this.FormInfo_Load;
            this.NicePanel.ResumeLayout(false);
            this.GroupBoxINfo.ResumeLayout(false);
            this.GroupBoxINfo.PerformLayout();
            base.ResumeLayout(false);
        }

        // Methods
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LinkLabelWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.ApplicationMethods.GoToWebsiteJalleRio(false);
        }

        private void FormInfo_Load(object sender, EventArgs e)
        {
            var productId = ReadAssemblyInfo.ProductID;
            this.LabelLicentie.Text += @" " + productId;

            this.LabelVersie.Text = this.LabelVersie.Text + base.GetType().Assembly.GetName().Version.ToString();

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Clipboard.SetText(ReadAssemblyInfo.ProductID, TextDataFormat.Text);
        }

        // Fields
        private IContainer components;
        private Label LabelCopyright;
        private GroupBox GroupBoxINfo;
        private Label LabelTitle;
        private NicePanel NicePanel;
        private LinkLabel LinkLabelWebsite;
        private Label LabelVersie;
        private Button ButtonOK;
        private LinkLabel linkLabel1;
        private Label LabelLicentie;
        private Button buttonOrderLicense;
        private Label labelLicensed;

        private void buttonOrderLicense_Click(object sender, EventArgs e)
        {
            Application.ApplicationMethods.GoToWebsiteForLicense();
        }
    }
}
