using System;
using System.Threading;
using System.Reflection;

namespace GalviDex.Base
{
    /// <summary>
    /// This class is designed for spliting ADOConnection operations into chunks, that can be executed more easily.
    /// It automatically opens connection and after job completion closes it, freeing the resource, which is important
    /// because Access database cannot have a permanently open connection - Windows error happens when db file gets renamed
    /// Execution sleep time is inserted after db closure because database files edits (INSERT/UPDATE) can be asynchronous
    /// and additional sleep time ensures that all edits are asynchronous are completed.
    /// </summary>
    public class ADOConnectionAction : IDisposable
    {
        private WTADOConnectionWrapper ConnW { get; set; }
        private bool CloseAfterCompletion = false;
        private bool SleepAfterCompletion = false;

        private static readonly Logger log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

        private ADOConnectionAction(WTADOConnectionWrapper connw, bool sleepAfterCompletion=false, bool closeAfterCompletion=false)
        {
            ConnW = connw;
            SleepAfterCompletion = sleepAfterCompletion;
        }

        /// <summary>
        /// Creates and ADOConnection action wrapper to connw, switching ADOConnection state to Open
        /// </summary>
        /// <param name="connw">WTADOConnectionWrapper</param>
        /// <param name="sleepAfterCompletion"> Sleeps for a pre-defined constant to allow .Jet synchronize asynchronous db file edits</param>
        /// <param name="restoreClosedAfterCompletion"> Closes ADOConnection after execution completes if it was closed before</param>
        /// <returns>WTADOConnectionWrapper instance with a changed internal state</returns>
        public static ADOConnectionAction GetInstance(WTADOConnectionWrapper connw, bool sleepAfterCompletion = false, bool restoreClosedAfterCompletion = false)
        {
            ADOConnectionAction action = new ADOConnectionAction(connw, sleepAfterCompletion, restoreClosedAfterCompletion);
            try
            {
                if (!action.ConnW.IsOpened)
                {
                    log.Debug("ADOConnection is closed, opening it and marking for close after usage");
                    action.CloseAfterCompletion = true;
                    action.ConnW.Open();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return action;
        }

        public void Dispose()
        {
            if (CloseAfterCompletion)
            {
                log.Debug("Closing ADOConnection");
                ConnW.Close();
                if (SleepAfterCompletion)
                {
                    log.Debug ("Thread sleep {0}ms while synchronizing changes among connections", WTADOExtensions.MdbSyncTimeout);
                    Thread.Sleep(WTADOExtensions.MdbSyncTimeout);
                }
            }
        }
    }

    public class LinkedTablesAction : IDisposable
    {
        private WTADOConnectionWrapper ConnW { get; set; }
        private string[] LinkNames { get; set; }
        private string LinkedDBDatasourceString { get; set; }
        private string[] LinkedTableNames { get; set; }
        private bool SecureDBDataSource { get; set; }

        private LinkedTablesAction(WTADOConnectionWrapper connW, string[] linkNames, string linkedDBDatasourceString, string[] linkedTableNames, bool secureDBDataSource = false)
        {
            ConnW = connW;
            LinkNames = linkNames;
            LinkedDBDatasourceString = linkedDBDatasourceString;
            LinkedTableNames = linkedTableNames;
            SecureDBDataSource = secureDBDataSource;
        }

        private void LinkTables(int SleepTime)
        {
            using (ADOConnectionAction.GetInstance(ConnW))
            {
                WTADOExtensions.AddLinkedTables(ConnW, LinkNames, LinkedDBDatasourceString, LinkedTableNames, SecureDBDataSource);
            }
            if (SleepTime != 0)
                Thread.Sleep(SleepTime);
        }

        public static LinkedTablesAction GetInstance(WTADOConnectionWrapper connW, string[] linkNames, string linkedDBDatasourceString, string[] linkedTableNames, bool secureDBDataSource = false)
        {
            LinkedTablesAction action = new LinkedTablesAction(connW, linkNames, linkedDBDatasourceString, linkedTableNames, secureDBDataSource);
            action.LinkTables(WTADOExtensions.MdbSyncTimeout);
            return action;
        }

        public void Dispose()
        {
            using (ADOConnectionAction.GetInstance(ConnW))
            {
                WTADOExtensions.RemoveLinkedTables(ConnW, LinkNames);
            }
        }
    }
}
