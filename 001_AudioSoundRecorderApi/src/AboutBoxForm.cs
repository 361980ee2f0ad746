/*
 * Builds a fixed-size About dialog entirely in code, filling the window caption, the title label
 * and the version label from the file version information of the assembly that contains this
 * class.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// About box shown by AudioSoundRecorderApiObj.AboutBox: title and version of this component.
    /// </summary>
    internal class AboutBoxForm : Form
    {
        public AboutBoxForm()
        {
            // Reads the version block of the file this assembly was loaded from, so the shown
            // description and version are whatever that file carries.
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            Label labelTitle = new Label();
            labelTitle.AutoSize = true;
            labelTitle.Location = new System.Drawing.Point(12, 12);
            labelTitle.Text = info.FileDescription;

            Label labelVersion = new Label();
            labelVersion.AutoSize = true;
            labelVersion.Location = new System.Drawing.Point(12, 36);
            labelVersion.Text = "Version " + info.FileVersion;

            Button buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(197, 68);

            Text = "About " + info.FileDescription;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(284, 103);
            // The single OK button is both the accept and the cancel button, so Enter and Esc each
            // close the dialog with DialogResult.OK.
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
            Controls.Add(labelTitle);
            Controls.Add(labelVersion);
            Controls.Add(buttonOK);
        }
    }
}
