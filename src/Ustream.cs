/*
 * Asks the Ustream channel API about one channel and reports the reply as an event. Check
 * remembers the channel name and starts an asynchronous download; Downloaded parses the XML into a
 * UstreamEventArgs and raises LiveStarted whether or not the download and parse worked. The
 * channel name in each result is whatever was passed to the latest Check call on the same
 * instance.
 */
using System;
using System.Net;
using System.Text;
using System.Xml;

namespace UstAlert
{
    /***************************************************************
     * チャンネル情報の取得結果。
     **************************************************************/
    public class UstreamEventArgs : EventArgs
    {
        /// <summary>
        /// Every field starts as an empty string, so a listener can read any of them without null
        /// checks, and an empty mTitle is how a failed or unknown channel shows up.
        /// </summary>
        public string mChannel = "";
        public string mTitle = "";
        public string mStatus = "";
        public string mViewers = "";
        public string mDesc = "";
        public string mImage = "";
        public string mUrl = "";
    }

    /***************************************************************
     * UstreamのチャンネルAPIに放送状態を問い合わせる。
     **************************************************************/
    public class Ustream
    {
        public event EventHandler<UstreamEventArgs> LiveStarted;

        private string mChannel;

        /***************************************************************
         * チャンネル情報を非同期に取得する。
         * 結果はLiveStartedで一度だけ通知する。
         **************************************************************/
        public void Check(string iChannel)
        {
            mChannel = iChannel;

            WebClient xClient = new WebClient();
            // UTF-8 decoding is set before the download so non-ASCII titles and descriptions come
            // out right.
            xClient.Encoding = Encoding.UTF8;
            xClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(Downloaded);
            xClient.DownloadStringAsync(new Uri("http://api.ustream.tv/xml/channel/" + iChannel
                                                + "/getInfo?key=" + Properties.Settings.Default.ApiKey));
        }

        /***************************************************************
         * 応答を読み込む。
         * 見つからない時はタイトルが空のまま通知する。
         **************************************************************/
        private void Downloaded(object sender, DownloadStringCompletedEventArgs e)
        {
            UstreamEventArgs xArgs = new UstreamEventArgs();
            xArgs.mChannel = mChannel;

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // e.Result throws when the download failed or was cancelled, so network errors
                // land in the same catch as malformed XML.
                xDoc.LoadXml(e.Result);

                xArgs.mTitle = ReadResult(xDoc, "title");
                xArgs.mStatus = ReadResult(xDoc, "status");
                xArgs.mViewers = ReadResult(xDoc, "viewersNow");
                xArgs.mDesc = ReadResult(xDoc, "description");
                // The path nests, so this reads /xml/results/imageUrl/medium.
                xArgs.mImage = ReadResult(xDoc, "imageUrl/medium");
                xArgs.mUrl = ReadResult(xDoc, "url");
            }
            catch (Exception)
            {
                // 通信・解析エラーはタイトルが空のまま、見つからない扱い
            }

            ((WebClient)sender).Dispose();

            // The event fires once per Check even after an error, carrying whichever fields were
            // read before the failure.
            if (LiveStarted != null)
            {
                LiveStarted(this, xArgs);
            }
        }

        private string ReadResult(XmlDocument iDoc, string iPath)
        {
            // Paths are absolute from the document root; a missing element yields "" rather than
            // null, so an absent viewersNow gives mViewers = "".
            XmlNode xNode = iDoc.SelectSingleNode("/xml/results/" + iPath);

            return (xNode == null) ? "" : xNode.InnerText;
        }
    }
}
