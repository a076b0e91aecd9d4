/*
 * Describes rows of the JobSteps table, which belong to a job master through JobMasterId and are
 * keyed by that id plus a step number, along with the fixed step sequence each job type walks
 * through. SimplestJobStepType holds only the key columns, and JobStepType adds the commands run
 * before and after a step. JobStepType's static helpers find the legal successor of a step in a
 * job type's sequence. SimplestJobStepsList loads, clears and deletes the steps of the one master
 * named by its ParentId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("JobSteps", "ID", KeyName = "JobMasterId, JobStep")]
    public class SimplestJobStepType : WTDataBoundWithCompoundKey
    {
        private long _Id;
        /// <summary>
        /// From KeyName/IKey interface
        /// </summary>
        public long Nr { get => ID; set => ID = value; }

        /// <summary>
        /// From TableName
        /// </summary>
        [DBFieldLong(Autonumber = true)]
        public long ID { get => _Id; set => SetField(ref _Id, value); }

        private int _JobMasterId;
        /// <summary>
        /// From KeyName
        /// </summary>
        [DBFieldInt]
        public int JobMasterId { get => _JobMasterId; set => SetField(ref _JobMasterId, value); }

        private int _JobStep;
        /// <summary>
        /// From KeyName
        /// </summary>
        [DBFieldInt]
        public int JobStep { get => _JobStep; set => SetField(ref _JobStep, value); }
        public SimplestJobStepType() : base(null) { }
        public SimplestJobStepType(int jobMasterId = 0, int jobStep = 0) : base(null)
        {
            JobMasterId = jobMasterId;
            JobStep = jobStep;
        }
        /// <summary>
        /// Two-digit form of the step number, e.g. 5 gives 05 and 70 stays 70.
        /// </summary>
        public string JobStepStr => JobStep.ToString("00");
        public override string ToString() =>
            $"{GetType().Name}({ID}), JobMasterID='{JobMasterId}', JobStep='{JobStep}'";
    }

    [DBTable("JobSteps", "ID", KeyName = "JobMasterId, JobStep")]
    public class JobStepType : SimplestJobStepType
    {
        public const int UnloadAutoState = 70;
        public const int UnloadAllowedState = 70;
        public const int ResetState = 10;

        /// <summary>
        /// Built once when the type loads; each job type maps to its ascending list of step
        /// numbers, and GetList is the only reader.
        /// </summary>
        private static readonly Dictionary<JTNr, List<int>> JobStepLists = InitializeJobStepLists();

        /// <summary>
        /// Union of all per-type sequences; only the full type uses every value.
        /// </summary>
        public static readonly List<int> AllJobStepsList = new List<int> { 0, ResetState, 20, 30, 40, 50, 60, 70, 80 };

        [DBFieldBool(DefaultValue = false)]
        public bool AutoNext { get => _AutoNext; set => SetField(ref _AutoNext, value); }
        private bool _AutoNext;

        [DBFieldString]
        public string PreCmd { get => _PreCmd; set => SetField(ref _PreCmd, value); }
        private string _PreCmd;

        [DBFieldString]
        public string PreParam { get => _PreParam; set => SetField(ref _PreParam, value); }
        private string _PreParam;

        [DBFieldBool(DefaultValue = true)]
        public bool PreHalt { get => _PreHalt; set => SetField(ref _PreHalt, value); }
        private bool _PreHalt;

        [DBFieldBool(DefaultValue = false)]
        public bool PreHidden { get => _PreHidden; set => SetField(ref _PreHidden, value); }
        private bool _PreHidden;

        [DBFieldString]
        public string PostCmd { get => _PostCmd; set => SetField(ref _PostCmd, value); }
        private string _PostCmd;

        [DBFieldString]
        public string PostParam { get => _PostParam; set => SetField(ref _PostParam, value); }
        private string _PostParam;

        [DBFieldBool(DefaultValue = true)]
        public bool PostErr { get => _PostErr; set => SetField(ref _PostErr, value); }
        private bool _PostErr;

        [DBFieldBool(DefaultValue = false)]
        public bool PostHidden { get => _PostHidden; set => SetField(ref _PostHidden, value); }
        private bool _PostHidden;


        public JobStepType() { }
        public JobStepType(int jobMasterId, int jobStep) : base(jobMasterId, jobStep) { }
        public override string ToString() =>
            $"{GetType().Name} instance: Id={ID}, JobMasterID='{JobMasterId}', JobStep='{JobStep}'";

        private static Dictionary<JTNr, List<int>> InitializeJobStepLists()
        {
            Dictionary<JTNr, List<int>> jl = new Dictionary<JTNr, List<int>>(Enum.GetNames(typeof(JTNr)).Length);
            jl.Add(JTNr.easy, new List<int>(new int[] { 0, 10, 50, 70, 80 }));
            jl.Add(JTNr.brutto, new List<int>(new int[] { 0, 10, 30, 40, 50, 60, 70, 80 }));
            jl.Add(JTNr.netto, new List<int>(new int[] { 0, 10, 30, 40, 50, 60, 70, 80 }));
            jl.Add(JTNr.full, new List<int>(new int[] { 0, 10, 20, 30, 40, 50, 60, 70, 80 }));
            return jl;
        }

        public static int GetNextStep(int forJobType, int step)
        {
            System.Collections.IList l = GetList(forJobType);
            // A step missing from the list, or the final step, gives -1. For easy (0, 10, 50, 70,
            // 80): step 10 gives 50, step 80 gives -1, step 20 gives -1.
            return (l.IndexOf(step) == l.Count - 1) ? -1 :
                (l.Contains(step) ? (int)l[l.IndexOf(step) + 1] : -1);
        }

        public static System.Collections.IList GetList(int forJobType)
        {
            JTNr jt = JTNr.easy;
            // Any number not defined in JTNr falls back to the easy sequence.
            if (Enum.IsDefined(typeof(JTNr), forJobType)) jt = (JTNr)forJobType;
            return JobStepLists[jt];
        }

        public static bool IsLegal(int forJobType, int step, int nextStep)
        {
            // nextStep must be the direct successor: for brutto after step 10 only 30 passes,
            // while 20 fails as not in the list and 40 as not next.
            if (!GetList(forJobType).Contains(nextStep)) return false;
            if (nextStep == GetNextStep(forJobType, step)) return true;
            return false;
        }

        public static bool IsLastStep(int forJobType, int step)
        {
            System.Collections.IList l = GetList(forJobType);
            // A step not in the list has IndexOf -1, so the sum is 0 and the result false for
            // these non-empty lists; for easy, 80 sits at index 4 and 4 + 1 equals the count 5.
            return (l.IndexOf(step) + 1 == l.Count);
        }

    }

    public class SimplestJobStepsList : WTDataBoundList<SimplestJobStepType>
    {
        /// <summary>
        /// Master id whose steps this list holds; GetQuery, LoadIfParentChanged and DBRemoveAll all
        /// use it.
        /// </summary>
        public int ParentId;
        public SimplestJobStepsList(WTDataProvider wtdp = null, long jobMasterId = 0)
            : base(wtdp) { ParentId = (int)jobMasterId; }
        protected override string GetQuery() =>
            $"SELECT * FROM {ItemTableName} WHERE (JobMasterId={ParentId});";

        public object Load(int pId)
        {
            ParentId = pId;
            // Id 0 means no master, so the list is emptied without a query.
            if (ParentId != 0) Load(); else Clear();
            return this;
        }
        public object LoadIfParentChanged(int pId)
        {
            // ParentId starts at the constructor value, 0 by default, so a first call with 0
            // neither queries nor clears.
            if (ParentId != pId) Load(pId);
            return this;
        }
        public override void DBRemoveAll()
        {
            // The in-memory items are dropped first, then the rows are deleted with ParentId
            // passed as a parameter.
            Clear();
            WTDP.ExecuteNonQuery("DELETE FROM JobSteps WHERE JobMasterId=@JobMasterId;", new[] { "@JobMasterId" }, new object[] { ParentId }, null, null, false);
        }

        /// <summary>
        /// Looks up by step number, not by row ID; gives null when this master has no such step.
        /// </summary>
        public SimplestJobStepType GetJobStepByJSId(int jobStepId) => (from js in this where js.JobStep == jobStepId select js).FirstOrDefault();

    }
}
