/*
 * Stores one NC program file record in the NCObjectsFiles table and manages the matching file on
 * disk. A file's path is built from three parts: a default directory taken from the machine path
 * for the folder's machine and the object type, then RelDir, then the file name. The object type
 * supplies the default extension, the naming rules and whether revisioning is on. Revisioned names
 * end in a "-NNN" suffix before the extension. FileNameBase, GetRevisionFromFileName and
 * GetRevisionedFileName parse, strip and rebuild that suffix, and the copy, move and rename
 * operations rely on them before they persist with DBUpdate. The helper classes collect operation
 * trace text, load file lists by folder or by resolved path, and map the NCObjects and Groups
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalviDex.Base;
using System.Diagnostics;

namespace GalviDex.Platform.WTEntities
{ 
    [DBTable("NCObjectsFiles", "ID", KeyName = "Nr")]
    public class NCObjectFile : RevisionedEntity, ITempSettingBound
    {
        /// <summary>
        /// Only the constructor that takes a data provider assigns this. Instances made with the
        /// parameterless constructor leave it null, so the copy, move and mode-change methods that
        /// append to it need the other constructor.
        /// </summary>
        public ITraceble FileOperationsTrace;

        private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private int _NCFolderNr;
        [DBFieldInt]
        public int NCFolderNr
        {
            get => _NCFolderNr;
            set { _NCFolderNr = value; OnPropertyChanged("NCFolderNr"); }
        }

        NCFolder _ncFolder;
        public NCFolder ncFolder
        {
            get
            {
                // Resolves the folder from NCFolderNr and caches it in _ncFolder.
                // GetDefaultFileDir, the naming checks and the default-name builders all read the
                // folder through this property.
                return GetReferencedEntity(NCFolderNr, ref _ncFolder);
            }
        }
        public string NCFolderDescript
        {
            // Falls back to an empty string when the folder cannot be resolved.
            get { return ncFolder?.Descript1 ?? ""; }
        }

        private int _NCObjectTypeNr;
        [DBFieldInt]
        public int NCObjectTypeNr
        {
            get => _NCObjectTypeNr;
            set { _NCObjectTypeNr = value; OnPropertyChanged("NCObjectTypeNr"); }
        }

        NCObjectTypeBase _ncObjectType;
        public NCObjectTypeBase ncObjectType
        {
            get
            {
                // Most derived values depend on this: DefFileExt, InternalServerType, OTRevisioned
                // and the naming rules in IsFileNameStringCorrect and SetFileNameDefault.
                return GetReferencedEntity(NCObjectTypeNr, ref _ncObjectType);
            }
            set
            {
                // Writes the cache field only and leaves NCObjectTypeNr unchanged.
                _ncObjectType = value;
            }
        }
        public string NCObjectTypeCaption
        {
            get
            {
                if (ncObjectType != null) { return ncObjectType.Caption; }
                return "";
            }
        }

        private string _FileName;
        [DBFieldString]
        public string FileName
        {
            get => _FileName;
            set
            {
                _FileName = value;
                OnPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Splits the filename into two parts
        /// </summary>
        /// <param name="FileNameWOExtension">returns filename without extension (the whole filename, when its extension doesn't match the default file extension)</param>
        /// <param name="Extension">returns the extension with '.' or the default file extension of the corresponding NCObjectType, when the filename's extension doesn't match it. Empty string means file without extension.</param>
        public void ParseFileName(out string FileNameWOExtension, out string Extension)
        {
            // With a null or empty name, both outputs are empty and no default extension is
            // applied.
            if (string.IsNullOrEmpty(FileName))
            {
                FileNameWOExtension = "";
                Extension = "";
                return;
            }

            // Path.GetExtension includes the leading dot, for example ".nc". It returns an empty
            // string when the name has none.
            Extension = Path.GetExtension(FileName);
            // The default extension may be stored with or without its dot, so both forms are
            // compared case-insensitively. Example with default "nc": "P100.txt" gives ".txt",
            // which matches neither form. The result is then the whole name "P100.txt" plus ".nc".
            // "P100" gives an empty extension, which also does not match, so it becomes "P100"
            // plus ".nc".
            if ((DefFileExt.Length > 0) && (!DefFileExt.Equals(Extension.TrimStart('.'), StringComparison.OrdinalIgnoreCase)) &&
                                           (!DefFileExt.Equals(Extension, StringComparison.OrdinalIgnoreCase)) )
            {
                Extension = (DefFileExt.StartsWith(".") ? DefFileExt : "." + DefFileExt);
                FileNameWOExtension = FileName;
                return;
            }
            // Reached when the extension matches the default, or when there is no default. The
            // extension keeps the casing it has in FileName, so "P100.NC" splits into "P100" and
            // ".NC".
            FileNameWOExtension = Path.GetFileNameWithoutExtension(FileName);
        }

        public string FullFileName
        {
            get
            {
                string Extension, FileNameWOExtension;
                ParseFileName(out FileNameWOExtension, out Extension);
                // Always carries the default extension when the type has one. "P100" becomes
                // "P100.nc", and "P100.txt" becomes "P100.txt.nc".
                return FileNameWOExtension + Extension;
            }
        }

        /// <summary>
        /// Unlike ParseFileName, this adds the default extension only when the name has no
        /// extension at all. A different existing extension is kept.
        /// </summary>
        string NCFileExtension(string _NCFileName)
        {
            string ext = Path.GetExtension(_NCFileName);
            if (ext == "" & DefFileExt != "") ext = "." + DefFileExt;
            return ext;
        }

        public string FileNameBase
        {
            get
            {
                string Extension, FileNameWOExtension;
                ParseFileName(out FileNameWOExtension, out Extension);
                try
                {
                    // Called only to test the format. A name without a "-NNN" suffix, or with
                    // non-digit characters after the dash, throws FormatException and falls
                    // through to the unchanged name.
                    GetRevisionFromFileName();
                    // Drops the four suffix characters. "P100-003.nc" becomes "P100.nc".
                    return FileNameWOExtension.Substring(0, FileNameWOExtension.Length - 4) + Extension;
                }
                catch (FormatException) { }
                return FileNameWOExtension + Extension;
            }
        }
        
        public int GetRevisionFromFileName()
        {
            string Extension, FileNameWOExtension;
            ParseFileName(out FileNameWOExtension, out Extension);
            // Expects a dash exactly four characters from the end and parses the three characters
            // after it. "P100-012" yields 12, while "P100-12" throws.
            if ((FileNameWOExtension.Length >= 4) && (FileNameWOExtension[FileNameWOExtension.Length - 4] == '-'))
                return Int32.Parse(FileNameWOExtension.Substring(FileNameWOExtension.Length - 3, 3));
            throw new FormatException("Provided file name doesn't match the expected format, i.e. doesn't ends with '-000'");
        }

        public string GetRevisionedFileName(int revision)
        {
            string fnBase = FileNameBase;
            // Pads the revision to at least three digits. Base "P100.nc" with revision 7 gives
            // "P100-007.nc". Revisions from 1000 upward produce four digits.
            return string.Format("{0}-{1:000}{2}", Path.GetFileNameWithoutExtension(fnBase), revision, NCFileExtension(fnBase));
        }
        public bool IsFileRevisioned
        {
            // True only when FileNameBase strips a parsable "-NNN" suffix, so that the two names
            // differ.
            get { return (FullFileName != FileNameBase); }
        }

        private string DefFileExt
        {
            get
            {
                var of = ncObjectType;
                // Empty when there is no object type or it has no extension. ParseFileName then
                // keeps whatever extension the name has.
                return of != null ? (of.FileExtension ?? "") : ""; 
            }
        }

        private string _RelDir;
        [DBFieldString]
        public string RelDir
        {
            get => _RelDir;
            set
            {
                _RelDir = value;
                OnPropertyChanged("RelDir");
            }
        }

        private int? _ToolListNr;
        [DBFieldNullableLong(DefaultValue = null)]
        public int? ToolListNr
        {
            get => _ToolListNr;
            set
            {
                _ToolListNr = value;
                OnPropertyChanged("ToolListNr");
            }
        }

        private ToolListBase _toolList;
        public ToolListBase toolList
        {
            get
            {
                return GetReferencedEntity(ToolListNr, ref _toolList);
            }
        }

        public INTERNAL_SERVER_TYPE InternalServerType
        {
            get
            {
                var ot = ncObjectType;
                // UNDEFINED when no object type is resolved, so IsWZL is false in that case.
                return (ot != null) ? ot.InternalServerType : INTERNAL_SERVER_TYPE.UNDEFINED;
            }
        }
        public bool IsWZL
        {
            get { return InternalServerType == INTERNAL_SERVER_TYPE.WZL; }
        }

        /// <summary>
        /// Directory without global file directory as a rel. path with '\\' at end if not already exists.
        /// </summary>
        public string RelDirSlashed
        {
            get {
                // Null and empty RelDir both yield an empty string, so GetFilePath places the file
                // directly in DefaultFileDir.
                if ((RelDir ?? "").Length == 0) return "";

                // Path.DirectorySeparatorChar is '\\' on Windows. "Mill" becomes "Mill\\", and
                // "Mill\\" is returned unchanged.
                if (!RelDir.EndsWith(Path.DirectorySeparatorChar.ToString())) return RelDir + Path.DirectorySeparatorChar;
                return RelDir;
            }
        }

        private string _Comment;
        [DBFieldString]
        public string Comment
        {
            get => _Comment;
            set
            {
                _Comment = value;
                OnPropertyChanged("Comment");
            }
        }
        private DateTime? _DateInserted;
        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateInserted
        {
            get => _DateInserted;
            set
            {
                _DateInserted = value;
                OnPropertyChanged("DateInserted");
            }
        }
        private string _UserIDInserted;
        [DBFieldString]
        public string UserIDInserted
        {
            get => _UserIDInserted;
            set
            {
                _UserIDInserted = value;
                OnPropertyChanged("UserIDInserted");
            }
        }
        private DateTime? _DateModified;
        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateModified
        {
            get => _DateModified;
            set
            {
                _DateModified = value;
                OnPropertyChanged("DateModified");
            }
        }
        private string _UserIDModified;
        [DBFieldString]
        public string UserIDModified
        {
            get => _UserIDModified;
            set
            {
                _UserIDModified = value;
                OnPropertyChanged("UserIDModified");
            }
        }
        private DateTime? _DateUsed;
        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateUsed
        {
            get => _DateUsed;
            set
            {
                _DateUsed = value;
                OnPropertyChanged("DateUsed");
            }
        }
        private string _UserIDUsed;
        [DBFieldString]
        public string UserIDUsed
        {
            get => _UserIDUsed;
            set
            {
                _UserIDUsed = value;
                OnPropertyChanged("UserIDUsed");
            }
        }

        private int _Revision;
        /// <summary>
        /// New records default to revision 1. Version also displays 1 for zero or negative values.
        /// </summary>
        [DBFieldInt(DefaultValue = 1)]
        public int Revision
        {
            get => _Revision;
            set
            {
                _Revision = value;
                OnPropertyChanged("Revision");
            }
        }

        private string _DefaultFileDir;
        public string DefaultFileDir
        {
            get
            {
                // Resolved lazily, and only when a data provider is present. Otherwise an empty
                // string is returned and resolution is retried on the next read. Once resolved,
                // the value is cached and is not cleared when NCFolderNr or NCObjectTypeNr change
                // later.
                if (_DefaultFileDir == null || _DefaultFileDir == "")
                    if (WTDP != null)
                        _DefaultFileDir = GetDefaultFileDir();
                return _DefaultFileDir ?? "";
            }
        }

        public string GetFilePath(string fileName)
        {
            // Plain concatenation rather than Path.Combine. It relies on DefaultFileDir and
            // RelDirSlashed both ending in a separator. Example: "C:\\NC\\" + "Mill\\" +
            // "P100.nc".
            return DefaultFileDir + RelDirSlashed + fileName;
        }

        public string FullFilePath
        {
            get
            {
                return GetFilePath(FullFileName);
            }
        }

        private string GetDefaultFileDir()
        {
            // Needs ncFolder to resolve, because its machine number is read directly. The machine
            // path is looked up by machine and object type.
            var machinePath = NCMachinePath.GetMachinePathByMachineAndObjectType(WTDP, ncFolder.NCMachineNr, NCObjectTypeNr);
            // Without a configured machine path, the root separator alone is returned. Otherwise a
            // trailing separator is added if the path lacks one.
            if (machinePath == null || string.IsNullOrEmpty(machinePath.FilePath))
                return Path.DirectorySeparatorChar.ToString();
            else
                return machinePath.FilePath + ((machinePath.FilePath.EndsWith(Path.DirectorySeparatorChar.ToString())) ? "" : Path.DirectorySeparatorChar.ToString());
        }

        public bool IsFilePathStringCorrect(string newFilename)
        {
            // Accepts a path only if WTIO.IsWithinDirectory places it under DefaultFileDir.
            if (!WTIO.IsWithinDirectory(newFilename, DefaultFileDir))
                return false;

            return true;
        }

        public bool IsFileNameStringCorrect(string newFilenameWithExt)
        {
            var ot = ncObjectType;

            string newFileNameBase;

            // When revisioning is enabled and licensed, a temporary record strips any "-NNN"
            // suffix first, so the suffix does not count toward length or name matching. The
            // temporary record has no object type, so ParseFileName keeps the given extension.
            // Example: "P100-002.nc" gives FileNameBase "P100.nc", then "P100".
            if (ot.EnableRCTool && ModuleLicense.IsRegistered(ModuleLicense.licType.RCTool))
                newFileNameBase = Path.GetFileNameWithoutExtension((new NCObjectFile { FileName = newFilenameWithExt }).FileNameBase);
            else
                newFileNameBase = Path.GetFileNameWithoutExtension(newFilenameWithExt); 

            // Applies only when a maximum is set. With a maximum of 8, a 9-character base fails
            // here.
            if (ot.FileNameLengthMax > 0)
                if (newFileNameBase.Length > ot.FileNameLengthMax) 
                    throw new NCFileNameCheckException(NC_FILENAME_ERROR.NCLANG_MSGS_MIN);

            // With a fixed length, the base must be exactly FileNameLengthMax characters. A
            // 3-character base fails when the maximum is 8.
            if ( (ot.FileNameLengthFixed) && (ot.FileNameLengthMax > 0))
                if (newFileNameBase.Length != ot.FileNameLengthMax)
                    throw new NCFileNameCheckException(NC_FILENAME_ERROR.FILENAME_TOO_SHORT);

            // Each naming rule compares case-insensitively against a value taken from the folder.
            // None accepts any name.
            if (ot.FileNameTypeFixed)
            {
                switch (ot.FileNameType)
                {
                    case FILENAME_TYPE.None:
                        break;
                    case FILENAME_TYPE.NCFName:
                        if (!newFileNameBase.Equals(ncFolder.Name, StringComparison.OrdinalIgnoreCase))
                            throw new NCFileNameCheckException(NC_FILENAME_ERROR.INCONSISTENT_FILENAME);
                        break;
                    case FILENAME_TYPE.Autonum:
                        if ( !newFileNameBase.Equals(ncFolder.Nr.ToString(), StringComparison.OrdinalIgnoreCase))
                            throw new NCFileNameCheckException(NC_FILENAME_ERROR.INCONSISTENT_FILENAME);
                        break;
                    case FILENAME_TYPE.NPMachine:
                        if (!newFileNameBase.Equals(ncFolder.No.ToString(), StringComparison.OrdinalIgnoreCase))
                            throw new NCFileNameCheckException(NC_FILENAME_ERROR.INCONSISTENT_FILENAME);
                        break;
                    case FILENAME_TYPE.IdentIndex:
                        // The base must start with the folder name, case-insensitively. What
                        // follows must end in an underscore plus one lowercase letter, as in
                        // "P100_b". Only the end of that regular expression is anchored, and the
                        // match is case-sensitive, so "P100_B" fails.
                        if ((newFileNameBase.Length) < ncFolder.Name.Length)
                            throw new NCFileNameCheckException(NC_FILENAME_ERROR.INCONSISTENT_FILENAME);
                     
                        if (!newFileNameBase.Substring(0, ncFolder.Name.Length).Equals(ncFolder.Name, StringComparison.OrdinalIgnoreCase)) 
                            throw new NCFileNameCheckException(NC_FILENAME_ERROR.INCONSISTENT_FILENAME);

                        if (!Regex.IsMatch(newFileNameBase.Substring(ncFolder.Name.Length), "_[a-z]$"))
                            throw new NCFileNameCheckException(NC_FILENAME_ERROR.INCONSISTENT_FILENAME); 

                        break;
                }
            }

            // Every failed check throws NCFileNameCheckException, so a normal return always means
            // true.
            return true;
        }

        /// <summary>
        /// Requires a resolved object type, as do Status, Version and IsWritable.
        /// </summary>
        bool OTRevisioned { get { return ncObjectType.EnableRCTool; } }

        public string Status
        { get { return (!OTRevisioned) ? "" : GetRevisionStateName(GetLastRevisionState()).Substring(0, 1).ToUpper(); } }

        /// <summary>
        /// Revision 5 displays as "005". Zero or negative revisions display as "001".
        /// </summary>
        public string Version
        { get { return (!OTRevisioned) ? "" : ((Revision > 0 ? Revision : 1).ToString("000")); } }

        public string DisplayName
        {
            get
            {
                // WZL records display the ident of their tool list, which must then resolve.
                if (IsWZL) return toolList.Ident;
                return FileName;
            }
        }

        public DateTime RealFileDate
        {
            get
            {
                // MinValue stands for a missing file, so CheckFileChanged never considers a
                // missing file newer than the buffer.
                if (!File.Exists(FullFilePath))
                    return DateTime.MinValue;

                return File.GetLastWriteTime(FullFilePath);
            }
        }

        public bool IsWritable(bool UserHasWriteVerb, bool ProLicense)
        {
            // When revisioning is on, both this file's RCState and its folder's RCState must be
            // Edit. Without revisioning, only the user verb and the license decide.
            bool NCObjFileAccessible = (ncObjectType.EnableRCTool) ? (RCState == RevisionStates.Edit && ncFolder.RCState == RevisionStates.Edit) : true; 
            return (UserHasWriteVerb && ProLicense && NCObjFileAccessible);
        }

        public NCObjectFile() : base()
        { }
        public NCObjectFile(WTDataProvider wtdp, long activeNr) : base(wtdp, activeNr)
        {
            EntityName = "NCObjectFile";
            FileOperationsTrace = new OperationTrace();
        }

        /// <summary>
        /// These overrides tell RevisionedEntity how revision rows link back to this entity. The
        /// revisions table name is read from the DBTable metadata of NCObjectFileRevision.
        /// </summary>
        public override string RevisionEntityFieldName { get { return "NCObjectsFilesNr";  } }
        public override string RevisionEntityName { get { return "NCObjectFile";  } }
        public override string RevisionEntityDescription
        {
            get {
                return (ncFolder != null) ? ncFolder.Name : "";
            }
        }
        public override string RevisionsTableName
        {
            get {
                var rmeta = GetDBMeta(typeof(NCObjectFileRevision));
                return rmeta.TableName;
            }
        }

        public override RevisionBase GetRevisionInstance(WTDataProvider wtdp = null, int nr = 0)
        {
            return new NCObjectFileRevision(wtdp, nr);
        }

        public override bool HasCascaded()
        {
            // Reports no cascaded children, so the cascade command below is not expected to run
            // and throws if it is.
            return false;
        }

        public override DbCommand GetCascadedCommand()
        {
            throw new WTEntityException("Error! NCObjectFile: the method must not be ever called!");
        }


        // only file operations below
        public bool CopyFile(string CopyFromFile = null)
        {
            // WZL types have no physical file to copy. Only Revision is raised, and false is
            // returned. The caller must persist the change.
            if (IsWZL)
            {
                log.Info("Copy file requested, but WZL mode detected, therefore incrementing Revision and exiting, instead.");
                Revision++;
                return false;
            }

            // The source is the explicit file when one is given; otherwise it is the record's own
            // current file.
            string currentFileName = CopyFromFile;
            if (string.IsNullOrEmpty(currentFileName)) {
                currentFileName = GetFilePath(FullFileName);
            }
            log.Debug("Copying the file {0}", currentFileName);
            if (!File.Exists(currentFileName))
            {
                throw new FileNotFoundException("File not found", currentFileName);
            }

            string newFileName;
            // Without revisioning, the target is the current path. File.Copy is called without
            // overwrite, so an existing target makes the copy fail and land in the catch block.
            if (!ncObjectType.EnableRCTool) // non revision tool usage
            {
                newFileName = GetFilePath(FullFileName);
            }
            else // using revision tool
            {
                // A caller-supplied source may reuse the current revision number if its file is
                // still free. Otherwise the number first goes up by one.
                UpdateRevisionNumber(tryWithCurrentRevisionToo: CopyFromFile != null);
                newFileName = GetFilePath(GetRevisionedFileName(Revision));
            }
            log.Debug("Performing file copy operation from {0} to {1}", currentFileName, newFileName);
            try
            {
                File.Copy(currentFileName, newFileName);
                FileOperationsTrace.Add("File '{0}' copied to '{1}'", currentFileName, newFileName);
                // FileName switches to the new copy only after File.Copy succeeds. A failed copy
                // keeps the old name, but Revision may already have been raised above.
                FileName = Path.GetFileName(newFileName);
                FileOperationsTrace.Add("NCObjectFile: Filename changed to '{0}'", FileName);
                log.Debug("FileName updated, now is {0}", FileName);
            }
            catch (Exception ex)
            {
                // Failures are logged, shown in a message box and reported as false instead of
                // being rethrown.
                var allMessages = WTDebug.GetInnerExceptionsMessages(ex);
                log.Error("File copy failed: " + allMessages);
                WTForms.ShowErrorMessageBox(allMessages, WTLanguage.GetDefaultInstance().GetMsgSafe(320, "Application error!"));
                return false;
            }

            return true;
        }

        private void UpdateRevisionNumber(bool tryWithCurrentRevisionToo)
        {
            var prevRevision = Revision;
            // Zero is treated as revision 1.
            if (Revision == 0) Revision++;

            if (!tryWithCurrentRevisionToo) Revision++;

            // Probes upward until no file exists for the candidate. Example: from revision 2
            // without reuse, the search starts at 3 and moves to 4 when "P100-003.nc" exists.
            while (File.Exists(GetFilePath(GetRevisionedFileName(Revision))))
            {
                Revision++;
            }
            FileOperationsTrace.Add("NCObjectFile: Revision changed from {0} to {1}", prevRevision, Revision);
            log.Debug("Revision raised from {0} to {1}", prevRevision, Revision);
        }

        public void MakeFileRevisioned()   /*throws*/
        {
            log.Debug("Requesting MakeFileRevisioned operation...");
            if (!IsFileRevisioned)
            {
                // Searches for a free revision starting at the current number, then renames the
                // record to that revisioned name.
                UpdateRevisionNumber(true);
                FileName = GetRevisionedFileName(Revision);

                // FileNameBase is recomputed from the new revisioned FileName, so it still points
                // to the unrevisioned file on disk.
                string fileNameBase = GetFilePath(FileNameBase);
                if (!IsWZL && File.Exists(fileNameBase))
                {
                    string revisionedFile = GetFilePath(FullFileName);
                    log.Debug("Performing file move operation from {0} to {1}", fileNameBase, revisionedFile);
                    // Moves the unrevisioned file to its revisioned name. For WZL types, or when
                    // no file exists, only the record changes.
                    File.Move(fileNameBase, revisionedFile);
                    FileOperationsTrace.Add("File '{0}' moved to '{1}'", fileNameBase, revisionedFile);
                }
                else
                    log.Debug("   ...skipped as WZL={0} and {1} file {2}", IsWZL, fileNameBase, File.Exists(fileNameBase) ? "exists" : "doesn't exist");

                // Persists the new FileName and Revision whether or not a file was moved.
                DBUpdate();
            }
            else
                log.Debug("   ...skipped as already revisioned");
        }

        public void MakeFileUnrevisioned()   /*throws*/
        {
            log.Debug("Requesting MakeFileUnrevisioned operation");
            if (IsFileRevisioned)
            {
                string unrevisionedFile = GetFilePath(FileNameBase);
                // Refuses to proceed when the unrevisioned target already exists on disk, so that
                // file is never overwritten.
                if (!IsWZL && File.Exists(unrevisionedFile))
                {
                    log.Debug("   ...skipped as WZL={0} and {1} file {2}", IsWZL, unrevisionedFile, File.Exists(unrevisionedFile) ? "exists" : "doesn't exist");
                    throw new WTOperationDeniedException(
                        string.Format("The target file {0} already exists", GetFilePath(FileNameBase)),
                        FileNameBase);
                }

                string currFileName = GetFilePath(FullFileName);
                if (!IsWZL && File.Exists(currFileName))
                {
                    log.Debug("Performing file move operation from {0} to {1}", currFileName, unrevisionedFile);
                    // Moves the revisioned file back to its base name when it exists and the type
                    // is not WZL.
                    File.Move(currFileName, unrevisionedFile);
                    FileOperationsTrace.Add("File '{0}' moved to '{1}'", currFileName, unrevisionedFile);
                }
                else
                    log.Debug("   ...skipped as WZL={0} and {1} file {2}", IsWZL, currFileName, File.Exists(currFileName) ? "exists" : "doesn't exist");

                // FileNameBase is still derived from the revisioned name at this point, so it
                // yields the name without the "-NNN" suffix.
                FileName = FileNameBase;
                FileOperationsTrace.Add("NCObjectFile: Filename changed to '{0}'", FileName);

                DBUpdate();
            }
            else
                log.Debug("   ...skipped as already unrevisioned");
        }

        public void ChModFile(bool rw)
        {
            string currFileName = GetFilePath(FullFileName);
            try
            {
                // True sets Normal (writable) and false sets ReadOnly. Any failure is only logged.
                File.SetAttributes(currFileName, rw ? FileAttributes.Normal : FileAttributes.ReadOnly);
                FileOperationsTrace.Add("File {0}: file mode changed from Normal to ReadOnly", currFileName);
            }
            catch
            {
                log.Error("File {0}: attributes could not be changed", currFileName);
            }
        }

        public void SwitchToNewEntity(string wtUser)
        {
            log.Debug("Inserting/switching to a new record...");
            UserIDModified = wtUser;
            UserIDInserted = wtUser;
            // A single timestamp is used for both fields, so a fresh record shows identical insert
            // and modify times.
            DateTime now = DateTime.Now;
            DateModified = now;
            DateInserted = now;
            // DBInsert's return value is logged as the number of inserted records.
            log.Debug("Succesfully inserted {0} record(s)", DBInsert());
        }

        /// <summary>
        /// Answers Yes when the file on disk is newer than the buffered date. If a message is
        /// given, the user confirms instead, with "&lt;1&gt;" in the message replaced by the full
        /// path. A missing file counts as unchanged and answers No.
        /// </summary>
        public DialogResult CheckFileChanged(string Message, DateTime BufferFileDate)
        {
            // status test
            if (RealFileDate > BufferFileDate)
            {
                // implies exist
                if (!string.IsNullOrEmpty(Message))
                    return WTForms.ShowYesNoMessageBox(Message.Replace("<1>", FullFilePath));
                else
                    return DialogResult.Yes;
            }
            else return DialogResult.No;
        }        

        public static void SetAllModified(WTDataProvider wtdp, string withFileName, string byUser)
        {
            string fileName = Path.GetFileName(withFileName);
            string userID = byUser;
            // Falls back to the current time when the file is missing. Otherwise the file's last
            // write time is used.
            DateTime fileDate = DateTime.Now;
            if (File.Exists(withFileName))
            {
                fileDate = File.GetLastWriteTime(withFileName);
            }

            // Loads every record whose resolved full path matches this file, then stamps each one
            // with the modify date and user and saves it.
            var ncofmu = new NCOFMultiUse(wtdp, withFileName);
            ncofmu.Load();

            foreach (NCObjectFile tmp in ncofmu)
            {
                tmp.DateModified = fileDate;
                tmp.UserIDModified = userID;
                tmp.DBUpdate();
            }
        }

        public void SetFileNameDefault()
        {
            var anOT = ncObjectType;
            // Requires a resolved object type and folder. Types without a matching rule get an
            // empty file name.
            switch (anOT.FileNameType)
            {
                case FILENAME_TYPE.NCFName:
                    {
                        FileName = ncFolder.Name;
                        break;
                    }
                case FILENAME_TYPE.Autonum:
                    {
                        FileName = ncFolder.Nr.ToString();
                        break;
                    }
                case FILENAME_TYPE.NPMachine:
                    {
                        FileName = ncFolder.No.ToString();
                        break;
                    }
                case FILENAME_TYPE.IdentIndex:
                    {
                        // Tries suffixes "_a" through "_z" in order.
                        string aBaseName = ncFolder.Name + "_";

                        for (char testChar = 'a'; testChar <= 'z'; testChar++)
                        {
                            FileName = aBaseName + testChar;
                            string fn, ext;
                            ParseFileName(out fn, out ext);
                            // A candidate is free only if its plain file is missing and the
                            // directory has no revisioned sibling matching the "-???" pattern.
                            // FileName is overwritten on each attempt, so after a full failure it
                            // holds the "_z" candidate.
                            if (!File.Exists(FullFilePath) && Directory.EnumerateFiles(DefaultFileDir + RelDirSlashed, fn + "-???" + ext).Count() == 0)
                                return; // found, return name already filled into buffer
                        }

                        throw new NCFileNameCheckException(string.Format("SetFileNameDefault: No more suffix is available for NCFolder({0}) with FileNameType={1} - _a-_z interval is fully ocupied in {2}", ncFolder.Name, ncObjectType.FileNameType, DefaultFileDir), NC_FILENAME_ERROR.UNDEFINED);
                    }
                default:
                    {
                        FileName = "";
                        break;
                    }
            }
        }

        public static string GetFileNameDefault(NCObjectFile ncof)
        {
            var anOT = ncof.ncObjectType;
            switch (anOT.FileNameType)
            {
                case FILENAME_TYPE.NCFName:
                    {
                        return ncof.ncFolder.Name;
                    }
                case FILENAME_TYPE.Autonum:
                    {
                        return ncof.ncFolder.Nr.ToString();
                    }
                case FILENAME_TYPE.NPMachine:
                    {
                        return ncof.ncFolder.No.ToString();
                    }
                case FILENAME_TYPE.IdentIndex:
                    {
                        string aBaseName = ncof.ncFolder.Name + "_";

                        // Probes with a temporary copy that has the same folder, type and
                        // directory, so the caller's FileName stays untouched. The data provider
                        // is copied too, so DefaultFileDir can resolve.
                        var testOF = new NCObjectFile(ncof.WTDP, 0) {
                            FileName = ncof.FileName,
                            RelDir = ncof.RelDir,
                            NCFolderNr = ncof.NCFolderNr,
                            NCObjectTypeNr = ncof.NCObjectTypeNr
                        };

                        for (char testChar = 'a'; testChar <= 'z'; testChar++)
                        {
                            testOF.FileName = aBaseName + testChar;
                            string p = testOF.GetFilePath(aBaseName + testChar);
                            string fn, ext;
                            testOF.ParseFileName(out fn, out ext);
                            if (!File.Exists(testOF.FullFilePath) && Directory.EnumerateFiles(testOF.DefaultFileDir + testOF.RelDirSlashed, fn + "-???" + ext).Count() == 0)
                                return testOF.FileName; // found, return name
                        }

                        throw new NCFileNameCheckException(string.Format("SetFileNameDefault: No more suffix is available for NCFolder({0}) with FileNameType={1} - _a-_z interval is fully ocupied in {2}", ncof.ncFolder.Name, ncof.ncObjectType.FileNameType, ncof.DefaultFileDir), NC_FILENAME_ERROR.UNDEFINED);
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        public string SettingName()
        {
            // Key under which the active record number is kept for ITempSettingBound.
            return "ActiveNCObjectFileNr";
        }
    }

    public class OperationTrace : List<string>, ITraceble
    {
        private const string separator = "\n";
        public void Init()
        {
            Clear();
        }

        /// <summary>
        /// Formats with string.Format before storing, so a stored message contains no placeholders.
        /// </summary>
        public void Add(string trace, params object[] args)
        {
            Add(string.Format(trace, args));
        }

        public string Text
        {
            get
            {
                // Joins the entries with newlines and appends a trailing one. An empty trace gives
                // just "\n".
                return string.Join(separator, this) + separator;                
            }
        }
    }

    public class NCObjectFiles : ForeignEntitiesList<NCObjectFile>
    {
        /// <summary>
        /// The folder number is narrowed to int for the base list and becomes ParentId in the
        /// query.
        /// </summary>
        public NCObjectFiles(WTDataProvider wtdp = null, long NCFolderNr = 0) : base(wtdp, (int)NCFolderNr)
        { }
        protected override string GetQuery()
        {
            // Selects all mapped fields plus the key for one folder, ordered by key.
            return string.Format("SELECT {0}, {1} FROM {2} WHERE (NCFolderNr={3}) ORDER BY {4};",
                                ItemDBMeta.GetFieldsAsString("", false, false, false, false),
                                ItemKeyName,
                                ItemTableName,
                                ParentId,
                                ItemKeyName);
        }

        public override void DBRemoveAll()
        {
            base.DBRemoveAll();
            // After the base removal, also deletes the folder's rows directly with a parameterised
            // DELETE on NCFolderNr.
            WTDP.ExecuteNonQuery("DELETE FROM NCObjectsFiles WHERE NCFolderNr=@NCFolderNr;",
                                 new string[] { "NCFolderNr" },
                                 new object[] { ParentId });
        }
    }

    public class NCOFMultiUse : EntitiesList<NCObjectFile>
    {
        string fullFileName;
        public NCOFMultiUse(WTDataProvider wtdp, string FullFileName) : base(wtdp)
        {
            fullFileName = FullFileName;
            // After loading, drops records whose computed FullFilePath differs,
            // case-insensitively, from the requested path. This narrows the query's result in
            // memory.
            DataLoaded += (_, __) => RemoveAll(f => !f.FullFilePath.Equals(fullFileName, StringComparison.OrdinalIgnoreCase));
        }
        protected override string GetQuery()
        {
            return WTDP.GetQuery.S_NCOFMultiUse(fullFileName);
        }
    }

    public class NCFileNameCheckException : WTException
    {
        /// <summary>
        /// Names which naming rule failed, so callers can react per case. The generic constructor
        /// leaves the message as "NC operation failed".
        /// </summary>
        public NC_FILENAME_ERROR NCFilenameError { get; private set; }

        public NCFileNameCheckException(NC_FILENAME_ERROR ncFilenameError) : base("NC operation failed")
        {
            NCFilenameError = ncFilenameError;
        }

        public NCFileNameCheckException(string message, NC_FILENAME_ERROR ncFilenameError = NC_FILENAME_ERROR.UNDEFINED)
            : base(message)
        {
            NCFilenameError = ncFilenameError;
        }

        public NCFileNameCheckException(string message, Exception innerException, NC_FILENAME_ERROR ncFilenameError = NC_FILENAME_ERROR.UNDEFINED)
            : base(message, innerException)
        {
            NCFilenameError = ncFilenameError;
        }
    }

    [DBTable("NCObjects", "ID", KeyName = "Nr")]
    public class NCObject : WTEntity
    {
        [DBFieldInt]
        public int NCFolderNr;

        private NCFolder _ncFolder;
        public NCFolder ncFolder
        {
            get
            {
                // Number zero clears the cache. A changed number loads and fills a fresh folder.
                // Otherwise the cached instance is reused.
                if (NCFolderNr == 0)
                {
                    _ncFolder = null;
                }
                else if ((_ncFolder == null) || (NCFolderNr != _ncFolder.Nr))
                {
                    _ncFolder = new NCFolder(WTDP, NCFolderNr);
                    _ncFolder.FillData(false);
                }
                return _ncFolder;
            }
        }

        [DBFieldInt]
        public int NCObjectTypeNr;

        private NCObjectTypeBase _ncObjectType;
        public NCObjectTypeBase ncObjectType
        {
            get
            {
                // Caches the object type the same way as the folder above: cleared for zero and
                // reloaded when the number changes.
                if (NCObjectTypeNr == 0)
                {
                    _ncObjectType = null;
                }
                else if ((_ncObjectType == null) || (NCObjectTypeNr != _ncObjectType.Nr))
                {
                    _ncObjectType = new NCObjectTypeBase(WTDP, NCObjectTypeNr);
                    _ncObjectType.FillData(false);
                }
                return _ncObjectType;
            }
        }

        public NCObject(WTDataProvider wtdp, long activeNr) : base(wtdp, activeNr)
        {
            EntityName = "NCObject";
        }
    }

    /// <summary>
    /// Minimal variant of the Group entity. Use only when no other option is available.
    /// </summary>
    [DBTable("Groups", "ID", KeyName = "ID")]
    public class GroupMin : WTDataBoundWithNumNoAutoKey
    {
        private int _ID;
        [DBFieldInt]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int? _GroupID;
        [DBFieldNullableLong]
        public int? GroupID
        {
            get { return _GroupID; }
            set
            {
                _GroupID = value;
            }
        }

        public GroupMin() : base()
        {
        }

        public GroupMin(WTDataProvider _wtdp, int id) : base(_wtdp)
        {
            // Sets only ID. GroupID stays null until assigned.
            ID = id;
        }
        public override string ToString()
        {
            // Example: "GroupMin instance: ID=3, GroupID=" when GroupID is null.
            return string.Format("{0} instance: ID={1}, GroupID={2}", GetType().Name, ID, GroupID);
        }
    }
}
