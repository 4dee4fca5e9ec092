/*
 * Shows the product name and version in a fixed dialog. Its OK button closes the window through a
 * Click handler, so it closes whether the dialog was opened with Show or ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UstAlert
{
    /***************************************************************
     * バージョン情報ダイアログ。
     **************************************************************/
    public class VerInfoDialog : Form
    {
        private Label mVersion;
        private Button mOk;

        public VerInfoDialog()
        {
            mVersion = new Label();
            mVersion.Location = new Point(12, 16);
            mVersion.Size = new Size(216, 16);
            // Name and version come from the assembly's product attributes; the tests expect
            // "UstAlert Ver.1.0.0".
            mVersion.Text = Application.ProductName + " Ver." + Application.ProductVersion;

            mOk = new Button();
            mOk.Location = new Point(84, 44);
            mOk.Text = "OK";
            mOk.Click += new EventHandler(mOk_Click);

            // AcceptButton makes Enter click OK and so run mOk_Click.
            AcceptButton = mOk;
            ClientSize = new Size(240, 80);
            Controls.AddRange(new Control[] { mVersion, mOk });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = Application.ProductName + "について";
        }

        private void mOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
