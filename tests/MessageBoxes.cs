/*
 * Answers message boxes from a background thread so a test can drive code that shows modal boxes
 * without blocking. About every 100 ms the poll copies the open forms and picks out each newly
 * visible box once. For each box it records the text under a lock on the list, asks the answer
 * callback for a result and hands that result to the box's own thread with BeginInvoke. Texts and
 * WaitFor read the recorded list from the test's thread. Dispose stops and joins the poll, so any
 * box shown after that stays unanswered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the modal message boxes the code under test shows, and keeps their texts.
    /// </summary>
    public sealed class MessageBoxes : IDisposable
    {
        private readonly List<string> texts = new List<string>();
        private readonly Func<string, DialogResult> answer;
        private readonly Thread thread;
        private volatile bool stop;

        public MessageBoxes(Func<string, DialogResult> answer = null)
        {
            // Without a callback, every box is answered OK.
            this.answer = answer ?? (text => DialogResult.OK);
            thread = new Thread(Poll) { IsBackground = true };
            thread.Start();
        }

        public string[] Texts
        {
            get { lock (texts) return texts.ToArray(); }
        }

        public bool WaitFor(string part, int milliseconds = 20000)
        {
            // Matches any recorded text that contains part, including boxes answered earlier in
            // the same test, and returns false once the time runs out.
            return SpinWait.SpinUntil(() => Texts.Any(t => t.Contains(part)), milliseconds);
        }

        private void Poll()
        {
            HashSet<Form> seen = new HashSet<Form>();
            FieldInfo textField = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            while (!stop)
            {
                Form[] forms;
                try
                {
                    // If copying the open forms throws, for example because a form opened or
                    // closed on another thread meanwhile, the poll simply tries again.
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                // seen.Add runs inside the filter, so a box is recorded and answered only the
                // first time it is seen. A box still visible on the next poll, before its
                // BeginInvoke has closed it, is skipped.
                foreach (Form form in forms.Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && seen.Add(f)))
                {
                    string text = (string)textField.GetValue(form);
                    lock (texts)
                        texts.Add(text);
                    DialogResult result = answer(text);
                    // None presses the box's default button, as Enter does.
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        if (result == DialogResult.None)
                            ((Button)form.ActiveControl).PerformClick();
                        else
                            form.DialogResult = result;
                    }));
                }
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            stop = true;
            thread.Join();
        }
    }
}
