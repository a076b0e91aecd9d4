/*
 * Logger that writes lines to a file. One StreamWriter per file name is shared by the loggers of
 * every class name that log to that file. GetInstance opens the file once under a static lock, in
 * append or create mode with auto-flush, caches that logger, and returns it or a copy that carries
 * another class name but the same writer. Dispose drops the cache entry if it still holds this
 * writer and then closes the writer, which affects all copies.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GalviDex.Base
{
    public class FileLogger : Logger, IDisposable
    {
        private const string DefaultLogFile = "log.txt";
        internal readonly string LogFile;
        private StreamWriter SW;
        
        private FileLogger(string loggerClassName, string format, bool writingDisabled = false, string logFile = null): base(loggerClassName, format, writingDisabled) {
            LogFile = logFile ?? DefaultLogFile;
        }

        private FileLogger GetCopy(string newLoggerClassName) {
            // A copy takes Format and WritingDisabled from the cached logger, so the first
            // caller's settings for a file win over later arguments.
            return (newLoggerClassName == LoggerClassName) ? this : new FileLogger(newLoggerClassName, Format, WritingDisabled, LogFile) {SW = SW};
        }
            
        private FileLogger OpenLogFile() {
            SW = File.Exists(LogFile) ? File.AppendText(LogFile) : File.CreateText(LogFile);
            SW.AutoFlush = true;
            return this;
        }

        /// <summary>
        /// The cache key is the file name alone. A different loggerClassName for an already open
        /// file yields a copy, not a new file handle.
        /// </summary>
        public static Logger GetInstance(string loggerClassName, string format, bool writingDisabled = false, string logFileName = DefaultLogFile) {
            lock (FileLoggerLock) {
                if (!FileLoggers.ContainsKey(logFileName)) {
                    FileLoggers[logFileName] = new FileLogger(loggerClassName, format, writingDisabled, logFileName).OpenLogFile();
                }
                return FileLoggers[logFileName].GetCopy(loggerClassName);
            }
        }

        protected override void WriteLine(string msg, string levelName) {
            if (!WritingDisabled)
                SW.WriteLine(GetLine(msg, levelName));
        }

        private static readonly Dictionary<string, FileLogger> FileLoggers = new Dictionary<string, FileLogger>();
        private static object FileLoggerLock = new object();

        public void Dispose() {
            lock (FileLoggerLock) {
                FileLogger cached;
                if (FileLoggers.TryGetValue(LogFile, out cached) && cached.SW == SW)
                    FileLoggers.Remove(LogFile);
            }
            // Closing the shared writer ends output for every copy; a later GetInstance for the
            // same file reopens it.
            SW.Dispose();
        }
    }
}
