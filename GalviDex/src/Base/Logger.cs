/*
 * Builds log lines by filling placeholders in a pattern and writes them to standard error unless
 * writing is disabled, while LogManager chooses between this console logger, a silent one and
 * FileLogger's shared instance. Each level method formats its arguments and then hands the message
 * to the overridable WriteLine, so a subclass changes only where lines go.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace GalviDex.Base
{
    /// <summary>
    /// Formats log lines after a pattern such as "%date %exacttime [%pid-%thread] %level %class - %message";
    /// the base class writes them to the console, FileLogger to a file.
    /// </summary>
    public class Logger
    {
        public readonly string LoggerClassName;
        public readonly string Format;
        public readonly bool WritingDisabled;

        public Logger(string loggerClassName, string format, bool writingDisabled)
        {
            LoggerClassName = loggerClassName;
            // A null format falls back to level, class and message only, so GetLine never works on
            // null.
            Format = format ?? "%level %class - %message";
            WritingDisabled = writingDisabled;
        }

        public string GetLine(string msg, string levelName)
        {
            var now = DateTime.Now;
            // The message is substituted last, so placeholder-like text inside it, such as
            // "%date", is left as written.
            return Format.Replace("%date", now.ToString("yyyy-MM-dd")).Replace("%exacttime", now.ToString("HH:mm:ss.fff"))
                .Replace("%pid", Process.GetCurrentProcess().Id.ToString()).Replace("%thread", Thread.CurrentThread.ManagedThreadId.ToString())
                .Replace("%level", levelName).Replace("%class", LoggerClassName).Replace("%message", msg);
        }

        protected virtual void WriteLine(string msg, string levelName)
        {
            if (!WritingDisabled)
                Console.Error.WriteLine(GetLine(msg, levelName));
        }

        private void Log(string levelName, string fmt, object[] args)
        {
            if (WritingDisabled) return;
            string msg;
            // With no arguments fmt is used verbatim, so braces in it need no escaping; a bad
            // format such as "{2}" with one argument falls back to fmt followed by the arguments
            // joined with spaces.
            try { msg = args == null || args.Length == 0 ? fmt : string.Format(fmt, args); }
            catch (FormatException) { msg = fmt + " " + string.Join(" ", args); }
            WriteLine(msg, levelName);
        }

        public void Debug(string fmt, params object[] args) => Log("DEBUG", fmt, args);
        public void Info(string fmt, params object[] args) => Log("INFO", fmt, args);
        public void Warn(string fmt, params object[] args) => Log("WARN", fmt, args);
        public void Error(string fmt, params object[] args) => Log("ERROR", fmt, args);
    }

    public static class LogManager
    {
        public const string DefaultPattern = "%date %exacttime [%pid-%thread] %level %class - %message";

        /// <summary>
        /// LogDestination.None gives a logger that writes nothing; Console writes to standard error;
        /// File and RollingFile share FileLogger's default log file.
        /// </summary>
        public static Logger GetLogger(Type type, LogDestination destination = LogDestination.Console, string pattern = DefaultPattern, object options = null)
        {
            // A null type gives an empty class name.
            string name = type?.FullName ?? "";
            switch (destination)
            {
                case LogDestination.File:
                case LogDestination.RollingFile:
                    return FileLogger.GetInstance(name, pattern);
                default:
                    // None becomes writingDisabled, so Log returns before any formatting.
                    return new Logger(name, pattern, destination == LogDestination.None);
            }
        }
    }
}
