namespace UstAlert
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を、
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mListView = new System.Windows.Forms.DataGridView();
            this.mName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mTimer = new System.Windows.Forms.Timer(this.components);
            this.mActiveIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.mNotifyMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.詳細設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.ustAlertについてToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionCheckWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.mChannel = new System.Windows.Forms.ToolStripTextBox();
            this.mAddBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mDelBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mLiveCnt = new System.Windows.Forms.ToolStripStatusLabel();
            this.mUITimer = new System.Windows.Forms.Timer(this.components);
            this.mDeactiveIcon = new System.Windows.Forms.NotifyIcon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mListView)).BeginInit();
            this.mNotifyMenuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.終了ToolStripMenuItem.Text = "終了";
            // 
            // mListView
            // 
            this.mListView.AllowUserToAddRows = false;
            this.mListView.AllowUserToDeleteRows = false;
            this.mListView.AllowUserToResizeRows = false;
            this.mListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mListView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.mListView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mName,
            this.mStatus,
            this.mCount,
            this.mDesc});
            this.mListView.Location = new System.Drawing.Point(0, 24);
            this.mListView.MultiSelect = false;
            this.mListView.Name = "mListView";
            this.mListView.ReadOnly = true;
            this.mListView.RowHeadersVisible = false;
            this.mListView.RowTemplate.Height = 21;
            this.mListView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mListView.Size = new System.Drawing.Size(669, 222);
            this.mListView.TabIndex = 1;
            this.mListView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mListView_CellDoubleClick);
            // 
            // mName
            // 
            this.mName.HeaderText = "番組名";
            this.mName.Name = "mName";
            this.mName.ReadOnly = true;
            this.mName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mName.Width = 120;
            // 
            // mStatus
            // 
            this.mStatus.HeaderText = "ステータス";
            this.mStatus.Name = "mStatus";
            this.mStatus.ReadOnly = true;
            this.mStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mCount
            // 
            this.mCount.HeaderText = "視聴者数";
            this.mCount.Name = "mCount";
            this.mCount.ReadOnly = true;
            this.mCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mCount.Width = 80;
            // 
            // mDesc
            // 
            this.mDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.mDesc.HeaderText = "詳細";
            this.mDesc.Name = "mDesc";
            this.mDesc.ReadOnly = true;
            this.mDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mTimer
            // 
            this.mTimer.Enabled = true;
            this.mTimer.Interval = 30000;
            this.mTimer.Tick += new System.EventHandler(this.mTimer_Tick);
            // 
            // mActiveIcon
            // 
            this.mActiveIcon.BalloonTipTitle = "UstAlert";
            this.mActiveIcon.ContextMenuStrip = this.mNotifyMenuStrip;
            this.mActiveIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("mActiveIcon.Icon")));
            this.mActiveIcon.Text = "放送中:0";
            this.mActiveIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mNotifyIcon_MouseDoubleClick);
            // 
            // mNotifyMenuStrip
            // 
            this.mNotifyMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.詳細設定ToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.ustAlertについてToolStripMenuItem,
            this.toolStripMenuItem1,
            this.終了ToolStripMenuItem1});
            this.mNotifyMenuStrip.Name = "mContextMenuStrip";
            this.mNotifyMenuStrip.Size = new System.Drawing.Size(173, 104);
            // 
            // 詳細設定ToolStripMenuItem
            // 
            this.詳細設定ToolStripMenuItem.Name = "詳細設定ToolStripMenuItem";
            this.詳細設定ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.詳細設定ToolStripMenuItem.Text = "詳細設定";
            this.詳細設定ToolStripMenuItem.Click += new System.EventHandler(this.詳細設定ToolStripMenuItem_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.設定ToolStripMenuItem.Text = "チャンネル設定";
            this.設定ToolStripMenuItem.Click += new System.EventHandler(this.Setting_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(169, 6);
            // 
            // ustAlertについてToolStripMenuItem
            // 
            this.ustAlertについてToolStripMenuItem.Name = "ustAlertについてToolStripMenuItem";
            this.ustAlertについてToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.ustAlertについてToolStripMenuItem.Text = "UstAlertについて";
            this.ustAlertについてToolStripMenuItem.Click += new System.EventHandler(this.ustAlertについてToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 6);
            // 
            // 終了ToolStripMenuItem1
            // 
            this.終了ToolStripMenuItem1.Name = "終了ToolStripMenuItem1";
            this.終了ToolStripMenuItem1.Size = new System.Drawing.Size(172, 22);
            this.終了ToolStripMenuItem1.Text = "終了";
            this.終了ToolStripMenuItem1.Click += new System.EventHandler(this.Exit_Click);
            // 
            // VersionCheckWorker
            // 
            this.VersionCheckWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.VersionCheckWorker_DoWork);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mChannel,
            this.mAddBtn,
            this.toolStripSeparator1,
            this.mDelBtn,
            this.toolStripSeparator2,
            this.mUp,
            this.toolStripSeparator3,
            this.mDown,
            this.toolStripSeparator4});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(669, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // mChannel
            // 
            this.mChannel.Name = "mChannel";
            this.mChannel.Size = new System.Drawing.Size(100, 25);
            this.mChannel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mChannel_KeyDown);
            // 
            // mAddBtn
            // 
            this.mAddBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mAddBtn.Image = ((System.Drawing.Image)(resources.GetObject("mAddBtn.Image")));
            this.mAddBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mAddBtn.Name = "mAddBtn";
            this.mAddBtn.Size = new System.Drawing.Size(36, 22);
            this.mAddBtn.Text = "追加";
            this.mAddBtn.Click += new System.EventHandler(this.mAddBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // mDelBtn
            // 
            this.mDelBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mDelBtn.Image = ((System.Drawing.Image)(resources.GetObject("mDelBtn.Image")));
            this.mDelBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mDelBtn.Name = "mDelBtn";
            this.mDelBtn.Size = new System.Drawing.Size(36, 22);
            this.mDelBtn.Text = "削除";
            this.mDelBtn.Click += new System.EventHandler(this.mDelBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // mUp
            // 
            this.mUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mUp.Image = ((System.Drawing.Image)(resources.GetObject("mUp.Image")));
            this.mUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mUp.Name = "mUp";
            this.mUp.Size = new System.Drawing.Size(24, 22);
            this.mUp.Text = "↑";
            this.mUp.Click += new System.EventHandler(this.mUp_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // mDown
            // 
            this.mDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mDown.Image = ((System.Drawing.Image)(resources.GetObject("mDown.Image")));
            this.mDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mDown.Name = "mDown";
            this.mDown.Size = new System.Drawing.Size(24, 22);
            this.mDown.Text = "↓";
            this.mDown.Click += new System.EventHandler(this.mDown_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mLiveCnt});
            this.statusStrip1.Location = new System.Drawing.Point(0, 240);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(669, 27);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // mLiveCnt
            // 
            this.mLiveCnt.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.mLiveCnt.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.mLiveCnt.Name = "mLiveCnt";
            this.mLiveCnt.Size = new System.Drawing.Size(67, 22);
            this.mLiveCnt.Text = "放送中：0";
            // 
            // mUITimer
            // 
            this.mUITimer.Enabled = true;
            this.mUITimer.Tick += new System.EventHandler(this.mUITimer_Tick);
            // 
            // mDeactiveIcon
            // 
            this.mDeactiveIcon.ContextMenuStrip = this.mNotifyMenuStrip;
            this.mDeactiveIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("mDeactiveIcon.Icon")));
            this.mDeactiveIcon.Text = "放送中:0";
            this.mDeactiveIcon.Visible = true;
            this.mDeactiveIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mNotifyIcon_MouseDoubleClick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 267);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.mListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "チャンネル設定";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.mListView)).EndInit();
            this.mNotifyMenuStrip.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView mListView;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.Timer mTimer;
        private System.Windows.Forms.NotifyIcon mActiveIcon;
        private System.Windows.Forms.ContextMenuStrip mNotifyMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 詳細設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ustAlertについてToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker VersionCheckWorker;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripTextBox mChannel;
        private System.Windows.Forms.ToolStripButton mAddBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton mDelBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mUp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton mDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.DataGridViewTextBoxColumn mName;
        private System.Windows.Forms.DataGridViewTextBoxColumn mStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn mCount;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel mLiveCnt;
        private System.Windows.Forms.Timer mUITimer;
        private System.Windows.Forms.NotifyIcon mDeactiveIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn mDesc;
    }
}
