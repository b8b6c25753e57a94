// Stand-in for SingletonLogger's splash screen (not served by any registry): a window of its own
// thread showing the given picture and the latest log line, closed when the log terminates.
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SingletonLogger.Logger
{
    public class SplashLogger : ILogObserver
    {
        private readonly Form form;
        private readonly Label lastLine;
        private readonly ManualResetEvent shown = new ManualResetEvent(false);

        public SplashLogger(Bitmap picture)
        {
            form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = picture.Size + new Size(0, 24),
                ShowInTaskbar = false,
                Text = "Splash",
                BackgroundImage = picture
            };
            lastLine = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
            form.Controls.Add(lastLine);
            form.Shown += (s, e) => shown.Set();

            Thread thread = new Thread(() => Application.Run(form)) { IsBackground = true, Name = "Splash" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            shown.WaitOne(10000);
        }

        public void LogMsg(string message, Log.Level level)
        {
            if (form.IsHandleCreated && !form.IsDisposed)
                form.Invoke(new MethodInvoker(() => lastLine.Text = message));
        }

        public void Terminate()
        {
            if (form.IsHandleCreated && !form.IsDisposed)
                form.Invoke(new MethodInvoker(form.Close));
        }
    }
}
