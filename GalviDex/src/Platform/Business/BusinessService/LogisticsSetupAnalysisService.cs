/*
 * Runs a two-phase stock check over parts on background workers. Analyze fetches part IDs and
 * scans them until the first part whose stock values are corrupted. Fix then walks the remaining
 * IDs and repairs each corrupted one. A private state field gates the public calls, so Fix needs a
 * finished analysis, and Done settles each run in FixingDone, or in None after a user cancel. The
 * static worker methods only exchange data through the event arguments; completion handlers write
 * results back into instance state, and one shared progress handler counts processed parts for
 * both phases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared.Enums;

namespace GalviDex.Platform.Business.BusinessService
{
    public class LogisticsSetupAnalysisService : BaseBusinessService
    {
        private static readonly Logger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Worker of the running phase, kept so Cancel can signal it; Done clears it.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        public LogisticsSetupAnalysisState AnalysisState  => _analysisState;

        private LogisticsSetupAnalysisState _analysisState = LogisticsSetupAnalysisState.None;
        /// <summary>
        /// IDs left for the fix phase, from the first corrupted part onward; null until an analysis
        /// finishes normally, and again after a cancelled run.
        /// </summary>
        private List<Int32> _errorPartIdList = null;
        /// <summary>
        /// Set by Cancel while a worker runs so that Done resets to None instead of FixingDone;
        /// Done clears it again.
        /// </summary>
        public Boolean Cancelling { get; private set; }
        /// <summary>
        /// Incremented once per ReportProgress call and reset when each phase starts, so it can be
        /// compared with PartCount or ErrorPartCount.
        /// </summary>
        public Int32 PartsProcessed { get; private set; }
        public Int32 PartCount { get; private set; }
        public Int32 ErrorPartCount => _errorPartIdList != null ? _errorPartIdList.Count() : 0;

        public String ResultMessage { get; private set; }

        public LogisticsSetupAnalysisService()
        {

        }

        /// <summary>
        /// A running phase is only asked to stop: the worker sees the request at the top of its
        /// next loop pass, and its completion handler then calls Done, which with Cancelling set
        /// returns to None. In AnalysisDone or FixingDone, Cancelling is false, so Done moves to
        /// FixingDone and keeps the error list. Other states are ignored.
        /// </summary>
        public void Cancel()
        {
            switch (_analysisState)
            {
                case LogisticsSetupAnalysisState.Analysis:
                case LogisticsSetupAnalysisState.Fixing:
                    if (_backgroundWorker != null)
                    {
                        Cancelling = true;
                        _backgroundWorker.CancelAsync();
                    }
                    break;
                case LogisticsSetupAnalysisState.AnalysisDone:
                case LogisticsSetupAnalysisState.FixingDone:
                    Done();
                    break;
            }
        }

        /// <summary>
        /// Accepted in None, AnalysisDone or FixingDone, so a finished run can be repeated. Returns
        /// the number of queued IDs right away; the scan itself continues asynchronously.
        /// </summary>
        public Int32 Analyze()
        {
            if (_analysisState == LogisticsSetupAnalysisState.None || _analysisState == LogisticsSetupAnalysisState.AnalysisDone || _analysisState == LogisticsSetupAnalysisState.FixingDone)
            {
                _analysisState = LogisticsSetupAnalysisState.Analysis;
                ResultMessage = "";
                _log.Info("Starting logistics analyze procedure");
                // Cleared before the worker starts so ErrorPartCount reads zero until the new
                // result arrives.
                _errorPartIdList = null;
                this.PartsProcessed = 0;

                _log.Info("Checking corrupted stock values");
                _log.Info("Retrieving ordered list of PartID of parts involved in Logistics");
                List<int> partIDs = SitePart.GetPartIDs.ToList();
                this.PartCount = partIDs.Count;
                _log.Info($"                                            ... got {this.PartCount} items");

                _backgroundWorker = StartNewBackgroundWorker(Analysis, AnalysisDone, partIDs);
            }
            else
            {
                throw new Exception($"Wrong state. Should be 'None' or 'FixingDone', is '{_analysisState.ToString()}'.");
            }

            return this.PartCount;
        }

        /// <summary>
        /// Runs on the worker thread and touches no instance state; its findings go back only
        /// through args.Result.
        /// </summary>
        private static void Analysis(object sender, DoWorkEventArgs args)
        {
            var bw = (BackgroundWorker)sender;
            Int32 lastPartID = 0;
            List<int> partIDs = args.Argument as List<Int32>;

            _log.Info("Starting background process of checking stock values for provided partIDs");
            if (partIDs.Count > 0)
            {
                _log.Info($"Checking parts with IDs from {partIDs[0]} to {partIDs[partIDs.Count - 1]}");
            }
            else
            {
                _log.Info("No PartIDs provided, exiting check");
            }
            foreach (int partID in partIDs)
            {
                lastPartID = partID;
                if (bw.CancellationPending)
                {
                    args.Cancel = true;
                    break;
                }

                List<SitePart> refSitePartArray;
                var part = new Part(null, partID);
                // Stops at the first corrupted part with lastPartID equal to its ID; every clean
                // part reports progress and moves lastPartID one past itself.
                if (part.AreStockValuesCorrupted(out refSitePartArray))
                {
                    break;
                }
                bw.ReportProgress(0);
                lastPartID++; // if no error, we need to progress count by 1
            }
            // Keeps IDs from lastPartID up, which for an ascending list is the corrupted part and
            // everything after it. Example: IDs 3, 5, 9 with part 5 corrupted leave lastPartID at
            // 5 and give [5, 9]; with none corrupted lastPartID ends at 10 and the list is empty.
            args.Result = partIDs.Where(id => id >= lastPartID).ToList();
            _log.Info($"Returning {lastPartID} as last processed PartID (0 means empty array)");
        }

        /// <summary>
        /// Both checks come before reading e.Result, which BackgroundWorker throws on for a failed
        /// or cancelled run. Only a normal finish stores the remaining IDs and enters AnalysisDone,
        /// the one state Fix accepts.
        /// </summary>
        private void AnalysisDone(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ResultMessage = e.Error.Message;
                _log.Info($"Check has failed: {e.Error.Message}");
                // Unless a cancel was requested, Done leaves the state at FixingDone, so Analyze
                // can be called again.
                Done();
                return;
            }

            if (e.Cancelled)
            {
                _log.Info("Check has been interrupted by user, cancelling");
                Done();
                return;
            }

            _errorPartIdList = e.Result as List<Int32>;
            _analysisState = LogisticsSetupAnalysisState.AnalysisDone;
        }

        /// <summary>
        /// Requires AnalysisDone. With no remaining IDs Done is called at once and no worker
        /// starts. Returns ErrorPartCount, the number of IDs handed to the fix phase.
        /// </summary>
        public Int32 Fix()
        {
            if (_analysisState == LogisticsSetupAnalysisState.AnalysisDone)
            {
                this.PartsProcessed = 0;
                if (_errorPartIdList != null && _errorPartIdList.Any())
                {
                    _analysisState = LogisticsSetupAnalysisState.Fixing;
                    _log.Info($"Found corrupted stock values, user approved fix, fixing");

                    // The worker iterates its own copy of the IDs.
                    _backgroundWorker = StartNewBackgroundWorker(Fix, FixDone, _errorPartIdList.ToList());
                }
                else
                {
                    Done();
                }
            }
            else
            {
                throw new Exception($"Wrong state. Should be 'AnalysisDone', is '{_analysisState.ToString()}'.");
            }
            return this.ErrorPartCount;
        }

        /// <summary>
        /// Re-checks each ID because the analysis list holds every ID after the first corrupted
        /// one, clean or not; only parts still corrupted are rewritten from the reference values
        /// that AreStockValuesCorrupted returns.
        /// </summary>
        private static void Fix(object sender, DoWorkEventArgs args)
        {
            var bw = (BackgroundWorker)sender;
            Int32 partsFixed = 0;
            _log.Info("Starting background process of fixing stock values for provided partIDs");


            List<int> partIDs = args.Argument as List<Int32>;
            if (partIDs != null && partIDs.Any())
            {
                foreach (int partID in partIDs)
                {
                    if (bw.CancellationPending)
                    {
                        // Returning here leaves args.Result unset; FixDone handles this through
                        // e.Cancelled.
                        args.Cancel = true;
                        return;
                    }

                    _log.Debug($"Processing PartID={partID}");
                    List<SitePart> refSitePartArray;
                    var part = new Part(null, partID);
                    if (part.AreStockValuesCorrupted(out refSitePartArray))
                    {
                        _log.Debug($"        ...fixing stock values for PartID={partID}, with following values from history: " +
                                 string.Join(",", refSitePartArray.Select(sp => $"({sp.SiteNr}:S={sp.Stock},A={sp.Available})").ToArray()));
                        _log.Debug("                                                        ...whereas stored values are: " +
                                 string.Join(",", part.SiteParts.Select(sp => $"({sp.SiteNr}:S={sp.Stock},A={sp.Available})").ToArray()));
                        part.FixStockValues(refSitePartArray);
                        _log.Debug($"        ...done");
                        partsFixed++;
                    }
                    // Progress is reported for every ID, fixed or not, so PartsProcessed ends
                    // equal to the list length.
                    bw.ReportProgress(0);
                }
                // Fixed count, then total, e.g. 2 fixed out of 5 gives "2(5)", which FixDone puts
                // into the success message. A null or empty list leaves Result null.
                args.Result = partsFixed + "(" + partIDs.Count + ")";
            }
        }

        /// <summary>
        /// Turns the outcome into a localized ResultMessage looked up by GetMsgSafe with an English
        /// fallback, logs it, and finishes through Done in every case.
        /// </summary>
        private void FixDone(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ResultMessage = string.Format(WTApplication.WTLang.GetMsgSafe(350, "An error has occurred when fixing stock values: {0}"), e.Error.Message);
            }
            else if (e.Cancelled)
            {
                ResultMessage = WTApplication.WTLang.GetMsgSafe(351, "Fixing stock values has been interrupted by user");
            }
            else
            {
                ResultMessage = string.Format(WTApplication.WTLang.GetMsgSafe(352, "Check finished, {0} stock values were fixed"), e.Result);
            }
            _log.Info(ResultMessage);
            Done();
        }

        /// <summary>
        /// Each ReportProgress call adds one to PartsProcessed regardless of the percentage passed.
        /// Handlers are attached before RunWorkerAsync so no event is missed.
        /// </summary>
        private BackgroundWorker StartNewBackgroundWorker(DoWorkEventHandler workHandler, RunWorkerCompletedEventHandler completedHandler, object argument)
        {
            var bw = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            bw.ProgressChanged += (s, a) =>
            {
                PartsProcessed++;
            };
            bw.RunWorkerCompleted += completedHandler;
            bw.DoWork += workHandler;
            bw.RunWorkerAsync(argument);
            return bw;
        }

        /// <summary>
        /// Ends every run: after a user cancel it resets to None and forgets the error list,
        /// otherwise it settles in FixingDone, from which Analyze can start again but Fix cannot.
        /// Clearing Cancelling last keeps a stale request out of the next run.
        /// </summary>
        private void Done()
        {
            _backgroundWorker = null;
            if (this.Cancelling)
            {
                _analysisState = LogisticsSetupAnalysisState.None;
                _errorPartIdList = null;
            }
            else
            {
                _analysisState = LogisticsSetupAnalysisState.FixingDone;
            }
            this.Cancelling = false;
        }
    }
}
