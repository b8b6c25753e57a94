// Stand-in for the SingletonLogger logging library (not served by any registry): one process-wide
// log that writes each line with its time and level to a log file and hands it to its observers.
using System;
using System.Collections.Generic;
using System.IO;

namespace SingletonLogger.Logger
{
    /// <summary>
    /// Receives every line the log takes, until the log is terminated.
    /// </summary>
    public interface ILogObserver
    {
        void LogMsg(string message, Log.Level level);
        void Terminate();
    }

    public sealed class Log
    {
        public enum Level
        {
            DEBUG,
            WARN,
            ERROR
        }

        private static readonly Log instance = new Log();
        private readonly List<ILogObserver> observers = new List<ILogObserver>();
        private readonly object sync = new object();

        private Log()
        {
            FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName + ".log");
        }

        public static Log Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The log file, beside the program.
        /// </summary>
        public string FilePath { get; }

        public void RegisterObserver(ILogObserver observer)
        {
            lock (sync)
                observers.Add(observer);
        }

        public void LogMsg(string message)
        {
            LogMsg(message, Level.DEBUG);
        }

        public void LogMsg(string message, Level level)
        {
            lock (sync)
            {
                try
                {
                    File.AppendAllText(FilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }

                foreach (ILogObserver observer in observers)
                    observer.LogMsg(message, level);
            }
        }

        /// <summary>
        /// Ends every observer and forgets them.
        /// </summary>
        public void Terminate()
        {
            lock (sync)
            {
                foreach (ILogObserver observer in observers)
                    observer.Terminate();
                observers.Clear();
            }
        }
    }
}
