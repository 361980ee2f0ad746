// Stand-in for JalleRio.Lib.Classes.Forms.FormApplicationFailed: the error report shown on an unhandled exception (title, version, id, exception text, Close).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.Lib.Classes.Forms
{
    public class FormApplicationFailed : Form
    {
        readonly Label header = new Label { Dock = DockStyle.Top, Height = 56, Padding = new Padding(6) };
        readonly TextBox details = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        readonly Button close = new Button { Dock = DockStyle.Bottom, Text = "Close", DialogResult = DialogResult.OK };

        public FormApplicationFailed()
        {
            ClientSize = new Size(560, 340);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { details, close, header });
            AcceptButton = CancelButton = close;
            ActiveControl = close;
        }

        public void SetError(Guid id, string title, string version, Exception ex)
        {
            Text = title;
            header.Text = $"{title} {version}\r\nAn unexpected error occurred.\r\nId: {id}";
            details.Text = ex?.ToString();
        }
    }
}
