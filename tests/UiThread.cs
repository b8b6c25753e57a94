/*
 * Starts a form on a new STA thread with its own message loop and blocks the test thread until the
 * form is shown or creation fails, then returns it for cross-thread use. Close marshals closing
 * back onto that thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a form on a UI thread of its own, so the test thread acts as a worker thread.
    /// </summary>
    public static class UiThread
    {
        public static T Run<T>(Func<T> create) where T : Form
        {
            T form = null;
            Exception error = null;
            // Set by Shown or by a failure, so the wait never lasts the full timeout just because
            // create threw.
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                try
                {
                    form = create();
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                }
                catch (Exception ex)
                {
                    error = ex;
                    shown.Set();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            // Background, so a form left open doesn't keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(20000), "form not shown");
            Assert.Null(error);
            return form;
        }

        public static void Close(Form form)
        {
            // Invoke blocks until Close runs on the UI thread, which ends Application.Run.
            form.Invoke(new MethodInvoker(form.Close));
        }
    }
}
