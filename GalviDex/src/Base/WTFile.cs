/*
 * Wraps one full file path and derives name, folder, extension, existence, size and version text
 * from it on each property read, showing a translated "not installed" text when the file is
 * absent.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace GalviDex.Base
{
    public class WTFile
    {
        public String FullFilePath; //declared as public for nice autocompletion of string paths

        /// <summary>
        /// Read once per instance at construction; when the default language can't supply message
        /// 13, GetMsgSafe returns the null default and the literal text is used.
        /// </summary>
        readonly string NotInstalled_String = WTLanguage.GetDefaultInstance()?.GetMsgSafe(13, null) ?? "Not installed:";

        public WTFile(string fullFilePath = "")
        {
            FullFilePath = fullFilePath;
        }

        /// <summary>
        /// For "C:\tools\a.nc" this gives "nc"; a path with no extension gives an empty string.
        /// </summary>
        public string FileExtension { get { return Path.GetExtension(FullFilePath)?.TrimStart('.'); } }

        public string FileName { get { return Path.GetFileName(FullFilePath); } }

        public string FilePath { get { return Path.GetDirectoryName(FullFilePath); } }
    
        public string DisplayedFullFilePath { get { return (Exists) ? FullFilePath : NotInstalled_String; } }

        public bool Exists { get { return File.Exists(FullFilePath); } }

        public bool FolderExists { get { return Directory.Exists(FilePath); } }

        public string DisplayedVersionInfo
        {
            get { return (Exists) ? FileVersionInfo.GetVersionInfo(FullFilePath).FileVersion : NotInstalled_String; }
        }

        /// <summary>
        /// Requires the file to exist: there is no Exists check here, and FileInfo.Length throws
        /// for a missing file.
        /// </summary>
        public long Size { get { return new FileInfo(FullFilePath).Length; } }

        public override string ToString()
        {
            return this.FullFilePath;
        }
    }
}
