/*
 * Builds a table of localized job status captions from the PCS language, indexed by job type, job
 * step and completion state. InitializeJobStatusTexts must run before GetStatusText; until then,
 * and for combinations with no language entry, the lookup returns null.
 */
using System;
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared;

namespace GalviDex.Platform.WTProcess
{
    public static class Base
    {
        static private GalviDex.Base.WTLanguage WTLang { get { return LanriNorApp.WTLangPCS; } }
        /// <summary>
        /// The first dimension is sized one larger than the number of JTNr names and is indexed by
        /// each enum value cast to int; the step dimension uses positions in AllJobStepsList, not
        /// step numbers.
        /// </summary>
        static readonly string[,,] StatusText = new string[Enum.GetNames(typeof(JTNr)).Length + 1, JobStepType.AllJobStepsList.Count, Enum.GetNames(typeof(COMPLETION)).Length];
        public static void InitializeJobStatusTexts()
        {
            foreach (JTNr jobTypeNr in Enum.GetValues(typeof(JTNr)))
                foreach (int jobStepType in JobStepType.AllJobStepsList)
                    foreach (COMPLETION comp in Enum.GetValues(typeof(COMPLETION)))
                    {
                        try
                        {
                            // The entry key is the job type name's first letter upper-cased, then
                            // the step number, then the completion name. Missing entries are
                            // skipped, leaving null in that cell.
                            StatusText[(int)jobTypeNr, JobStepType.AllJobStepsList.IndexOf(jobStepType), (int)comp] =
                                (WTLang.GetEntry("JobStatus", jobTypeNr.ToString().Left(1).ToUpper() + jobStepType + comp)).Caption;
                        }
                        catch (GalviDex.Base.WTRecordNotFoundException) { }
                    }
            return;
        }
        public static string GetStatusText(JTNr jobTypeNr, int status, COMPLETION completion)
        {
            // A status not in AllJobStepsList gives index -1, and indexing the array with it
            // throws IndexOutOfRangeException.
            return StatusText[(int)jobTypeNr, JobStepType.AllJobStepsList.IndexOf(status), (int)completion];
        }
    }
}
