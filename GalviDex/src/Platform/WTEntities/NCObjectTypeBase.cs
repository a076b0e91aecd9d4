/*
 * Maps one row of the NCObjectTypes table to an entity whose setters raise a change notification
 * only when the new value differs from the stored one. Enum-valued settings are stored as int
 * properties that carry the database mapping, and typed properties only cast to and from them. A
 * shared, lazily loaded ImageList holds one 16 by 16 icon per type, built from every row's
 * FileIcon blob and keyed by the type number. DBInsert can fill in a generated caption after the
 * insert, and two helpers check for and delete NCObjectsFiles rows that refer to this type.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("NCObjectTypes", "ID", KeyName = "Nr")]
  public class NCObjectTypeBase : WTEntity
  {
    private string _Caption;

    private string _Descript;

    private int _ServerAppTypeAsInt;

    private string _ServerAppName;

    private int _InternalServerTypeAsInt;

    private string _FileExtension;

    private int _FileNameTypeAsInt;

    private bool _FileNameTypeFixed;

    private int _FileNameLengthMax;

    private bool _FileNameLengthFixed;

    private int _FileFormatAsInt;

    private bool _EnableRCTool;

    private byte[] _FileIcon;

    private bool _UseOnCopy;

    private bool _UseFile;

    /// <summary>
    /// Shared by all instances and null until the first read of NCOTIcons or an explicit
    /// LoadOTIcons call.
    /// </summary>
    private static ImageList _NCOTIcons;

    /// <summary>
    /// Overridden only to attach the key mapping, which is autonumbered and not copyable; the value
    /// itself is kept by the base.
    /// </summary>
    [DBFieldLong("Nr", Selectable = true, Copyable = false, Autonumber = true)]
    public override long Nr
    {
      get => base.Nr;
      set => base.Nr = value;
    }

    [DBFieldString]
    public string Caption
    {
      get => _Caption;
      set
      {
        if (value != _Caption)
        {
          _Caption = value;
          OnPropertyChanged("Caption");
        }
      }
    }

    [DBFieldString]
    public string Descript
    {
      get => _Descript;
      set
      {
        if (value != _Descript)
        {
          _Descript = value;
          OnPropertyChanged("Descript");
        }
      }
    }

    /// <summary>
    /// The column is ServerAppType, but this int property carries the mapping, and ServerAppType
    /// below only casts it, so both share one change notification.
    /// </summary>
    [DBFieldInt(DBFieldName = "ServerAppType", DefaultValue = SERVER_APP_TYPE.Internal)]
    public int ServerAppTypeAsInt
    {
      get => _ServerAppTypeAsInt;
      set
      {
        if (value != _ServerAppTypeAsInt)
        {
          _ServerAppTypeAsInt = value;
          OnPropertyChanged("ServerAppTypeAsInt");
        }
      }
    }

    public SERVER_APP_TYPE ServerAppType
    {
      get => (SERVER_APP_TYPE)ServerAppTypeAsInt;
      set => ServerAppTypeAsInt = (int)value;
    }

    [DBFieldString]
    public string ServerAppName
    {
      get => _ServerAppName;
      set
      {
        if (value != _ServerAppName)
        {
          _ServerAppName = value;
          OnPropertyChanged("ServerAppName");
        }
      }
    }

    [DBFieldInt(DBFieldName = "InternalServerType", DefaultValue = INTERNAL_SERVER_TYPE.NC_CODE)]
    public int InternalServerTypeAsInt
    {
      get => _InternalServerTypeAsInt;
      set
      {
        if (value != _InternalServerTypeAsInt)
        {
          _InternalServerTypeAsInt = value;
          OnPropertyChanged("InternalServerTypeAsInt");
        }
      }
    }

    public INTERNAL_SERVER_TYPE InternalServerType
    {
      get => (INTERNAL_SERVER_TYPE)InternalServerTypeAsInt;
      set => InternalServerTypeAsInt = (int)value;
    }

    [DBFieldString]
    public string FileExtension
    {
      get => _FileExtension;
      set
      {
        if (value != _FileExtension)
        {
          _FileExtension = value;
          OnPropertyChanged("FileExtension");
        }
      }
    }

    [DBFieldInt(DBFieldName = "FileNameType", DefaultValue = FILENAME_TYPE.NCFName)]
    public int FileNameTypeAsInt
    {
      get => _FileNameTypeAsInt;
      set
      {
        if (value != _FileNameTypeAsInt)
        {
          _FileNameTypeAsInt = value;
          OnPropertyChanged("FileNameTypeAsInt");
        }
      }
    }

    public FILENAME_TYPE FileNameType
    {
      get => (FILENAME_TYPE)FileNameTypeAsInt;
      set => FileNameTypeAsInt = (int)value;
    }

    [DBFieldBool]
    public bool FileNameTypeFixed
    {
      get => _FileNameTypeFixed;
      set
      {
        if (value != _FileNameTypeFixed)
        {
          _FileNameTypeFixed = value;
          OnPropertyChanged("FileNameTypeFixed");
        }
      }
    }

    /// <summary>
    /// True only when a file name type other than the zero value is set and also marked fixed; with
    /// the zero type the fixed flag has no effect here.
    /// </summary>
    public bool FileNameChangeDenied => FileNameType != 0 && FileNameTypeFixed;

    [DBFieldInt]
    public int FileNameLengthMax
    {
      get => _FileNameLengthMax;
      set
      {
        if (value != _FileNameLengthMax)
        {
          _FileNameLengthMax = value;
          OnPropertyChanged("FileNameLengthMax");
        }
      }
    }

    [DBFieldBool]
    public bool FileNameLengthFixed
    {
      get => _FileNameLengthFixed;
      set
      {
        if (value != _FileNameLengthFixed)
        {
          _FileNameLengthFixed = value;
          OnPropertyChanged("FileNameLengthFixed");
        }
      }
    }

    [DBFieldInt(DBFieldName = "FileFormat", DefaultValue = FILE_FORMAT.Windows)]
    public int FileFormatAsInt
    {
      get => _FileFormatAsInt;
      set
      {
        if (value != _FileFormatAsInt)
        {
          _FileFormatAsInt = value;
          OnPropertyChanged("FileFormatAsInt");
        }
      }
    }

    public FILE_FORMAT FileFormat
    {
      get => (FILE_FORMAT)FileFormatAsInt;
      set => FileFormatAsInt = (int)value;
    }

    [DBFieldBool]
    public bool EnableRCTool
    {
      get => _EnableRCTool;
      set
      {
        if (value != _EnableRCTool)
        {
          _EnableRCTool = value;
          OnPropertyChanged("EnableRCTool");
        }
      }
    }

    /// <summary>
    /// The comparison is by array reference, so changing bytes inside the current array raises no
    /// notification; a new array has to be assigned.
    /// </summary>
    [DBFieldBLOB]
    public byte[] FileIcon
    {
      get => _FileIcon;
      set
      {
        if (value != _FileIcon)
        {
          _FileIcon = value;
          OnPropertyChanged("FileIcon");
        }
      }
    }

    [DBFieldBool]
    public bool UseOnCopy
    {
      get => _UseOnCopy;
      set
      {
        if (value != _UseOnCopy)
        {
          _UseOnCopy = value;
          OnPropertyChanged("UseOnCopy");
        }
      }
    }

    [DBFieldBool]
    public bool UseFile
    {
      get => _UseFile;
      set
      {
        if (value != _UseFile)
        {
          _UseFile = value;
          OnPropertyChanged("UseFile");
        }
      }
    }

    /// <summary>
    /// The first read loads the icons from the default data provider. Later reads return the same
    /// list until it is replaced through the setter or LoadOTIcons.
    /// </summary>
    public static ImageList NCOTIcons
    {
      get
      {
        if (_NCOTIcons == null)
          LoadOTIcons(WTDataProvider.GetDefaultInstance());
        return _NCOTIcons;
      }
      set => _NCOTIcons = value;
    }

    /// <summary>
    /// Rebuilds the whole icon list from the given provider and replaces any earlier list. Each
    /// FileIcon blob is passed to WTComp and turned into PNG bytes at 16 by 16, then added under
    /// NCOT plus the row's number, so the row with Nr 7 gets the key NCOT7.
    /// </summary>
    public static void LoadOTIcons(WTDataProvider wtdp)
    {
      WTComp wtComp = new WTComp();
      wtComp.setConfigForBitmaps();
      // The list is assigned before the loop, so the NCOTIcons getter used inside the loop finds a
      // list and does not start a second load.
      NCOTIcons = new ImageList();
      foreach (DataRow row in wtdp.OpenDataTable("SELECT Nr, FileIcon FROM NCObjectTypes ORDER BY Nr").Rows)
      {
        wtComp.set_bin_data(WTDataProvider.GetFieldValue<byte[]>(row, "FileIcon"));
        using (MemoryStream memoryStream = new MemoryStream(wtComp.get_png(16, 16, 100)))
        using (Image source = Image.FromStream(memoryStream))
        {
          // GDI+ needs the source stream for the whole lifetime of an image read from it. A
          // separate Bitmap copy is kept so that the stream and the source image can be disposed.
          Image image = new Bitmap(source);
          NCOTIcons.Images.Add("NCOT" + WTDataProvider.GetFieldValue<int>(row, "Nr").ToString(), image);
        }
      }
    }

    /// <summary>
    /// A call with no arguments binds to this overload rather than to the one with optional
    /// parameters; both leave the entity without a provider or key.
    /// </summary>
    public NCObjectTypeBase()
      : base((WTDataProvider)null, 0L)
    {
    }

    public NCObjectTypeBase(WTDataProvider wtdp = null, long nr = 0)
      : base(wtdp, nr)
    {
    }

    /// <summary>
    /// The caption is generated after the insert because it embeds the autonumbered Nr, which is
    /// only known then; this costs a second write through DBUpdate. For Nr 12 the caption is
    /// message 33 of the NC language set followed by 12. A null caption counts as empty.
    /// </summary>
    public long DBInsert(bool generateCaptionIfEmpty = false)
    {
      base.DBInsert();
      if (generateCaptionIfEmpty && (Caption ?? "").Length == 0)
      {
        Caption = WTLanguage.GetInstance("NC").GetMsg(33) + Nr.ToString();
        DBUpdate();
      }
      return Nr;
    }

    /// <summary>
    /// At most one matching row is read, so the check stays cheap however many files are attached.
    /// </summary>
    public bool HasNCObjectFilesAttached => WTDP.OpenDataTable("SELECT TOP 1 * FROM NCObjectsFiles WHERE NCObjectTypeNr = {0}", (object)Nr).Rows.Count > 0;

    /// <summary>
    /// Deletes every attached file row for this type, passing the type number as a named parameter
    /// rather than through string formatting.
    /// </summary>
    public void RemoveAttachedNCObjectFiles() => WTDP.ExecuteNonQuery("DELETE FROM NCObjectsFiles WHERE NCObjectTypeNr=@ObjectTypeNr;", new string[1]
    {
      "ObjectTypeNr"
    }, new object[1] { Nr }, null, null);
  }
}
