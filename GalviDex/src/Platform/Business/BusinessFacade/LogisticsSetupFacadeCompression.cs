/*
 * Runs logistics compression on a background worker so the caller returns at once, and publishes
 * progress through a shared percentage field that the progress-reporting methods read. Only one
 * run may be active per facade; starting another while the worker is busy throws.
 */
using System;
using System.ComponentModel;
using GalviDex.Base;
using GalviDex.Models;
using GalviDex.Platform.WTEntities;
using GalviDex.WTControls.WTLogistics;

// ReSharper disable once CheckNamespace
namespace GalviDex.Platform.Business.BusinessFacade
{
    public partial class LogisticsSetupFacade
    {
        private BackgroundWorker _compressLogisticsBackgroundWorker;
        /// <summary>
        /// Last reported percentage. It is reset to zero on each start and set to the step count
        /// (100) when a run ends without error, so a failed run keeps its last reported value.
        /// </summary>
        private int _currentLogisticsCompressionPercentage;
        
        /// <inheritdoc />
        public void CompressLogistics(CompressLogisticsModel model)
        {
            if (_compressLogisticsBackgroundWorker != null && _compressLogisticsBackgroundWorker.IsBusy)
            {
                throw new Exception("Logistics compression is already running.");
            }

            _currentLogisticsCompressionPercentage = 0;
            _compressLogisticsBackgroundWorker = new BackgroundWorker {WorkerReportsProgress = true};
            _compressLogisticsBackgroundWorker.ProgressChanged += (s, a) => { _currentLogisticsCompressionPercentage = a.ProgressPercentage; };
            _compressLogisticsBackgroundWorker.DoWork += (s, a) =>
            {
                var worker = (BackgroundWorker) s;

                // The model reaches the worker as its argument rather than being captured by the
                // lambda.
                var c = (CompressLogisticsModel)a.Argument;
                ActionBase.Compress(c.Start, c.End, c.MovementsText, (s0, a0) =>
                {
                    worker.ReportProgress(a0.ProgressPercentage);
                });
            };
            _compressLogisticsBackgroundWorker.RunWorkerCompleted += (s, a) => { if (a.Error == null) _currentLogisticsCompressionPercentage = (int) GetCompressLogisticsProgressStepCount(); };
            _compressLogisticsBackgroundWorker.RunWorkerAsync(model);
        }
    }
}
