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
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                form = create();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(20000), "form not shown");
            return form;
        }

        public static void Close(Form form)
        {
            form.Invoke(new MethodInvoker(form.Close));
        }
    }
}
