// Stand-in for SingletonLogger's rich text box logger (not served by any registry).
using System;
using System.Drawing;
using System.Windows.Forms;
using GARRALIA.SharedClasses.Enums;

namespace SingletonLogger.Logger
{
    public static class TextBoxLogger
    {
        /// <summary>
        /// Appends one line in the given colour, bold or not, after the time when asked; from any
        /// thread.
        /// </summary>
        public static void AppendText(RichTextBox box, string text, Color color, bool bold, bool displayTime)
        {
            if (box.IsDisposed)
                return;
            if (box.InvokeRequired)
            {
                box.Invoke(new MethodInvoker(() => AppendText(box, text, color, bold, displayTime)));
                return;
            }

            if (displayTime)
            {
                box.SelectionStart = box.TextLength;
                box.SelectionColor = Color.Gray;
                box.SelectionFont = box.Font;
                box.AppendText(DateTime.Now.ToString("HH:mm:ss") + "  ");
            }
            box.SelectionStart = box.TextLength;
            box.SelectionColor = color;
            box.SelectionFont = new Font(box.Font, bold ? FontStyle.Bold : FontStyle.Regular);
            box.AppendText(text + System.Environment.NewLine);
            box.ScrollToCaret();
        }

        public static Color GetLogColor(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Trace:
                    return Color.Gray;
                case LogLevel.Info:
                    return Color.Blue;
                case LogLevel.Warning:
                case LogLevel.Pending:
                    return Color.DarkOrange;
                case LogLevel.Error:
                case LogLevel.Critical:
                    return Color.Red;
                case LogLevel.OkAndBackToLine:
                    return Color.Green;
                default:
                    return Color.Black;
            }
        }
    }
}
