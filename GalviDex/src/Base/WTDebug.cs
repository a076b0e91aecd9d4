/*
 * Writes exception details to the error console and times code with stopwatches. WTDebug holds one
 * static stopwatch shared by the whole process. StartWatch names the type and restarts it, MarkLap
 * reports the time since the previous lap, and StopWatch reports the total. WTStopWatch gives each
 * caller its own stopwatch, which writes its result to a debug log.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace GalviDex.Base
{
    public static class WTDebug
    {
        private static readonly Stopwatch Watch = new Stopwatch();
        private static long lastLap;
        private static Type watchedType;

        /// <summary>True on the developers' workstation, where hidden diagnostics are offered.</summary>
        public static bool Is_alk_ws => Environment.MachineName.Equals("alk-ws", StringComparison.OrdinalIgnoreCase);

        public static void Exception2Console(this Exception ex, bool withInnerExceptions = false, string msg = "")
        {
            // A null exception prints only the message prefix and then an empty line.
            Console.Error.WriteLine("{0}{1}", string.IsNullOrEmpty(msg) ? "" : msg + ": ", withInnerExceptions ? GetInnerExceptionsMessages(ex) : ex?.Message);
            Console.Error.WriteLine(ex?.StackTrace);
        }

        public static string GetInnerExceptionsMessages(Exception ex)
        {
            var messages = new System.Collections.Generic.List<string>();
            // Walks the InnerException chain starting from the outermost exception; Distinct drops
            // repeats, so the messages A, B, A come out as A and B on two lines.
            for (var e = ex; e != null; e = e.InnerException) messages.Add(e.Message);
            return string.Join(Environment.NewLine, messages.Distinct());
        }

        public static void StartWatch(Type type)
        {
            watchedType = type;
            // Only one watched type exists at a time; a new StartWatch replaces the type and
            // resets the lap base to zero.
            lastLap = 0;
            Watch.Restart();
        }

        /// <summary>Milliseconds since the last lap (or the start).</summary>
        public static long MarkLap(bool writeToConsole)
        {
            // For example, laps marked at 120 ms and 300 ms after the start return 120 and 180.
            long now = Watch.ElapsedMilliseconds, lap = now - lastLap;
            lastLap = now;
            if (writeToConsole) Console.Error.WriteLine("{0}: lap {1}ms", watchedType, lap);
            return lap;
        }

        /// <summary>Milliseconds since StartWatch.</summary>
        public static long StopWatch(bool writeToConsole)
        {
            Watch.Stop();
            if (writeToConsole) Console.Error.WriteLine("{0}: {1}ms", watchedType, Watch.ElapsedMilliseconds);
            return Watch.ElapsedMilliseconds;
        }
    }

    public class WTStopWatch
    {
        private static readonly Logger log = LogManager.GetLogger(typeof(WTStopWatch), LogDestination.None);
        private readonly Stopwatch watch = new Stopwatch();
        private readonly Type type;
        private readonly string description;

        private WTStopWatch(Type type, string description)
        {
            this.type = type;
            this.description = description;
        }

        public static WTStopWatch Get(Type type, string description) => new WTStopWatch(type, description);

        public WTStopWatch StartWatch(bool restart)
        {
            // Without restart, the watch resumes and keeps the time it has already measured.
            if (restart) watch.Restart(); else watch.Start();
            return this;
        }

        /// <summary>Stops and returns the elapsed milliseconds.</summary>
        public long StopWatch(string msg = "")
        {
            watch.Stop();
            log.Debug("{0} {1} {2}: {3}ms", type, description, msg, watch.ElapsedMilliseconds);
            return watch.ElapsedMilliseconds;
        }
    }
}
