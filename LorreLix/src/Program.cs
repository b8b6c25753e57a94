/*
 * Allows only one running copy of the application by checking a named system-wide mutex, then
 * shows a splash logger for about a second and runs the main form. Startup and form errors surface
 * as a message box.
 */
using System;
using System.Runtime;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LorreLix.Forms;
using SingletonLogger.Logger;

namespace LorreLix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the Application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // A zero timeout makes the check return at once. It fails only when another
                // process already owns the mutex.
                if (!app_mutex.WaitOne(TimeSpan.Zero, false))
                {
                    string nameApp = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                    MessageBox.Show(nameApp + " is already running !", nameApp, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Log logger = Log.Instance;
                SplashLogger splash = new SplashLogger(Properties.Resources.SplashScreen);
                logger.RegisterObserver(splash);
                // The splash observer is registered first so this startup message reaches it.
                Log.Instance.LogMsg("Starting application...");
                // The one-second pause keeps the splash up before Terminate is called.
                Thread.Sleep(1000);
                logger.Terminate();

                //Launch Appl
                Application.Run(new LorreLixForm());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The name is system-wide, so every instance opens the same mutex.
        /// </summary>
        static System.Threading.Mutex app_mutex = new System.Threading.Mutex(true, "{39AED9F0-7DF1-4925-B8A9-67EFC7B773D1}");
    }
}
