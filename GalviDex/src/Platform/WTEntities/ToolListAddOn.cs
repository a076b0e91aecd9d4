/*
 * Database entities for extra parts attached to tool lists and to jobs, with one ordered position
 * per record. The Ext classes add display properties that load the related part, picture, job and
 * duplo records on first use and reload them when the stored ID changes. The list classes load all
 * records of one tool list or job ordered by Pos. NettoCalcJobAddOnList builds unsaved job add-on
 * candidates from a tool's parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviDex.Base;
using Base = GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Columns shared by tool-list and job add-ons; each setter raises OnPropertyChanged with the
    /// property name.
    /// </summary>
    public abstract class AddOn : WTEntity
    {
        private int _APartId;
        private short _Pos;
        private short _Nbr;
        private string _Rem;
        private string _How;

        protected AddOn(WTDataProvider _wtdp = null, long activeNr = 0) : base(_wtdp, activeNr) {}

        [DBFieldInt]
        public int APartID
        {
            get { return _APartId; }
            set { _APartId = value; OnPropertyChanged("APartID"); }
        }
        [DBFieldShort]
        public short Pos
        {
            get { return _Pos; }
            set { _Pos = value; OnPropertyChanged("Pos"); }
        }
        [DBFieldShort]
        public short Nbr
        {
            get { return _Nbr; }
            set { _Nbr = value; OnPropertyChanged("Nbr"); }
        }
        [DBFieldString]
        public string Rem
        {
            get { return _Rem; }
            set { _Rem = value; OnPropertyChanged("Rem"); }
        }
        [DBFieldString]
        public string How
        {
            get { return _How; }
            set { _How = value; OnPropertyChanged("How"); }
        }
    }

    /// <summary>
    /// Represents the DB entity <c>ToolListAddOn</c>.
    /// </summary>
    [DBTable("", "ID", TableName="ToolListAddOn", KeyName = "Nr")]
    public class ToolListAddOn : AddOn, ITempSettingBound
    {
        private int _ToolListNr;

        public ToolListAddOn() : base() { }
        public ToolListAddOn(WTDataProvider _wtdp = null, long activeNr = 0) : base(_wtdp, activeNr) {}

        #region Properties
        [DBFieldInt]
        public int ToolListNr
        {
            get { return _ToolListNr; }
            set { _ToolListNr = value; OnPropertyChanged("ToolListNr"); }
        }
        #endregion Properties

        #region ISettingBound
        /// <summary>
        /// Returns storage name for subclasses implementing <see cref="ISettingBound"/>.
        /// </summary>
        /// <returns>Name of the setting.</returns>
        public string SettingName()
        {
            return "ActiveToolListAddOn";
        }

        #endregion

        #region Iterate references

        /// <summary>
        /// Increments positions starting from specified number 
        /// </summary>
        /// <param name="startPos">Position which should not be changed because it is lowest or absent. Example: [, 1, 2, 3] => IncreasePosStartingFrom(2) => [, 2, 3, 4].</param>
        public void IncrementPos(int startPos)
        {
            // Runs straight against the default data provider, not this entity's, and does not
            // change Pos on any object in memory. Example: positions 1, 2, 3 with startPos 2
            // become 1, 3, 4, so position 2 is free.
            WTDataProvider.GetDefaultInstance().ExecuteNonQuery(
                string.Format("UPDATE ToolListAddOn SET Pos=Pos+1 WHERE ToolListNr={0} AND Pos>={1};",
                ToolListNr, startPos));
        }

        /// <summary>
        /// Decrements positions by 1
        /// </summary>
        public void DecrementPos()
        {
            // Moves every record after this one's Pos down by one; this record itself is not
            // changed. Example: this record at 2 with others at 3 and 4 leaves 2, 2, 3.
            WTDataProvider.GetDefaultInstance().ExecuteNonQuery(
                string.Format("UPDATE ToolListAddOn SET Pos=Pos-1 WHERE ToolListNr={0} AND Pos>{1};",
                ToolListNr, Pos));
        }
        
        /// <summary>
        /// Returns maximum position value which equals to the count of records.
        /// </summary>
        /// <returns>Maximum position value for the tool list given by the current ToolListNr, or 0 if there is none.</returns>
        public int GetMaxPos()
        {
            // GROUP BY with HAVING gives one row for this tool list or no row at all; no row makes
            // ExecuteScalar return null, which ?? turns into 0.
            return (int)(WTDataProvider.GetDefaultInstance().ExecuteScalar(
                string.Format("SELECT Max(Pos) FROM ToolListAddOn GROUP BY ToolListNr HAVING ToolListNr={0}", ToolListNr)) ?? 0);
        }

        #endregion Iterate references


    }

    /// <summary>
    /// Read-only display fields taken from the add-on's part and that part's picture.
    /// </summary>
    public class ToolListAddOnExt : ToolListAddOn
    {
        public ToolListAddOnExt() : base() {}

        private Part _part;
        protected Part Part
        {
            get
            {
                // A null cache also counts as a mismatch, so the first access loads the part.
                // After APartID changes, the next access loads the new part.
                if(_part?.ID != APartID)
                {
                    _part = new Part(WTDP, APartID);
                    _part.FillData();
                }
                return _part;
            }
        }

        private PartPic _partPic;
        protected PartPic PartPic
        {
            get
            {
                // A part without a picture clears the cache; otherwise the picture is reloaded
                // whenever the part's PartPicID differs from the cached one.
                if (Part.PartPicID == null)
                    _partPic = null;
                else
                {
                    if (_partPic?.ID != Part.PartPicID)
                    {
                        _partPic = new PartPic(WTDP, (int)Part.PartPicID);
                        _partPic.FillData();
                    }
                }

                return _partPic;
            }
        }

        public int? UNr => Part?.UNr;
        public string Descript => Part?.Descript;
        public string Design => Part?.Design;

        public byte[] PicDetail => PartPic?.PicDetail;

    }

    [Serializable]
    public class ToolListAddOnList : ForeignEntitiesList<ToolListAddOnExt>
    {
        public ToolListAddOnList(WTDataProvider wtdp = null, int toolListNr = 0) : base(wtdp, toolListNr, null) { }

        /// <summary>
        /// Selects the key and all mapped fields of the records whose ToolListNr equals the parent
        /// ID passed to the constructor, ordered by Pos.
        /// </summary>
        protected override string GetQuery()
        {
            return string.Format(
                string.Format("SELECT {0}, {1} ", ItemKeyName, ItemDBMeta.GetFieldsAsString()) +
                string.Format("FROM {0} WHERE ToolListNr = {1} ORDER BY {2};", ItemTableName, ParentId, "Pos")
                );
        }
    }

    /// <summary>
    /// Represents the DB entity <c>JobAddOn</c>.
    /// </summary>
    [DBTable("", "ID", TableName = "JobAddOn", KeyName = "Nr")]
    public class JobAddOn : AddOn, ITempSettingBound
    {
        private int _JobId;
        private int? _JobDuploId;

        public JobAddOn() : base() { }
        public JobAddOn(WTDataProvider _wtdp = null, long activeNr = 0) : base(_wtdp, activeNr) {}

        #region Properties
        [DBFieldInt]
        public int JobId
        {
            get { return _JobId; }
            set { _JobId = value; OnPropertyChanged("JobId"); }
        }
        [DBFieldNullableInt(Copyable = false)]
        public int? JobDuploId
        {
            get { return _JobDuploId; }
            set { _JobDuploId = value; OnPropertyChanged("JobDuploId"); }
        }
        #endregion Properties

        #region ISettingBound
        /// <summary>
        /// Returns storage name for subclasses implementing <see cref="ISettingBound"/>.
        /// </summary>
        /// <returns>Name of the setting.</returns>
        public string SettingName()
        {
            return "ActiveJobAddOn";
        }

        #endregion

        /// <summary>
        /// Highest Pos among the add-ons of this JobId, read through GetScalar&lt;int&gt; on the
        /// default data provider.
        /// </summary>
        public int GetMaxPos()
        {
            return WTDataProvider.GetDefaultInstance().GetScalar<int>(
                String.Format("SELECT Max(Pos) FROM JobAddOn WHERE JobAddOn.JobId = {0}", JobId));
        }
    }

    public class JobAddOnExt : JobAddOn
    {
        public JobAddOnExt() : base() { }

        private Part _part;
        protected Part Part
        {
            get
            {
                if (_part?.ID != APartID)
                {
                    _part = new Part(WTDP, APartID);
                    _part.FillData();
                }
                return _part;
            }
        }

        private Job _job;
        protected Job Job
        {
            get
            {
                if (_job?.ID != JobId)
                {
                    _job = new Job(WTDP, JobId);
                    _job.FillData();
                }
                return _job;
            }
        }

        private JobDuplos _jobDuplo;
        protected JobDuplos JobDuplo
        {
            get
            {
                // Also returns the cache when both IDs are null, so a job add-on without a duplo
                // keeps returning null without loading anything.
                if (_jobDuplo?.ID == JobDuploId )
                    return _jobDuplo;

                if (JobDuploId != null)
                {
                    _jobDuplo = new JobDuplos(WTDP, (int)JobDuploId);
                    _jobDuplo.FillData();
                }
                else
                    _jobDuplo = null;

                return _jobDuplo;
            }
        }

        private ToolDuplo _toolDuplo;

        protected ToolDuplo ToolDuplo
        {
            get
            {
                // Reuses the cached tool duplo while the job duplo still matches JobDuploId and
                // its DuploId equals the cached IDAsInt; otherwise it loads the tool duplo by that
                // DuploId, or clears the cache when there is none.
                if (JobDuplo?.ID == JobDuploId && JobDuplo?.DuploId == _toolDuplo?.IDAsInt)
                    return _toolDuplo;


                if (JobDuploId != null && JobDuplo?.DuploId != null)
                {
                    _toolDuplo = new ToolDuplo(WTDP, (long)JobDuplo.DuploId);
                    _toolDuplo.FillData();
                }
                else
                    _toolDuplo = null;

                return _toolDuplo;
            }
        }


        public int? UNr => Part?.UNr;
        public string Descript => Part?.Descript;
        public string Design => Part?.Design;
        public int? ToolNr => ToolDuplo?.ToolNr;
        public int? DuploNr => ToolDuplo?.DuploNr;
    }

    [Serializable]
    // reference: ToolListAddOnList
    public class JobAddOnList : ForeignEntitiesList<JobAddOnExt>
    {
        private readonly int jobId;

        /// <summary>
        /// The job ID becomes ParentId in the base list, and GetQuery uses it to filter on JobId.
        /// </summary>
        public JobAddOnList(WTDataProvider wtdp = null, int jobId = 0) : base(wtdp, jobId, null) { this.jobId = jobId; }

        /// <remarks>
        /// Reference: ToolListAddOnList.GetQuery()
        /// </remarks>
        protected override string GetQuery()
        {
            return string.Format(
                string.Format("SELECT {0}, {1} ", ItemKeyName, ItemDBMeta.GetFieldsAsString()) +
                string.Format("FROM {0} WHERE JobId = {1} ORDER BY {2};", ItemTableName, ParentId, "Pos")
                );
        }
    }


    /// <summary>
    /// Job add-on candidate carrying two extra display fields; these have no DBField attributes.
    /// </summary>
    public class NettoCalcJobAddOn : JobAddOn
    {
        public string MID { get; set; }
        public string Descript { get; set; }
    }

    public class NettoCalcJobAddOnList :List<NettoCalcJobAddOn>
    {
        private readonly int jobId;
        private readonly int toolNr;

        public NettoCalcJobAddOnList(int jobId = 0, int toolNr = 0)
        {
            this.jobId = jobId;
            this.toolNr = toolNr;
        }

        /// <summary>
        /// Replaces the list contents with one candidate per part of the tool, all with the
        /// constructor's job ID. Example: three parts of which one is a cutter give one candidate
        /// with cuttersOnly true and three with false.
        /// </summary>
        public void LoadPossibleAddOns(bool cuttersOnly = true)
        {
            var partsList = new ToolPartList(toolNr: toolNr);
            partsList.Load();

            Clear();

            AddRange(
                partsList.Where(tp => !cuttersOnly || tp.Part.Cutter)
                .Select(
                     part => new NettoCalcJobAddOn {
                         APartID = part.PartID,
                         JobId = jobId,
                         MID = part.MID,
                         Descript = part.Descript
                     }
                ));
        }
    }
}
