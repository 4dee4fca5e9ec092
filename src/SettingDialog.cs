/*
 * Opens a resizable window whose PropertyGrid edits the application's settings object in place, so
 * every change lands in Properties.Settings.Default at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UstAlert
{
    /***************************************************************
     * 詳細設定ダイアログ。
     * 変更はすぐに反映され、終了時にForm1が保存する。
     **************************************************************/
    public class SettingDialog : Form
    {
        private PropertyGrid mGrid;

        public SettingDialog()
        {
            mGrid = new PropertyGrid();
            mGrid.Dock = DockStyle.Fill;
            // Hiding the toolbar removes the sort and view buttons; every public setting is still
            // listed.
            mGrid.ToolbarVisible = false;
            mGrid.SelectedObject = Properties.Settings.Default;

            ClientSize = new Size(400, 200);
            Controls.Add(mGrid);
            Text = "詳細設定";
        }
    }
}
