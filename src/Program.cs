/*
 * Starts the Windows Forms message loop on an STA thread with Form1 as the main form; the loop
 * ends when that form closes.
 */
using System;
using System.Windows.Forms;

namespace UstAlert
{
    static class Program
    {
        /***************************************************************
         * アプリケーションのメイン エントリ ポイント。
         **************************************************************/
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
