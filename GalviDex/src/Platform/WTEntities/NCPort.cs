/*
 * Holds one port configuration row, tied to a workstation, a machine and an object type by plain
 * int columns. Besides caption and description it carries a settings blob, a communication
 * handling mode stored as a short, and separate inbound and outbound command lines, each with a
 * flag, an executable and parameters. Every setter raises a change notification only when the new
 * value differs from the stored one.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("NCPorts", "ID", KeyName = "Nr")]
  public class NCPort : WTEntity
  {
    /// <summary>
    /// These three numbers are the columns NCPortsByWksMachineObjectType filters on.
    /// </summary>
    private int _WorkstationId;

    private int _NCMachineNr;

    private int _NCObjectTypeNr;

    private string _Caption;

    private string _Descript;

    private byte[] _CommSettings;

    private short _CommHandlingAsShort;

    private bool _UseCmdLineIn;

    private bool _UseCmdLineOut;

    private string _CommandExeIn;

    private string _CommandParamsIn;

    private string _CommandExeOut;

    private string _CommandParamsOut;

    [DBFieldInt]
    public int WorkstationId
    {
      get => _WorkstationId;
      set
      {
        if (value != _WorkstationId)
        {
          _WorkstationId = value;
          OnPropertyChanged("WorkstationId");
        }
      }
    }

    [DBFieldInt]
    public int NCMachineNr
    {
      get => _NCMachineNr;
      set
      {
        if (value != _NCMachineNr)
        {
          _NCMachineNr = value;
          OnPropertyChanged("NCMachineNr");
        }
      }
    }

    [DBFieldInt]
    public int NCObjectTypeNr
    {
      get => _NCObjectTypeNr;
      set
      {
        if (value != _NCObjectTypeNr)
        {
          _NCObjectTypeNr = value;
          OnPropertyChanged("NCObjectTypeNr");
        }
      }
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
    /// The comparison is by reference, so editing the current array in place raises no
    /// notification; a new array must be assigned for the change to be seen.
    /// </summary>
    [DBFieldBLOB]
    public byte[] CommSettings
    {
      get => _CommSettings;
      set
      {
        if (value != _CommSettings)
        {
          _CommSettings = value;
          OnPropertyChanged("CommSettings");
        }
      }
    }

    /// <summary>
    /// The column is CommHandling, but this short property carries the mapping, and CommHandling
    /// below is a cast view that shares its notification.
    /// </summary>
    [DBFieldShort(DBFieldName = "CommHandling")]
    public short CommHandlingAsShort
    {
      get => _CommHandlingAsShort;
      set
      {
        if (value != _CommHandlingAsShort)
        {
          _CommHandlingAsShort = value;
          OnPropertyChanged("CommHandlingAsShort");
        }
      }
    }

    public COMM_HANDLING CommHandling
    {
      get => (COMM_HANDLING)CommHandlingAsShort;
      // The enum value is narrowed to short, so only values that fit in a short survive the round
      // trip.
      set => CommHandlingAsShort = (short)value;
    }

    /// <summary>
    /// Stored independently of CommandExeIn and CommandParamsIn; clearing the flag does not clear
    /// those strings.
    /// </summary>
    [DBFieldBool]
    public bool UseCmdLineIn
    {
      get => _UseCmdLineIn;
      set
      {
        if (value != _UseCmdLineIn)
        {
          _UseCmdLineIn = value;
          OnPropertyChanged("UseCmdLineIn");
        }
      }
    }

    [DBFieldBool]
    public bool UseCmdLineOut
    {
      get => _UseCmdLineOut;
      set
      {
        if (value != _UseCmdLineOut)
        {
          _UseCmdLineOut = value;
          OnPropertyChanged("UseCmdLineOut");
        }
      }
    }

    [DBFieldString]
    public string CommandExeIn
    {
      get => _CommandExeIn;
      set
      {
        if (value != _CommandExeIn)
        {
          _CommandExeIn = value;
          OnPropertyChanged("CommandExeIn");
        }
      }
    }

    [DBFieldString]
    public string CommandParamsIn
    {
      get => _CommandParamsIn;
      set
      {
        if (value != _CommandParamsIn)
        {
          _CommandParamsIn = value;
          OnPropertyChanged("CommandParamsIn");
        }
      }
    }

    [DBFieldString]
    public string CommandExeOut
    {
      get => _CommandExeOut;
      set
      {
        if (value != _CommandExeOut)
        {
          _CommandExeOut = value;
          OnPropertyChanged("CommandExeOut");
        }
      }
    }

    [DBFieldString]
    public string CommandParamsOut
    {
      get => _CommandParamsOut;
      set
      {
        if (value != _CommandParamsOut)
        {
          _CommandParamsOut = value;
          OnPropertyChanged("CommandParamsOut");
        }
      }
    }

    /// <summary>
    /// A call with no arguments binds to the parameterless constructor below; both constructors
    /// give the same state in that case.
    /// </summary>
    public NCPort(WTDataProvider _wtdp = null, long activeNr = 0)
      : base(_wtdp, activeNr)
    {
    }

    public NCPort()
      : base((WTDataProvider)null, 0L)
    {
    }
  }
}
