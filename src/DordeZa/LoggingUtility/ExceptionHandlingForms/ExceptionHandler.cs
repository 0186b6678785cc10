using System;
using System.Drawing;
using System.Windows.Forms;

namespace DordeZa.LoggingUtility.ExceptionHandlingForms
{
    /// <summary>
    /// Shows an exception to the user in a plain dialog: the message on top, the full text below.
    /// </summary>
    public static class ExceptionHandler
    {
        public static DialogResult Show(Exception e)
        {
            using var form = new Form
            {
                Text = e.GetType().Name,
                Size = new Size(640, 400),
                StartPosition = FormStartPosition.CenterScreen
            };
            var details = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = e.ToString() };
            var message = new Label { Dock = DockStyle.Top, Height = 40, Text = e.Message };
            var ok = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
            form.Controls.Add(details);
            form.Controls.Add(message);
            form.Controls.Add(ok);
            form.AcceptButton = ok;
            return form.ShowDialog();
        }
    }
}
