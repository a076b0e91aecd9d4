/*
 * Maps JobDuplos rows that pair a job with a duplo, plus ToolListTool and How, and exposes the
 * base Nr as ID and IDAsInt. A static list, ToolDuplosUsedInJobs, is filled by one query the first
 * time it is read and is reused until it is reassigned; assigning null makes the next read run the
 * query again. Objects built from that query carry only DuploId and JobId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GalviDex.Base;
using AGUtils;
// ReSharper disable InconsistentNaming
// ReSharper disable VirtualMemberCallInConstructor
// ReSharper disable FieldCanBeMadeReadOnly.Global
// ReSharper disable ConvertToAutoProperty
// ReSharper disable MergeConditionalExpression
// ReSharper disable RedundantAttributeUsageProperty
// ReSharper disable once RedundantExtendsListEntry

namespace GalviDex.Platform.WTEntities
{
    // ReSharper disable once UseNameofExpressionForPartOfTheString
    [DBTable("JobDuplos", "ID")]
    public class JobDuplos : WTEntity
    {
        #region BaseProperties...
        /// <summary>
        /// [WTDBFieldLong]
        /// </summary>
        [DBFieldLong(Autonumber = true)]
        public long            ID           {
            // ID is only another name for the base Nr, so writing either one changes both.
            get { return Nr; }
            set { Nr = value; }
        }

        /// <summary>
        /// Note: Convenience helper for WPF-Datagrid formatting - 
        /// </summary>
        public int IDAsInt {
            // Narrows Nr to int for grid binding; the setter widens back into Nr.
            get { return Convert.ToInt32(Nr); }
            set { Nr = value; }
        }

        /// <summary>
        /// JobId
        /// 
        /// [WTDBFieldInt]
        /// </summary>
        [DBFieldInt]
        public int             JobId {
            get { return _JobId  ; }
            // The change notification is raised on every assignment, even when the value stays the
            // same.
            set { _JobId   = value; OnPropertyChanged( "JobId"); }
        } int _JobId;

        /// <summary>
        /// DuploId
        /// 
        /// [WTDBFieldInt]
        /// </summary>
        [DBFieldInt]
        public int             DuploId {
            get { return _DuploId  ; }
            set { _DuploId   = value; OnPropertyChanged( "DuploId"); }
        } int _DuploId;

        /// <summary>
        /// [WTDBFieldNullableLong]
        /// </summary>
        [DBFieldNullableLong]
        public int?            ToolListTool {
            get { return _ToolListTool  ; }
            set { _ToolListTool   = value; OnPropertyChanged( "ToolListTool"); }
        } int? _ToolListTool;

        /// <summary>
        /// [WTDBFieldString]
        /// </summary>
        [DBFieldString]
        public string How
        {
            get { return _How; }
            set { _How = value; OnPropertyChanged("How"); }
        }protected string _How;
        #endregion // BaseProperties...

        #region Ctor...

        /// <summary>
        /// Builds an instance with no data provider, as used by the query below.
        /// </summary>
        public JobDuplos()
            : base(null)
        {
        }

        public JobDuplos(WTDataProvider _wtdp, long _activeNr) : base(_wtdp, _activeNr) { }
        #endregion // Ctor...

        #region Cache and Export...
        static List<JobDuplos> _toolDuplosUsedInJobs;

        public static List<JobDuplos> ToolDuplosUsedInJobs
        {
            // On first read the query runs and ToList fills the list, which also ends the iterator
            // and disposes its DataTable; later reads return the same list.
            get { return _toolDuplosUsedInJobs ?? (_toolDuplosUsedInJobs = GetToolDuplosUsedInJobs().ToList()); }
            set { _toolDuplosUsedInJobs = value; }
        }
        
        private static IEnumerable<JobDuplos> GetToolDuplosUsedInJobs()
        {
            // Keeps only links with ToolListTool set, whose duplo's current location or that
            // location's parent has LocationTypeId 3, and whose job Status lies strictly between
            // 30 and 70, i.e. 31 to 69.
            const string sql = "SELECT ToolDuplos.Id AS DuploId, Jobs.Id AS JobId "
                               +"FROM Jobs INNER JOIN (((Locations AS CurLocation INNER JOIN ToolDuplos ON CurLocation.LocationId = ToolDuplos.CurLoc) INNER JOIN JobDuplos ON ToolDuplos.Id = JobDuplos.DuploId) INNER JOIN Locations AS UpLocationOfCurLocation ON CurLocation.UpLocationId = UpLocationOfCurLocation.LocationId) ON Jobs.Id = JobDuplos.JobId "
                               +"WHERE NOT (JobDuplos.ToolListTool IS NULL) AND (CurLocation.LocationTypeId = 3 OR UpLocationOfCurLocation.LocationTypeId = 3) AND Jobs.Status>30 AND Jobs.Status<70";
            // Because the method is an iterator, the query runs only when it is enumerated, and
            // the using block disposes the table once enumeration finishes.
            using (var dt = WTDataProvider.WTDP.OpenDataTable(sql))
                foreach (DataRow dataRow in dt.Rows)
                {
                    // Only DuploId and JobId are filled; ID, ToolListTool and How keep their
                    // default values.
                    yield return new JobDuplos
                    {
                        DuploId = dataRow.Field<int>("DuploId"),
                        JobId   = dataRow.Field<int>("JobId")
                    };
                }
        }
        #endregion // Cache and Export...
    }
}
