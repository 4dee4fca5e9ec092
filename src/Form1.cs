/*
 * Polls a list of Ustream channels one at a time and shows their status, viewer count and
 * description in a grid, with a tray icon that swaps depending on whether any channel is live.
 * CheckAll asks a new Ustream object about the row at mIdx, and its LiveStarted callback updates
 * that row, then advances mIdx and calls CheckAll again, so one sweep walks the whole list in
 * order. A 30-second timer starts each new sweep, and a faster UI timer refreshes the tray icons,
 * the live count and the toolbar buttons from mOnAirCnt and the selection. The channel names are
 * loaded from channels.xml on load and written back whenever the form closes or hides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using System.Xml;


using System.Runtime.InteropServices;

namespace UstAlert
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Index of the grid row to poll next; LiveStarted advances it and CheckAll wraps it back
        /// to 0 when it is past the last row.
        /// </summary>
        private int mIdx;
        /// <summary>
        /// Number of rows currently counted as live, changed only on status transitions in
        /// LiveStarted and when a live row is deleted; the UI timer reads it to pick the tray icon.
        /// </summary>
        private int mOnAirCnt;

        public Form1()
        {
            InitializeComponent();
            // Monoはツールバーの入力欄を文字の幅で並べるため、デザイナの幅を最小幅にする
            mChannel.TextBox.MinimumSize = new Size(100, 0);
        }

        #region Event Handler

        /***************************************************************
         * フォームロード時のイベント。
         **************************************************************/
        private void Form1_Load(object sender, EventArgs e)
        {
            // Starts the first sweep at the top row.
            mIdx = 0;
            // チャンネル一覧をロード
            ReloadChannel();
            // 放送確認
            CheckAll();

            // Runs VersionCheckWorker_DoWork off the UI thread, so the form keeps loading while
            // the version is checked.
            VersionCheckWorker.RunWorkerAsync();
        }

        /***************************************************************
         * フォームを閉じられた時のイベント。
         * 放送中ならば隠す。
         * 閉じる時は、放送チャンネル保存
         **************************************************************/
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing for any reason other than Application.Exit or Windows shutdown/logoff is
            // cancelled and only hides the window, so the tray icons and timers keep running.
            SaveChannel();

            if (CloseReason.ApplicationExitCall != e.CloseReason && CloseReason.WindowsShutDown != e.CloseReason)
            {
                e.Cancel = true;
                Visible = false;
            }
            else
            {
                // フォームクローズ時に設定を保存する
                Properties.Settings.Default.Save();

                // This branch runs on an Application.Exit call or a Windows shutdown, where the
                // form really closes.
                SaveChannel();
            }
        }

        /***************************************************************
         * 放送開始時のイベントハンドラ。
         **************************************************************/
        private void LiveStarted(object sender, UstreamEventArgs e)
        {
            Console.WriteLine("Title:" + e.mTitle);
            Console.WriteLine("Status:" + e.mStatus);
            Console.WriteLine("Img:" + e.mImage);

            // Stays -1 when no row matches; if several rows hold the same channel, the loop keeps
            // the last one.
            int aIdx = -1;
            foreach (DataGridViewRow xRow in mListView.Rows)
            {
                String xStr = (string)xRow.Cells[0].Value;

                if (xStr.Equals(e.mChannel))
                {
                    aIdx = xRow.Index;
                }
            }

            // The reported channel has no row, for example after it was deleted, so nothing is
            // updated and the sweep does not advance.
            if (aIdx == -1)
            {
                return;
            }

            // An empty title is treated as a channel that could not be found, and the status cell
            // gets a not-found message instead.
            if (e.mTitle.Length > 0)
            {
                string xOldSt = (string)mListView.Rows[aIdx].Cells[1].Value;

                if (xOldSt == null)
                {
                    xOldSt = "";
                }

                // An empty old status means this is the row's first result, so a live channel is
                // counted without an alert; this keeps the alert from firing for every live
                // channel at startup.
                if (xOldSt.Length == 0 && e.mStatus.StartsWith("live"))
                {
                    mOnAirCnt++;
                }
                else if (!xOldSt.StartsWith("live") && e.mStatus.StartsWith("live"))
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        ShowAlert(e.mTitle, e.mDesc, e.mImage, e.mUrl);
                    }));

                    mOnAirCnt++;
                }
                else if(xOldSt.StartsWith("live") && e.mStatus.StartsWith("offline"))
                {
                    // Going from live to offline removes the row from the count; other changes,
                    // such as live to live, leave it as it is.
                    mOnAirCnt--;
                }

                mListView.Rows[aIdx].Cells[1].Value = e.mStatus;
                mListView.Rows[aIdx].Cells[2].Value = e.mViewers;
                mListView.Rows[aIdx].Cells[3].Value = e.mDesc;

                // Live statuses are drawn in red and offline ones in black; any other status keeps
                // the colour it had.
                if (e.mStatus.StartsWith("offline"))
                {
                    mListView.Rows[aIdx].Cells[1].Style.ForeColor = Color.Black;
                }
                else if (e.mStatus.StartsWith("live"))
                {
                    mListView.Rows[aIdx].Cells[1].Style.ForeColor = Color.Red;
                }
            }
            else
            {
                mListView.Rows[aIdx].Cells[1].Value = "放送が見つかりません";
            }

            // Moves the sweep to the next row. For rows A, B and C starting at 0: A's result sets
            // 1 and checks B, B's sets 2 and checks C, C's sets 3, which is not below 3, so mIdx
            // goes back to 0 and the chain stops until the next mTimer tick.
            mIdx++;

            if (mIdx >= mListView.Rows.Count)
            {
                mIdx = 0;
            }
            else
            {
                CheckAll();
            }
        }

        /***************************************************************
         * 通知アイコンから(＞＜)
         * 「終了」を選ばれた時のイベント。
         **************************************************************/
        private void Exit_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing with CloseReason.ApplicationExitCall, so the
            // closing handler lets the form close and saves the settings and channels instead of
            // hiding.
            mDeactiveIcon.Visible = false;
            mActiveIcon.Visible = false;

            Application.Exit();
        }

        /***************************************************************
         * 通知アイコンから(＞＜)
         * 「設定」を選ばれた時のイベント。
         **************************************************************/
        private void Setting_Click(object sender, EventArgs e)
        {
            ActivateForm();
        }

        /***************************************************************
         * 通知アイコンから(＞＜)
         * ダブルクリックをされた時のイベント。
         **************************************************************/
        private void mNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ActivateForm();
        }

        /// <summary>
        /// Shows the hidden window, restores it from the minimized state and brings it to the
        /// front; both tray entry points use it.
        /// </summary>
        private void ActivateForm()
        {
            Visible = true;

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            Activate();
        }

        /***************************************************************
         * タイマー(＞＜)
         * 一定時間置きの処理
         **************************************************************/
        private void mTimer_Tick(object sender, EventArgs e)
        {
            // Starts a new sweep from the current mIdx, which is normally 0 after the last sweep
            // finished.
            CheckAll();
        }

        /***************************************************************
         * 全ての番組確認
         * 
         **************************************************************/
        private void CheckAll()
        {
            // With no rows there is nothing to poll. An index left past the last row by deleted
            // rows starts the sweep again from the top.
            if (mListView.Rows.Count <= 0)
            {
                return;
            }

            if (mIdx >= mListView.Rows.Count)
            {
                mIdx = 0;
            }

            // A new Ustream instance with its own LiveStarted subscription is made for each check;
            // the result comes back through LiveStarted, which also decides whether to check the
            // next row.
            Ustream xUst = new Ustream();
            xUst.LiveStarted += new EventHandler<UstreamEventArgs>(LiveStarted);

            xUst.Check((string)mListView.Rows[mIdx].Cells[0].Value);
        }

        /***************************************************************
         * チャンネル一覧を読み込み、リストボックスにセットする。
         * 
         **************************************************************/
        private void ReloadChannel()
        {
            // Rows are cleared first, so a reload replaces the list rather than appending to it.
            mListView.Rows.Clear();
            using (XmlTextReader xXmlTReader = new XmlTextReader(@"channels.xml"))
            {
                if (xXmlTReader == null)
                {
                    return;
                }

                try
                {
                    // Each element named item adds one row whose channel column is the element's
                    // text; the names of other elements are ignored.
                    while (xXmlTReader.Read())
                    {
                        if (xXmlTReader.NodeType == XmlNodeType.Element && xXmlTReader.LocalName.Equals("item"))
                        {
                            String xChannel = xXmlTReader.ReadString();
                            mListView.Rows.Add(new string[]{xChannel});
                        }
                    }
                }
                catch (System.Exception)
                {

                }
            }
        }

        /***************************************************************
         * 
         * チャンネル一覧を保存する
         **************************************************************/
        private void SaveChannel()
        {
            // Overwrites channels.xml with a channels root holding one item element per row, in
            // grid order, so the Up and Down ordering is kept for the next load.
            using (XmlTextWriter xXmlWriter = new XmlTextWriter("channels.xml", null))
            {
                if (xXmlWriter == null)
                {
                    return;
                }

                try
                {
                    xXmlWriter.WriteStartDocument();
                    xXmlWriter.WriteStartElement("channels");
                    foreach (DataGridViewRow xRow in mListView.Rows)
                    {
                        xXmlWriter.WriteElementString("item", (string)xRow.Cells[0].Value);
                    }

                    xXmlWriter.WriteEndElement();
                    xXmlWriter.WriteEndDocument();
                    xXmlWriter.Flush();
                    xXmlWriter.Close();
                }
                catch (System.Exception)
                {

                }
            }
        }

        /***************************************************************
         * 文字コードを変換を行います。
         * @param string _src
         *   変換前文字列
         * @param Encoding _srcEncoding
         *   変換前文字コード
         * @param Encoding _destEncoding
         *   変換後文字コード
         * @return string
         *   変換後文字列
         **************************************************************/
        private string ConvertEncoding(string _src,
                                       Encoding _srcEncoding,
                                       Encoding _destEncoding)
        {
            // 変換前文字列をbyte型配列に変換
            byte[] srcArray = _srcEncoding.GetBytes(_src);
            // byte型配列を変換後エンコードの文字列に変換する
            return _destEncoding.GetString(srcArray);
        }

        private void mListView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;

            // A negative RowIndex means the header was double-clicked, which opens nothing.
            if (dataGridView != null && e.RowIndex >= 0)
            {
                int rowIdx = e.RowIndex;

                string url = "http://www.ustream.tv/channel/" + (string)mListView.Rows[rowIdx].Cells[0].Value;

                // Process.Start hands the channel page URL to the system's default handler.
                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// Shows a non-modal alert window with the broadcast's title, description, image and URL;
        /// each alert is a separate window.
        /// </summary>
        private void ShowAlert(string iTitle, string iDesc, string iImg, string iUrl)
        {
            AlertForm xDlg = new AlertForm();
            xDlg.Desc = iDesc;
            xDlg.Title = iTitle;
            xDlg.Img = iImg;
            xDlg.Url = iUrl;
            xDlg.Show();
        }

        #endregion

        /**********************************
         * 詳細設定ダイアログを開く
         **********************************/
        private void 詳細設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingDialog xSetDialog = new SettingDialog();
            xSetDialog.Owner = this;
            // Shown non-modal with this form as owner, so it stays above the form and closes with
            // it.
            xSetDialog.Show();
        }

        /**********************************
         * ustAlertバージョン情報ダイアログを開く
         **********************************/
        private void ustAlertについてToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VerInfoDialog xInfoDlg = new VerInfoDialog();
            xInfoDlg.Show();
        }

        /**********************************
         * バージョンアップチェック
         **********************************/
        private void VersionCheckWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            VersionCheck check = new VersionCheck();

            // A false result from Check opens the NewVersion dialog modally; it runs on the worker
            // thread, so it does not block the main form.
            if (!check.Check(Application.ProductVersion))
            {
                NewVersion dlg = new UstAlert.NewVersion();
                dlg.ShowDialog();
                dlg.Dispose();
            }
        }

        private void mAddBtn_Click(object sender, EventArgs e)
        {
            AddChannel();
        }

        private void AddChannel()
        {
            // An empty text box adds nothing.
            if (mChannel.Text.Length > 0)
            {
                String xChannel = mChannel.Text;
                // Underscores in the typed name are stored as hyphens, for example my_channel
                // becomes my-channel.
                xChannel = xChannel.Replace("_", "-");
                int aIdx = mListView.Rows.Add(new object[] { xChannel });

                mChannel.Text = "";

                // The new row is checked at once instead of waiting for the next sweep; its result
                // passes through LiveStarted, so it also advances mIdx and may start polling the
                // following row.
                Ustream xUst = new Ustream();
                xUst.LiveStarted += new EventHandler<UstreamEventArgs>(LiveStarted);
                xUst.Check((string)mListView.Rows[aIdx].Cells[0].Value);
            }
        }

        private void mChannel_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the channel box works the same as the Add button.
            if (e.KeyCode == Keys.Return)
            {
                AddChannel();
            }

        }

        private void mDelBtn_Click(object sender, EventArgs e)
        {
            DataGridViewRow xTarRow = null;

            if (mListView.SelectedRows.Count > 0)
            {
                xTarRow = mListView.SelectedRows[0];
            }

            if (xTarRow != null)
            {
                // 放送中のチャンネルを消す時は放送中の数を減らす
                string xSt = (string)xTarRow.Cells[1].Value;
                // Removing a live row lowers the count here, because LiveStarted will not see that
                // row again to record a live-to-offline change.
                if (xSt != null && xSt.StartsWith("live"))
                {
                    mOnAirCnt--;
                }

                mListView.Rows.Remove(xTarRow);
            }
        }

        private void mUp_Click(object sender, EventArgs e)
        {
            DataGridViewRow xTarRow = null;

            if (mListView.SelectedRows.Count > 0)
            {
                xTarRow = mListView.SelectedRows[0];
            }

            if (xTarRow != null)
            {
                int xIdx = xTarRow.Index;

                // The top row cannot move up.
                if (xIdx - 1 < 0)
                {
                    return;
                }

                // The row is removed and reinserted one place earlier, then selected again so
                // repeated clicks keep moving it; for example a row at index 2 ends at index 1.
                mListView.Rows.Remove(xTarRow);
                mListView.Rows.Insert(xIdx - 1, xTarRow);
                mListView.Rows[xIdx - 1].Selected = true;
            }
        }

        private void mDown_Click(object sender, EventArgs e)
        {
            DataGridViewRow xTarRow = null;

            if (mListView.SelectedRows.Count > 0)
            {
                xTarRow = mListView.SelectedRows[0];
            }

            if (xTarRow != null)
            {
                int xIdx = xTarRow.Index;

                // The last row cannot move down.
                if (xIdx + 1 >= mListView.Rows.Count)
                {
                    return;
                }

                // The row is removed and reinserted one place later and selected again; for
                // example a row at index 1 ends at index 2.
                mListView.Rows.Remove(xTarRow);
                mListView.Rows.Insert(xIdx + 1, xTarRow);
                mListView.Rows[xIdx + 1].Selected = true;
            }
        }

        /// <summary>
        /// Runs at the Timer's default interval, since the designer sets none, and keeps the tray
        /// and toolbar in step with mOnAirCnt and the current selection.
        /// </summary>
        private void mUITimer_Tick(object sender, EventArgs e)
        {
            DataGridViewRow xTarRow = null;
            string xText = string.Format("放送中:{0}", mOnAirCnt);

            if (mListView.SelectedRows.Count > 0)
            {
                xTarRow = mListView.SelectedRows[0];
            }

            // アイコン切り替え
            if (mOnAirCnt > 0)
            {
                // Only one of the two tray icons is visible at a time: the active one while at
                // least one channel counts as live.
                mActiveIcon.Visible = true;
                mDeactiveIcon.Visible = false;
            }
            else
            {
                mActiveIcon.Visible = false;
                mDeactiveIcon.Visible = true;
            }

            mActiveIcon.Text = xText;
            mDeactiveIcon.Text = xText;

            // Delete needs a selection, Up needs a row that is not first, Down needs a row that is
            // not last, and Add needs text in the channel box.
            mDelBtn.Enabled = (xTarRow != null);
            mUp.Enabled = (xTarRow != null) && (xTarRow.Index > 0);
            mDown.Enabled = (xTarRow != null) && (xTarRow.Index < (mListView.Rows.Count - 1));
            mAddBtn.Enabled = (mChannel.Text.Length > 0);

            mLiveCnt.Text = xText;
        }
    }
}
