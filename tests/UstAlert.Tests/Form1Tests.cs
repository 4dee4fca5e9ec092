/*
 * Runs the application's forms inside the test process against a local Python HTTP server that
 * answers in place of the Ustream API. StubServer is a class fixture shared by every test in
 * Form1Tests: it writes channel and version data to a temporary folder, starts the server, and
 * routes WebClient traffic to it by replacing the default proxy. Each test resets that data, moves
 * the working directory into the folder, builds Form1 through Start, pumps the message loop until
 * a condition holds, and reaches Form1's private controls by reflection. Parallel runs are
 * disabled because the proxy, settings and current directory are process-wide.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UstAlert.Tests
{
    /***************************************************************
     * Ustream APIの代替サーバを一時フォルダのデータで起動し、
     * プロキシをそこへ向ける。
     **************************************************************/
    public class StubServer : IDisposable
    {
        public string mDir;
        public string mUrl;
        private Process mProcess;

        public StubServer()
        {
            string xRoot = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until a parent holds stubs/ustream_api.py; the
            // script must exist in some parent folder or the loop never ends.
            while (!File.Exists(Path.Combine(xRoot, "stubs", "ustream_api.py")))
            {
                xRoot = Path.GetDirectoryName(xRoot.TrimEnd('/'));
            }

            // Binding to port 0 makes the OS pick a free port, and the listener is stopped at once
            // so the server can take that port.
            TcpListener xListener = new TcpListener(IPAddress.Loopback, 0);
            xListener.Start();
            int xPort = ((IPEndPoint)xListener.LocalEndpoint).Port;
            xListener.Stop();

            // A GUID-named folder keeps each fixture's data apart.
            mDir = Path.Combine(Path.GetTempPath(), "ustalert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mDir);
            SetChannels("offline");
            File.WriteAllText(Path.Combine(mDir, "version.txt"), "1.0.0");

            mProcess = Process.Start(new ProcessStartInfo("python3",
                Path.Combine(xRoot, "stubs", "ustream_api.py") + " " + xPort + " " + mDir) { UseShellExecute = false });
            mUrl = "http://127.0.0.1:" + xPort;
            // Replacing the default proxy sends requests built for api.ustream.tv to the local
            // server.
            WebRequest.DefaultWebProxy = new WebProxy(mUrl);

            // Waits up to 100 × 100 ms = 10 s for /version to answer, then returns without error
            // even if it never did.
            for (int i = 0; i < 100 && !Answers(); i++)
            {
                Thread.Sleep(100);
            }
        }

        /*** "on"は放送中、"off"はiOffの状態 ***/
        public void SetChannels(string iOff)
        {
            // The whole JSON file is rewritten on each call; the tests pass "offline", "offair" or
            // "live".
            File.WriteAllText(Path.Combine(mDir, "channels.json"),
                "{\"on\": {\"title\": \"On Title\", \"description\": \"On Desc\", \"status\": \"live\", \"viewers\": 12},"
                + " \"off\": {\"title\": \"Off Title\", \"description\": \"Off Desc\", \"status\": \"" + iOff + "\", \"viewers\": 0}}");
        }

        /// <summary>
        /// Any WebException, such as a refused connection while the server is still starting,
        /// counts as not ready.
        /// </summary>
        private bool Answers()
        {
            try
            {
                using (WebClient xClient = new WebClient())
                {
                    xClient.DownloadString(mUrl + "/version");
                }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // Ends the server first, then removes the temporary folder with everything in it.
            mProcess.Kill();
            Directory.Delete(mDir, true);
        }
    }

    public class Form1Tests : IClassFixture<StubServer>, IDisposable
    {
        private StubServer mStub;
        private Form1 mForm;

        /// <summary>
        /// xUnit builds a new Form1Tests for every test, so this resets the state each time:
        /// offline data, a fixed API key, the version check off through an empty URL, and no
        /// channels.xml in the working directory.
        /// </summary>
        public Form1Tests(StubServer iStub)
        {
            mStub = iStub;
            mStub.SetChannels("offline");
            Properties.Settings.Default.ApiKey = "testkey";
            Properties.Settings.Default.VersionUrl = "";
            Environment.CurrentDirectory = mStub.mDir;
            File.Delete("channels.xml");
        }

        public void Dispose()
        {
            // ToArray copies the list first because disposing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form xForm in Application.OpenForms.Cast<Form>().ToArray())
            {
                xForm.Dispose();
            }
        }

        /*** Form1を作って表示する(プログラムと同じ起動) ***/
        private Form1 Start(params string[] iChannels)
        {
            // With no names, channels.xml is left as it is: absent after the constructor, or
            // whatever an earlier Form1 saved in the same test.
            if (iChannels.Length > 0)
            {
                File.WriteAllText("channels.xml", "<channels>"
                    + string.Concat(iChannels.Select(x => "<item>" + x + "</item>")) + "</channels>");
            }

            mForm = new Form1();
            mForm.Show();
            // A fixed 300 ms pump lets the messages posted while the form is shown be handled
            // before the test looks at it.
            Pump(() => false, 300);
            return mForm;
        }

        /// <summary>
        /// Handles queued window messages every 10 ms until iDone returns true or iMillis passes;
        /// on timeout it returns silently, so callers assert afterwards, and () =&gt; false simply
        /// waits the full time.
        /// </summary>
        private static void Pump(Func<bool> iDone, int iMillis = 5000)
        {
            Stopwatch xWatch = Stopwatch.StartNew();
            while (!iDone() && xWatch.ElapsedMilliseconds < iMillis)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private T Field<T>(string iName)
        {
            // A wrong field name makes GetField return null and this call throw.
            return (T)typeof(Form1).GetField(iName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mForm);
        }

        private static void Raise(object iTarget, string iMethod, EventArgs iArgs)
        {
            // Invokes the protected On... method whose single parameter has iArgs's runtime type,
            // which raises the control's event as real input would.
            iTarget.GetType().GetMethod(iMethod, BindingFlags.NonPublic | BindingFlags.Instance,
                null, new Type[] { iArgs.GetType() }, null).Invoke(iTarget, new object[] { iArgs });
        }

        private DataGridView Grid { get { return Field<DataGridView>("mListView"); } }

        private string[] Names()
        {
            // Column 0 holds the channel name.
            return Grid.Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells[0].Value).ToArray();
        }

        private string Cell(int iRow, int iCol)
        {
            // Convert.ToString turns a null cell into "", which the Pump conditions treat as no
            // result yet.
            return Convert.ToString(Grid.Rows[iRow].Cells[iCol].Value);
        }

        private void Select(int iRow)
        {
            Grid.Rows[iRow].Selected = true;
            // The pump gives the selection-change events time to enable or disable the toolbar
            // buttons.
            Pump(() => false, 300);
        }

        private static AlertForm[] Alerts()
        {
            return Application.OpenForms.OfType<AlertForm>().ToArray();
        }

        [Fact]
        public void StartShowsOneRowPerItemAndAnEmptyListWithoutChannelsXml()
        {
            Start();
            Assert.Equal("チャンネル設定", mForm.Text);
            Assert.Empty(Names());
            // Disposing the first form before starting again keeps Names reading only the new
            // form's grid.
            mForm.Dispose();

            Start("on", "off");
            Assert.Equal(new[] { "on", "off" }, Names());
        }

        [Fact]
        public void AddStoresTheNameWithHyphensEmptiesTheBoxAndChecksItAtOnce()
        {
            Start();
            ToolStripTextBox xBox = Field<ToolStripTextBox>("mChannel");
            ToolStripButton xAdd = Field<ToolStripButton>("mAddBtn");
            Pump(() => !xAdd.Enabled);
            Assert.False(xAdd.Enabled);
            Assert.Equal(100, xBox.Width);

            // Add stays disabled while the box is empty; typing "o_f_f" enables it, and the stored
            // name has its underscores turned into hyphens.
            xBox.Text = "o_f_f";
            Pump(() => xAdd.Enabled);
            Assert.True(xAdd.Enabled);
            xAdd.PerformClick();
            Assert.Equal(new[] { "o-f-f" }, Names());
            Assert.Equal("", xBox.Text);
            Pump(() => Cell(0, 1) != "");
            Assert.Equal("放送が見つかりません", Cell(0, 1));

            xBox.Text = "off";
            // Return in the box adds the name just as the button does.
            Raise(xBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "o-f-f", "off" }, Names());
            Pump(() => Cell(1, 1) != "");
            Assert.Equal("offline", Cell(1, 1));
        }

        [Fact]
        public void DeleteUpAndDownMoveTheSelectedRowAndAreEnabledOnlyWhenPossible()
        {
            Start("a", "b", "c");
            ToolStripButton xDel = Field<ToolStripButton>("mDelBtn");
            ToolStripButton xUp = Field<ToolStripButton>("mUp");
            ToolStripButton xDown = Field<ToolStripButton>("mDown");

            // With rows a, b, c, row 0 allows Down but not Up; Down gives b, a, c and keeps "a"
            // selected at its new index 1.
            Select(0);
            Assert.True(xDel.Enabled);
            Assert.False(xUp.Enabled);
            Assert.True(xDown.Enabled);
            xDown.PerformClick();
            Assert.Equal(new[] { "b", "a", "c" }, Names());
            Assert.True(Grid.Rows[1].Selected);

            // Row 2 of b, a, c is "c": Up gives b, c, a, and Delete then removes the
            // still-selected "c".
            Select(2);
            Assert.True(xUp.Enabled);
            Assert.False(xDown.Enabled);
            xUp.PerformClick();
            Assert.Equal(new[] { "b", "c", "a" }, Names());

            xDel.PerformClick();
            Assert.Equal(new[] { "b", "a" }, Names());
        }

        [Fact]
        public void ClosingHidesTheWindowAndTheNextStartShowsTheSameList()
        {
            Start("a", "b");
            Select(0);
            Field<ToolStripButton>("mDown").PerformClick();
            // A user close only hides the form, a WindowsShutDown close is not cancelled, and the
            // next Start reads the saved order b, a.
            mForm.Close();
            Assert.False(mForm.Visible);
            Assert.False(mForm.IsDisposed);

            FormClosingEventArgs xShutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
            Raise(mForm, "OnFormClosing", xShutdown);
            Assert.False(xShutdown.Cancel);
            mForm.Dispose();

            Start();
            Assert.Equal(new[] { "b", "a" }, Names());
        }

        [Fact]
        public void TrayItemAndDoubleClickShowTheWindowAndExitHidesBothIconsAndSaves()
        {
            Start("a", "b");
            mForm.Close();
            // The tray menu item and a double-click on the inactive icon both show the hidden form
            // again.
            Field<ToolStripMenuItem>("設定ToolStripMenuItem").PerformClick();
            Assert.True(mForm.Visible);

            mForm.Close();
            Raise(Field<NotifyIcon>("mDeactiveIcon"), "OnMouseDoubleClick",
                  new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.True(mForm.Visible);

            Select(1);
            Field<ToolStripButton>("mUp").PerformClick();
            // Exit hides both tray icons, disposes the form and saves the new order to
            // channels.xml.
            Field<ToolStripMenuItem>("終了ToolStripMenuItem1").PerformClick();
            Assert.False(Field<NotifyIcon>("mActiveIcon").Visible);
            Assert.False(Field<NotifyIcon>("mDeactiveIcon").Visible);
            Assert.True(mForm.IsDisposed);
            Assert.Contains("<item>b</item><item>a</item>", File.ReadAllText("channels.xml"));
        }

        [Fact]
        public void PollFillsEachRowAndCountsTheLiveChannels()
        {
            // "on" is live, "off" is offline and "nope" has no entry in the channel data; waiting
            // on row 2 waits for the last result.
            Start("on", "off", "nope");
            Pump(() => Cell(2, 1) != "");

            Assert.Equal(new[] { "live", "12", "On Desc" }, new[] { Cell(0, 1), Cell(0, 2), Cell(0, 3) });
            Assert.Equal(Color.Red, Grid.Rows[0].Cells[1].Style.ForeColor);
            Assert.Equal(new[] { "offline", "0", "Off Desc" }, new[] { Cell(1, 1), Cell(1, 2), Cell(1, 3) });
            Assert.Equal("放送が見つかりません", Cell(2, 1));
            Pump(() => false, 300);
            Assert.Equal("放送中:1", Field<ToolStripStatusLabel>("mLiveCnt").Text);
            Assert.Equal("放送中:1", Field<NotifyIcon>("mActiveIcon").Text);
            Assert.True(Field<NotifyIcon>("mActiveIcon").Visible);
            // Channels that are already live at startup open no alert.
            Assert.Empty(Alerts());

            // 確認待ちの最後の行を消しても次のタイマーで落ちない。
            // "off"の結果が入る時にプロキシを応答しない口へ替え、"nope"を確認待ちにしておく
            TcpListener xSilent = new TcpListener(IPAddress.Loopback, 0);
            // Started but never accepting, so connections to it get no reply and the request stays
            // pending.
            xSilent.Start();
            bool xHeld = false;
            Grid.CellValueChanged += (s, e) =>
            {
                if (!xHeld && e.RowIndex == 1 && e.ColumnIndex == 1)
                {
                    // xHeld makes the proxy switch happen only once.
                    xHeld = true;
                    WebRequest.DefaultWebProxy = new WebProxy("http://" + xSilent.LocalEndpoint);
                }
            };
            Select(2);
            mStub.SetChannels("offair");
            Raise(Field<System.Windows.Forms.Timer>("mTimer"), "OnTick", EventArgs.Empty);
            Pump(() => Cell(1, 1) == "offair");
            // Deletes row 2, the row still waiting, which Select(2) chose.
            Field<ToolStripButton>("mDelBtn").PerformClick();
            // Restoring the proxy and stopping the listener ends the pending connection; the last
            // tick then runs with one row fewer, and the test passes if nothing throws.
            WebRequest.DefaultWebProxy = new WebProxy(mStub.mUrl);
            xSilent.Stop();
            Pump(() => false, 500);
            Raise(Field<System.Windows.Forms.Timer>("mTimer"), "OnTick", EventArgs.Empty);
        }

        [Fact]
        public void AChannelGoingLiveOpensOneAlertAndStayingLiveNoOther()
        {
            Start("on", "off");
            Pump(() => Cell(1, 1) != "");
            // Setting "off" to live makes the next tick see one channel change from not live to
            // live.
            mStub.SetChannels("live");

            Raise(Field<System.Windows.Forms.Timer>("mTimer"), "OnTick", EventArgs.Empty);
            Pump(() => Alerts().Length > 0);
            AlertForm xAlert = Assert.Single(Alerts());
            Assert.Equal("Off Title", xAlert.Title);
            Assert.Equal("Off Desc", xAlert.Desc);
            Assert.Equal("http://www.ustream.tv/channel/off", xAlert.Url);

            // A second tick while both stay live opens no further alert, and the counter shows 2.
            Raise(Field<System.Windows.Forms.Timer>("mTimer"), "OnTick", EventArgs.Empty);
            Pump(() => false, 1000);
            Assert.Single(Alerts());
            Assert.Equal("放送中:2", Field<ToolStripStatusLabel>("mLiveCnt").Text);
        }

        [Fact]
        public void TrayMenuOpensTheSettingsAndTheAboutDialog()
        {
            Start();
            Field<ToolStripMenuItem>("詳細設定ToolStripMenuItem").PerformClick();
            // Single also checks that exactly one settings dialog is open.
            PropertyGrid xGrid = Application.OpenForms.OfType<SettingDialog>().Single().Controls.OfType<PropertyGrid>().Single();
            Assert.Same(Properties.Settings.Default, xGrid.SelectedObject);

            Field<ToolStripMenuItem>("ustAlertについてToolStripMenuItem").PerformClick();
            Form xAbout = Application.OpenForms.OfType<VerInfoDialog>().Single();
            Assert.Contains(xAbout.Controls.OfType<Label>(), x => x.Text == "UstAlert Ver.1.0.0");
        }

        [Fact]
        public void StartOpensNewVersionWhenTheServerOffersANewerOne()
        {
            // The fixture is shared, so the finally block puts version.txt back to 1.0.0 for later
            // tests.
            Properties.Settings.Default.VersionUrl = mStub.mUrl + "/version";
            File.WriteAllText(Path.Combine(mStub.mDir, "version.txt"), "9999.0");
            try
            {
                Start();
                Pump(() => Application.OpenForms.OfType<NewVersion>().Any());
                Form xDialog = Application.OpenForms.OfType<NewVersion>().Single();
                // Invoke runs Close on the thread that owns the dialog's handle.
                xDialog.Invoke(new MethodInvoker(xDialog.Close));
            }
            finally
            {
                File.WriteAllText(Path.Combine(mStub.mDir, "version.txt"), "1.0.0");
            }
        }

        [Fact]
        public void VersionCheckIsFalseOnlyForANewerVersion()
        {
            // An empty VersionUrl gives true without any download.
            Assert.True(new VersionCheck().Check("1.0.0"));

            Properties.Settings.Default.VersionUrl = mStub.mUrl + "/version";
            Assert.True(new VersionCheck().Check("1.0.0"));
            // The published 1.0.0 is newer than 0.9, the one case that gives false.
            Assert.False(new VersionCheck().Check("0.9"));

            Properties.Settings.Default.VersionUrl = mStub.mUrl + "/missing";
            // Any failure to fetch or parse the version gives true.
            Assert.True(new VersionCheck().Check("0.9"));
        }
    }
}
