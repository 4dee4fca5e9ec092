/*
 * Compares the running version with a number published at the VersionUrl setting, using a blocking
 * download on the calling thread.
 */
using System;
using System.Net;

namespace UstAlert
{
    /***************************************************************
     * 最新バージョンの確認。
     **************************************************************/
    public class VersionCheck
    {
        /***************************************************************
         * VersionUrlから最新バージョン番号を読む。
         * @param string iVersion
         *   現在のバージョン
         * @return bool
         *   最新バージョンの方が新しい時だけfalse
         **************************************************************/
        public bool Check(string iVersion)
        {
            string xUrl = Properties.Settings.Default.VersionUrl;

            // An empty URL turns the check off, and true means there is no update to report.
            if (xUrl.Length == 0)
            {
                return true;
            }

            try
            {
                using (WebClient xClient = new WebClient())
                {
                    // Trimming removes a trailing newline; text that is not a version string
                    // throws and falls to the catch.
                    Version xNewest = new Version(xClient.DownloadString(xUrl).Trim());

                    // Version compares component by component: "9999.0" against "1.0.0" gives
                    // false, and "1.0.0" against "1.0.0" gives true.
                    return xNewest <= new Version(iVersion);
                }
            }
            catch (Exception)
            {
                // 取得できない時は確認しない
                return true;
            }
        }
    }
}
