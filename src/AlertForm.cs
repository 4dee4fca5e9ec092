/*
 * Builds a small always-on-top tool window that shows a channel's image, bold title, description
 * and link. Callers fill it through the four string properties, which read and write the child
 * controls directly with no copy of their own. Clicking the link hands the link text to the shell
 * to open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UstAlert
{
    /***************************************************************
     * 放送開始を知らせる小さなウィンドウ。
     **************************************************************/
    public class AlertForm : Form
    {
        private PictureBox mImage;
        private Label mTitle;
        private Label mDesc;
        private LinkLabel mUrl;

        public AlertForm()
        {
            mImage = new PictureBox();
            mImage.Location = new Point(8, 8);
            mImage.Size = new Size(64, 64);
            // Zoom keeps the picture's aspect ratio inside the 64×64 box, so an image of any size
            // fits.
            mImage.SizeMode = PictureBoxSizeMode.Zoom;

            mTitle = new Label();
            // Deriving from the form's own Font keeps the title's face and size and changes only
            // the weight.
            mTitle.Font = new Font(Font, FontStyle.Bold);
            // The labels start at x=80, right of the 64-pixel image at x=8 plus a margin, and are
            // 232 wide so they end at the 312 edge of the 320-wide client area.
            mTitle.Location = new Point(80, 8);
            mTitle.Size = new Size(232, 16);

            mDesc = new Label();
            mDesc.Location = new Point(80, 28);
            mDesc.Size = new Size(232, 44);

            mUrl = new LinkLabel();
            // AutoSize lets the link grow with the URL on its own row under the image.
            mUrl.AutoSize = true;
            mUrl.Location = new Point(8, 80);
            mUrl.LinkClicked += new LinkLabelLinkClickedEventHandler(mUrl_LinkClicked);

            ClientSize = new Size(320, 104);
            Controls.AddRange(new Control[] { mImage, mTitle, mDesc, mUrl });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // No taskbar entry plus TopMost makes the alert float above other windows without
            // cluttering the taskbar.
            ShowInTaskbar = false;
            TopMost = true;
            Text = "放送開始";
        }

        public string Title
        {
            get { return mTitle.Text; }
            set { mTitle.Text = value; }
        }

        public string Desc
        {
            get { return mDesc.Text; }
            set { mDesc.Text = value; }
        }

        public string Img
        {
            get { return mImage.ImageLocation; }
            // Assigning ImageLocation makes the PictureBox load the image from that path or URL.
            set { mImage.ImageLocation = value; }
        }

        public string Url
        {
            get { return mUrl.Text; }
            set { mUrl.Text = value; }
        }

        /***************************************************************
         * リンクをクリックされた時、チャンネルページを開く。
         **************************************************************/
        private void mUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The whole link text goes to Process.Start, so Url must hold something the shell can
            // open, such as an http address.
            System.Diagnostics.Process.Start(mUrl.Text);
        }
    }
}
