/*
 * Maps one row of the JobMaster table to an entity whose columns are stored through SetField and
 * the DB attributes, and owns the JobSteps rows that belong to it. The ID setter and the JobSteps
 * getter keep the step list aimed at the current master id, and the list reloads from the database
 * when that id changes. Deleting a master deletes its steps first. The tool list report path is
 * stored in relative form and expanded only when it is read.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("JobMaster", "ID")]
    public class JobMaster : WTEntity, ITempSettingBound
    {
        private readonly SimplestJobStepsList _JobSteps = new SimplestJobStepsList();

        [DBFieldLong(Autonumber = true)]
        public long ID
        {
            get => Nr;
            set
            {
                // Reading JobSteps here may already reload the list for the new id; ParentId is
                // then set so later queries and DBRemoveAll target this master.
                Nr = value;
                if (JobSteps != null)
                    JobSteps.ParentId = Convert.ToInt32(value);
            }
        }

        private string _Name;
        [DBFieldString]
        public string Name { get => _Name; set => SetField(ref _Name, value); }

        private JTNr _JobType;
        [DBFieldInt(DefaultValue = JTNr.easy)]
        public JTNr JobType { get => _JobType; set => SetField(ref _JobType, value); }

        private string _ToolListReport;
        [DBFieldString]
        public string ToolListReport
        {
            get
            {
                // Takes the first non-empty of the local user reports folder, the default one, and
                // a UserReports folder under the file server path. A stored
                // .\UserReports\tools.rpt reads back as that folder text followed directly by
                // tools.rpt, so the folder needs its own trailing separator.
                string udir = WTDataPaths.LocalUserReports;

                if (string.IsNullOrEmpty(udir))
                {
                    udir = WTDataPaths.DefUserReports;
                    if (string.IsNullOrEmpty(udir)) udir = System.IO.Path.Combine(WTDataPaths.FileServerPath, "UserReports") + "\\";
                }
                return _ToolListReport.Replace(".\\UserReports\\", udir, StringComparison.InvariantCultureIgnoreCase);
            }
            set => SetField(ref _ToolListReport, value);
        }

        private string _ToolListPrinter;
        [DBFieldString]
        public string ToolListPrinter { get => _ToolListPrinter; set => SetField(ref _ToolListPrinter, value); }

        private bool _UseDefaultPrinter;
        [DBFieldBool(DefaultValue = true)]
        public bool UseDefaultPrinter { get => _UseDefaultPrinter; set => SetField(ref _UseDefaultPrinter, value); }

        private bool _Preset;
        [DBFieldBool(DefaultValue = false)]
        public bool Preset { get => _Preset; set => SetField(ref _Preset, value); }

        private bool _DelPresetFile;
        [DBFieldBool(DefaultValue = false)]
        public bool DelPresetFile { get => _DelPresetFile; set => SetField(ref _DelPresetFile, value); }

        private string _UnloadReport;
        [DBFieldString]
        public string UnloadReport { get => _UnloadReport; set => SetField(ref _UnloadReport, value); }

        private bool _AutoUnload;
        [DBFieldBool(DefaultValue = true)]
        public bool AutoUnload { get => _AutoUnload; set => SetField(ref _AutoUnload, value); }

        private float _WarningThreshold;
        [DBFieldFloat]
        public float WarningThreshold { get => _WarningThreshold; set => SetField(ref _WarningThreshold, value); }

        public string WarningThresholdString
        {
            // Shows the fraction as a whole percent in the current culture, so 0.25 becomes 25
            // with the culture's percent sign; text that WTPercentValueFormatter cannot parse
            // leaves the threshold unchanged.
            get => WarningThreshold.ToString("P0", CultureInfo.CurrentCulture);
            set { if (WTPercentValueFormatter.TryParse(value, out float t)) WarningThreshold = t; }
        }

        private bool _UnrestrictedNetListEdit;
        /// <summary>
        /// Switch to allow even unloaded tools to be edited in job's NC -list
        /// </summary>
        [DBFieldBool(DefaultValue = false)]
        public bool UnrestrictedNetListEdit { get => _UnrestrictedNetListEdit; set => SetField(ref _UnrestrictedNetListEdit, value); }

        /// <summary>
        /// Each read calls LoadIfParentChanged with NrAsInt, so the first access after an id change
        /// queries the database.
        /// </summary>
        public SimplestJobStepsList JobSteps => (SimplestJobStepsList)_JobSteps.LoadIfParentChanged(NrAsInt);

        public JobMaster() : base(null) { }

        public JobMaster(WTDataProvider _wtdp = null, long _activeNr = 0)
            : base(_wtdp, _activeNr) { }

        /// <returns>Number of rows affected</returns>
        public override int DBDelete()
        {
            // Step rows go before the master row so no JobSteps rows are left pointing at a
            // deleted master id.
            JobSteps.DBRemoveAll();
            return base.DBDelete();
        }
        public override string ToString() =>
            $"{GetType().Name} instance: Id={ID}, Name='{Name}', JobType={JobType}, Preset={Preset}, JobSteps({JobSteps?.Count ?? 0})";

        public string SettingName() => "ActiveJobMasterId";
    }
}
