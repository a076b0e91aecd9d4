using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace GalviDex.Base
{
    /// <summary>
    /// A static collection of threading helpers.
    /// </summary>
    public static class WTThreading
    {
        /// <summary>
        /// Thread Sleep
        /// </summary>
        /// <param name="ms"></param>
        public static void Sleep(int ms) => Thread.Sleep(ms);

        /// <summary>
        /// Target run in another thread
        /// </summary>
        public delegate void ThreadedProc();

        private static Thread RunInAnotherThreadAndWait(ThreadedProc target)
        {
            var Result = new Thread(new ThreadStart(target));

            Result.Start();
            Result.Join();
            return Result;
        }

        private static Thread RunInAnotherThread(ThreadedProc target)
        {
            var Result = new Thread(new ThreadStart(target));

            Result.Start();
            return Result;
        }
    }
}
