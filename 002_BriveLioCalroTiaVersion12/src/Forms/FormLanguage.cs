/*
 * Lets the user pick a program language from a fixed list and exposes the choice as Language after
 * the dialog returns OK. ButtonOK maps the combo box's selected index into pLanguages. Leaving the
 * dialog any other way keeps "default".
 */
using System;
using System.Windows.Forms;

namespace BriveLio.CalroTia.Version1_2.Forms
{
    /// <summary>
    /// Language choice at the first start. It is shown before the message resources are loaded,
    /// so it must not use LanguageMessages; its texts are fixed.
    /// </summary>
    public class FormLanguage : Form
    {
        private System.ComponentModel.Container components = null;
        private PureComponents.NicePanel.NicePanel NicePanel;
        private Label LabelInfo;
        private ComboBox ComboBoxLanguage;
        private Button ButtonOK;

        // Same order as the items of ComboBoxLanguage.
        private static readonly string[] pLanguages = { "default", "en", "nl" };

        /// <summary>
        /// "default" keeps the Windows language, otherwise a culture name.
        /// </summary>
        public string Language { get; private set; } = "default";

        public FormLanguage()
        {
            this.InitializeComponent();

            // Starting at index 0 ensures ButtonOK always reads a valid index; at -1,
            // pLanguages[-1] would throw IndexOutOfRangeException.
            this.ComboBoxLanguage.SelectedIndex = 0;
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
            this.ComboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.NicePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // NicePanel
            // 
            this.NicePanel.BackColor = System.Drawing.Color.Transparent;
            this.NicePanel.CloseButton = false;
            this.NicePanel.CollapseButton = false;
            this.NicePanel.ContainerImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.NicePanel.ContainerImage.Image = null;
            this.NicePanel.ContextMenuButton = false;
            this.NicePanel.Controls.Add(this.LabelInfo);
            this.NicePanel.Controls.Add(this.ComboBoxLanguage);
            this.NicePanel.Controls.Add(this.ButtonOK);
            this.NicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NicePanel.FooterImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.NicePanel.FooterImage.Image = null;
            this.NicePanel.FooterText = "";
            this.NicePanel.FooterVisible = false;
            this.NicePanel.ForeColor = System.Drawing.Color.Black;
            this.NicePanel.HeaderImage.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            this.NicePanel.HeaderImage.Image = null;
            this.NicePanel.HeaderText = "Language / Taal";
            this.NicePanel.IsExpanded = true;
            this.NicePanel.Location = new System.Drawing.Point(0, 0);
            this.NicePanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
            this.NicePanel.Name = "NicePanel";
            this.NicePanel.OriginalFooterVisible = false;
            this.NicePanel.OriginalHeight = 0;
            this.NicePanel.Resizable = false;
            this.NicePanel.Size = new System.Drawing.Size(320, 170);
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
            this.LabelInfo.Size = new System.Drawing.Size(280, 36);
            this.LabelInfo.TabIndex = 0;
            this.LabelInfo.Text = "Choose the language of the program:\r\nKies de taal van het programma:";
            // 
            // ComboBoxLanguage
            // 
            this.ComboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxLanguage.Items.AddRange(new object[] {
            "Windows default / standaard",
            "English",
            "Nederlands"});
            this.ComboBoxLanguage.Location = new System.Drawing.Point(20, 88);
            this.ComboBoxLanguage.Name = "ComboBoxLanguage";
            this.ComboBoxLanguage.Size = new System.Drawing.Size(280, 21);
            this.ComboBoxLanguage.TabIndex = 1;
            // 
            // ButtonOK
            // 
            this.ButtonOK.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonOK.Location = new System.Drawing.Point(210, 128);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(90, 26);
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = false;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // FormLanguage
            // 
            this.AcceptButton = this.ButtonOK;
            this.ClientSize = new System.Drawing.Size(320, 170);
            this.Controls.Add(this.NicePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLanguage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Language";
            this.NicePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // For example, index 2 ("Nederlands") yields "nl" and index 0 yields "default".
            this.Language = pLanguages[this.ComboBoxLanguage.SelectedIndex];
            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
