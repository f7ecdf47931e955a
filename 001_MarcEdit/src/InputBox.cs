/*
 * Builds a new dialog on every call, with a prompt label, a text box seeded with sdefault, and OK
 * and Cancel buttons at fixed pixel positions on a fixed-size, non-resizable form. The form is
 * shown modally, the typed text is read once it closes, and the form is disposed before the result
 * is returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// A modal one-line prompt. ShowInputBox returns OK or Cancel; value is the typed text on OK
    /// and "" otherwise, so callers can test its length either way.
    /// </summary>
    public static class InputBox
    {
        public static DialogResult ShowInputBox(string prompt, string title, out string value, string sdefault = "")
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = prompt;
            // A null default is shown as an empty box.
            textBox.Text = sdefault ?? "";

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            // Giving the buttons a DialogResult makes a click close the modal form with that
            // result, without any click handlers.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(12, 12, 372, 40);
            textBox.SetBounds(12, 56, 372, 20);
            buttonOk.SetBounds(228, 88, 75, 26);
            buttonCancel.SetBounds(309, 88, 75, 26);

            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 126);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            // Enter triggers OK and Escape triggers Cancel. Closing the window from its title bar
            // also returns Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The text is read before Dispose, because the text box is disposed along with the
            // form.
            value = dialogResult == DialogResult.OK ? textBox.Text : "";
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            form.Dispose();
            return dialogResult;
        }
    }
}
