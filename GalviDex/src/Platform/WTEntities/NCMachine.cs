/*
 * NCMachine is an entity for the NCMachines table whose setters raise a property-change event only
 * when a value actually changes. DBInsert can give an unnamed machine a random placeholder name
 * and, after a successful insert, replace it with a localized prefix plus the new Nr. DBUpdate and
 * DBDelete report a successful result to WTEntityChangeObserver. Other helpers remove rows that
 * point at the machine in related tables. NCMachineEditors holds per-machine, per-object-type
 * editor settings under a compound key, and NCMachinePath holds file-path settings with a lookup
 * by machine and object type.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("NCMachines", "ID", KeyName = "Nr")]
    public class NCMachine : WTEntity
    {
        /// <summary>
        /// Backing fields for the change-notifying properties below.
        /// </summary>
        private string _Name;
        private string _Descript;
        private string _CommandExe;
        private string _CommandParams;
        private string _CommandToolTip;        
        private bool _FolderNameTypeFixed;

        /// <summary>
        /// Overridden only to attach the field attribute: Nr is autonumbered, selectable and left
        /// out when an entity is copied.
        /// </summary>
        [DBFieldLong("Nr", Selectable = true, Copyable = false, Autonumber = true)]
        public override long Nr
        {
            get
             {
                return base.Nr;
            }
            set
             {
                base.Nr = value;
            }
        }

        [DBFieldString(DefaultValue = null)]
        public string Name
        {
            get
             {
                return _Name;
            }
            set
             {
                // The event fires only when the new string differs by value from the stored one.
                // Setting the same text twice raises one event. The other setters follow the same
                // rule.
                if (value != _Name)
                {
                    _Name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        [DBFieldString(DefaultValue = null)]
        public string Descript
        {
            get
             {
                return _Descript;
            }
            set
             {
                if (value != _Descript)
                {
                    _Descript = value;
                    OnPropertyChanged(nameof(Descript));
                }
            }
        }

        [DBFieldString(DefaultValue = null)]
        public string CommandExe
        {
            get
             {
                return _CommandExe;
            }
            set
             {
                if (value != _CommandExe)
                {
                    _CommandExe = value;
                    OnPropertyChanged(nameof(CommandExe));
                }
            }
        }

        [DBFieldString(DefaultValue = null)]
        public string CommandParams
        {
            get
             {
                return _CommandParams;
            }
            set
             {
                if (value != _CommandParams)
                {
                    _CommandParams = value;
                    OnPropertyChanged(nameof(CommandParams));
                }
            }
        }

        [DBFieldString(DefaultValue = null)]
        public string CommandToolTip
        {
            get
             {
                return _CommandToolTip;
            }
            set
             {
                if (value != _CommandToolTip)
                {
                    _CommandToolTip = value;
                    OnPropertyChanged(nameof(CommandToolTip));
                }
            }
        }
        
        /// <summary>
        /// Stored with a default of true.
        /// </summary>
        [DBFieldBool(DefaultValue = true)]
        public bool FolderNameTypeFixed
        {
            get
             {
                return _FolderNameTypeFixed;
            }
            set
             {
                if (value != _FolderNameTypeFixed)
                {
                    _FolderNameTypeFixed = value;
                    OnPropertyChanged(nameof(FolderNameTypeFixed));
                }
            }
        }
        
        public NCMachine() : base(null, 0L) { }

        /// <summary>
        /// The base gets 0, and mpID is then set through the Nr property, so the override and its
        /// attribute apply.
        /// </summary>
        public NCMachine(WTDataProvider _wtdp, int mpID = 0) : base(_wtdp, 0L)
        {
            Nr = mpID;
        }

        /// <summary>
        /// With generateNameIfEmpty, a 20-character placeholder is taken from a GUID with its
        /// dashes removed, but it is used only when Name is null or empty. A caller-supplied name
        /// is kept, and no rename follows.
        /// </summary>
        public long DBInsert(bool generateNameIfEmpty = false)
        {
            string defaultName = null;
            if (generateNameIfEmpty)
            {
                defaultName = Guid.NewGuid().ToString().Replace(@"-", "").Substring(0, 20);
                if (String.IsNullOrEmpty(Name))
                {
                    Name = defaultName;
                }
            }

            // The insert runs with the placeholder in place, since the final name depends on the
            // Nr that the autonumbered insert assigns.
            int res = base.DBInsert();

            // The rename runs only after a positive insert result and only if Name is still the
            // placeholder. Without generateNameIfEmpty, defaultName is null and this branch is
            // skipped.
            if (res > 0 && generateNameIfEmpty && Name == defaultName)
            {
                // The final name is language message 32 of the NC set followed by the new Nr. The
                // DBUpdate that follows also sends a change notification.
                this.Name = WTLanguage.GetInstance("NC", false).GetMsg(32) + this.Nr;
                this.DBUpdate();
            }

            // Returns the base insert result, not the result of the rename update.
            return res;
        }

        public override int DBUpdate()
        {
            // Observers are notified only when the base update reports a positive result, so a
            // failed or zero-row update stays silent.
            int res = base.DBUpdate();
            if (res > 0)
            {
                WTEntityChangeObserver.GetInstance().NotifyNCMachineChanged(this, this.NrAsInt, UpdateMode.ById, EntityState.Modified);
            }
            return res;
        }

        public override int DBDelete()
        {
            // The number is read before the delete so that the notification can carry it. The
            // entity argument is passed as null.
            int nr = this.NrAsInt;
            int res = base.DBDelete();
            if (res > 0)
            {
                WTEntityChangeObserver.GetInstance().NotifyNCMachineChanged(null, nr, UpdateMode.ById, EntityState.Modified);
            }
            return res;
        }

        public bool HasNCFoldersAttached
        {
            get
            {
                // Runs a query on every read. TOP 1 limits it to an existence check on NCFolders
                // for this machine's Nr.
                return this.WTDP.OpenDataTable("SELECT TOP 1 * FROM NCFolders WHERE NCMachineNr = {0}", Nr).Rows.Count > 0;
            }
        }

        public void RemoveAttachedNCFolders()
        {
            // File rows are deleted first because they are found by joining through NCFolders. If
            // the folders were deleted first, this join could no longer find their file rows.
            WTDP.ExecuteNonQuery(@"DELETE FROM NCObjectsFiles WHERE Nr IN (SELECT NCObjectsFiles.Nr FROM NCFolders" +
                              " INNER JOIN NCObjectsFiles ON NCFolders.Nr = NCObjectsFiles.NCFolderNr" +
                              " WHERE NCFolders.NCMachineNr=@MachineNr);",
                              new[] { "MachineNr" }, new object[] { this.Nr });
            WTDP.ExecuteNonQuery(@"DELETE FROM NCFolders WHERE NCMachineNr=@MachineNr;",
                                new[] { "MachineNr" }, new object[] { this.Nr });
        }

        public void RemoveReferences()
        {
            // Deletes this machine's rows from each of the four listed tables, with one statement
            // per table. The table name is formatted in, and the number is passed as a parameter.
            foreach (var _tableName in new[] { "NCMachineEditors", "NCMachinePath", "NCPorts", "NCRoleMachines" })
	        {
                WTDP.ExecuteNonQuery(String.Format(@"DELETE FROM {0} WHERE NCMachineNr=@NCMachineNr", _tableName), new[] { "@NCMachineNr" }, new object[] { this.Nr });
            }
            // Locations rows are kept, and only their link to this machine is cleared.
            WTDP.ExecuteNonQuery(@"UPDATE Locations SET NCMachineNr=NULL WHERE NCMachineNr=@NCMachineNr", new[] { "@NCMachineNr" }, new object[] { this.Nr });
        }
    }

    public class NCMachinesAll : EntitiesList<NCMachine>
    {
        /// <summary>
        /// List of NCMachine entities built on EntitiesList, separate from the sortable
        /// NCMachinesList below.
        /// </summary>
        public NCMachinesAll(WTDataProvider wtdp) : base(wtdp) { }
    }

    public class NCMachinesList : WTDataBoundList<NCMachine>
    {
        public NCMachinesList(WTDataProvider wtdp) : base(wtdp) { }

        public override void DefaultSort()
        {
            // The default order is by name.
            SortByName();
        }

        public void SortByName()
        {
            // Null names compare as empty strings, so they sort first. string.CompareTo uses the
            // current culture's ordering.
            this.Sort((e1, e2) => (e1.Name ?? "").CompareTo(e2.Name ?? ""));
        }
    }
    
    /// <summary>
    /// One row per pair of machine and object type, identified by the compound key NCMachineNr and
    /// NCObjectTypeNr.
    /// </summary>
    [DBTable("", "ID", TableName = "NCMachineEditors", KeyName = "NCMachineNr, NCObjectTypeNr")]
    public class NCMachineEditors : WTDataBoundWithCompoundKey
    {
        [DBFieldInt]
        public int NCMachineNr { get; set; }

        [DBFieldInt]
        public int NCObjectTypeNr { get; set; }

        /// <summary>
        /// Raw editor settings bytes, null by default.
        /// </summary>
        [DBFieldBLOB(DefaultValue = null)]
        public byte[] EditorSettings { get; set; }
        
        /// <summary>
        /// Sets both key parts. EditorSettings is left unset.
        /// </summary>
        public NCMachineEditors(WTDataProvider wtdp, int ncMachineNr, int ncObjectTypeNr) : base(wtdp)
        {
            NCMachineNr = ncMachineNr;
            NCObjectTypeNr = ncObjectTypeNr;
        }
    }
    
    /// <summary>
    /// Entity for the NCMachinePath table, holding a file path, path group and template name for a
    /// machine and an NC object type.
    /// </summary>
    [DBTable("NCMachinePath", "ID", KeyName = "Nr")]
    public class NCMachinePath : WTEntity
    {
        private string _FilePath;
        private string _FilePathGroup;
        private string _TemplateName;

        /// <summary>
        /// Together with NCObjectTypeNr, this is the pair looked up by
        /// GetMachinePathByMachineAndObjectType.
        /// </summary>
        [DBFieldInt]
        public int NCMachineNr { get; set; }

        [DBFieldInt]
        public int NCObjectTypeNr { get; set; }

        [DBFieldString(DefaultValue = null)]
        public string FilePath
        {
            get
             {
                return _FilePath;
            }
            set
             {
                if (value != _FilePath)
                {
                    _FilePath = value;
                    OnPropertyChanged(nameof(FilePath));
                }
            }
        }

        [DBFieldString(DefaultValue = null)]
        public string FilePathGroup
        {
            get
             {
                return _FilePathGroup;
            }
            set
             {
                if (value != _FilePathGroup)
                {
                    _FilePathGroup = value;
                    OnPropertyChanged(nameof(FilePathGroup));
                }
            }
        }

        [DBFieldString(DefaultValue = null)]
        public string TemplateName
        {
            get
             {
                return _TemplateName;
            }
            set
             {
                if (value != _TemplateName)
                {
                    _TemplateName = value;
                    OnPropertyChanged(nameof(TemplateName));
                }
            }
        }

        public NCMachinePath() : base(null, 0L) { }

        /// <summary>
        /// As with NCMachine, mpID is assigned through Nr after the base receives 0.
        /// </summary>
        public NCMachinePath(WTDataProvider _wtdp, int mpID) : base(_wtdp, 0L)
        {
            Nr = mpID;
        }

        /// <summary>
        /// Both arguments are converted to Int64 before being put into the SQL text, so a
        /// non-numeric value fails at conversion. A null argument becomes 0.
        /// </summary>
        public static NCMachinePath GetMachinePathByMachineAndObjectType(WTDataProvider wtdp, object NCMachineNr, object NCObjectTypeNr)
        {
            using (WTDataSet ds = wtdp.OpenDataset(String.Format("SELECT Nr FROM NCMachinePath WHERE NCMachineNr={0} AND NCObjectTypeNr={1}", Convert.ToInt64(NCMachineNr), Convert.ToInt64(NCObjectTypeNr))))
            {
                // Returns null when no path row exists for the pair.
                if (ds.IsEmpty())
                {
                    return null;
                }
                else
                {
                    // Only the Nr is read from the query. The object is then loaded through
                    // FillData with beQuiet set.
                    NCMachinePath _result = new NCMachinePath(wtdp, ds.GetFieldValue<int>("Nr"));
                    _result.FillData(beQuiet: true);
                    return _result;
                }

            }
        }
    }

    /// <summary>
    /// List of NCMachinePath entities built on EntitiesList.
    /// </summary>
    public class NCMachinePathsAll : EntitiesList<NCMachinePath>
    {
        public NCMachinePathsAll(WTDataProvider wtdp) : base(wtdp) { }
    }
}
