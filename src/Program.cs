/*
 * Starts the desktop app by creating a Logs folder beside the executable and setting a per-day
 * error log path. It then shows the login dialog and runs the main window only if login returns
 * OK. Local settings are saved after the main window closes or login is cancelled, and exceptions
 * from these steps are shown in an error box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MiniERP.App_Helper;

namespace MiniERP
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //创建Log目录
            var logDir = Path.Combine(Application.StartupPath, "Logs");
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }
            //ERP日志文件保存目录
            AppUtility.ErrorLogPath = Path.Combine(logDir, "Error_" + DateTime.Today.ToString("yyyyMMdd") + ".txt");

            try
            {
                var login = new Login { StartPosition = FormStartPosition.CenterScreen };
                if (login.ShowDialog() == DialogResult.OK)
                {
                    Application.Run(new MainForm());
                }
                LocalSettings.Instance.Save();
            }
            catch (Exception ex)
            {
                AppUtility.MessageBoxError(ex);
            }
        }
    }
}
