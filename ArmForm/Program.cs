/*
 * Sets up Windows Forms rendering, opens a trace log file and records startup and diagnostic
 * details, attaches a process-wide unhandled-exception handler, switches off autostart, then runs
 * the main window until it closes; an exception that escapes any of these steps is shown in an
 * error dialog.
 */
using System;
using System.Windows.Forms;
using ArmDll.Services.RegistryManagers;
using ArmDll.Forms;
using System.Diagnostics;
using ArmDll.Helpers;
using System.Globalization;
using Arm.UI.Domain.Services;
using ArmDiag;

namespace ArmForm
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            
            try
            {
                Application.EnableVisualStyles();
                // This must run before any window is created, or Windows Forms throws.
                Application.SetCompatibleTextRenderingDefault(false);
                string path = PathFinder.GetLogFileName();
                TextWriterTraceListener logListener = new TextWriterTraceListener(path, "myListener");
                Trace.Listeners.Add(logListener);
                Trace.WriteLine(String.Format("{0}: {1}", DateTime.Now.ToString("s", CultureInfo.InvariantCulture), "Запуск панели начался"));
                // Flushing here keeps the startup record in the log even if a later step crashes.
                Trace.Flush();
                try {
                    Trace.WriteLine(String.Format("{0}: {1}", DateTime.Now.ToString("s", CultureInfo.InvariantCulture), "подключен глобальный обработчик исключений"));
                }catch{}
                Trace.WriteLine(DiagInfo.GetInfo());
                Trace.Flush();
                // This covers exceptions on other threads, which the surrounding catch cannot see.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ErrorForm.CurrentDomain_UnhandledException);
                PanelManager.swithOffAutostart();

                // This blocks until MainForm is closed.
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }
    }
}
