/*
 * Shows a fixed, non-resizable notice that a newer version exists, titled with the application's
 * product name. It has only layout, and its OK button closes it when the form is shown modally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UstAlert
{
    /***************************************************************
     * 新しいバージョンがあることを知らせるダイアログ。
     **************************************************************/
    public class NewVersion : Form
    {
        private Label mMessage;
        private Button mOk;

        public NewVersion()
        {
            mMessage = new Label();
            mMessage.Location = new Point(12, 16);
            mMessage.Size = new Size(216, 16);
            mMessage.Text = "新しいバージョンがあります。";

            mOk = new Button();
            // DialogResult.OK makes a click end a ShowDialog call with OK, and AcceptButton lets
            // Enter do the same.
            mOk.DialogResult = DialogResult.OK;
            mOk.Location = new Point(84, 44);
            mOk.Text = "OK";

            AcceptButton = mOk;
            ClientSize = new Size(240, 80);
            Controls.AddRange(new Control[] { mMessage, mOk });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = Application.ProductName;
        }
    }
}
