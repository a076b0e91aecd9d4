/*
 * Extends the owner record with address, contact, price-date and currency fields, all plain
 * auto-properties that raise no change notification. A row is read field by field on top of the
 * base read, and the same read serves catalog data. ReplaceDataFromCatalog instead overwrites a
 * chosen subset from a catalog row and keeps the current key, leaving the D-prefixed fields, DCond
 * and OEmail untouched.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
  [DBTable("Owner", "ID", KeyName = "Nr")]
  public class Owner : OwnerBase, IUpdatableFromCat, IAppUserSelectionBound, ISettingBound
  {
    [DBFieldString]
    public string DName
    {
      get;
      set;
    }

    [DBFieldString]
    public string OAddr1
    {
      get;
      set;
    }

    [DBFieldString]
    public string OAddr2
    {
      get;
      set;
    }

    [DBFieldString]
    public string OAddr3
    {
      get;
      set;
    }

    [DBFieldString]
    public string OAddr4
    {
      get;
      set;
    }

    [DBFieldString]
    public string OTel
    {
      get;
      set;
    }

    [DBFieldString]
    public string OFax
    {
      get;
      set;
    }

    [DBFieldString]
    public string DAddr1
    {
      get;
      set;
    }

    [DBFieldString]
    public string DAddr2
    {
      get;
      set;
    }

    [DBFieldString]
    public string DAddr3
    {
      get;
      set;
    }

    [DBFieldString]
    public string DAddr4
    {
      get;
      set;
    }

    [DBFieldString]
    public string DTel
    {
      get;
      set;
    }

    [DBFieldString]
    public string DFax
    {
      get;
      set;
    }

    [DBFieldString]
    public string DCond
    {
      get;
      set;
    }

    [DBFieldDateTime]
    public DateTime PriceDate
    {
      get;
      set;
    }

    /// <summary>
    /// The column name is written in square brackets, the SQL way of quoting an identifier;
    /// FillDataFromSource reads it back as plain Currency.
    /// </summary>
    [DBFieldString(DBFieldName = "[Currency]")]
    public string Currency
    {
      get;
      set;
    }

    [DBFieldBool]
    public bool Expert
    {
      get;
      set;
    }

    [DBFieldString]
    public string URL
    {
      get;
      set;
    }

    [DBFieldString]
    public string OEmail
    {
      get;
      set;
    }

    /// <summary>
    /// Runs the parameterless base constructor, which leaves wtl null, so ReleaseDescription falls
    /// back to its literal texts.
    /// </summary>
    public Owner()
    {
    }

    public Owner(WTDataProvider _wtdp = null, int _activeNr = 0)
      : base(_wtdp, _activeNr)
    {
    }

    public override string ToString() => string.Format("{0}, DName={1}...", base.ToString(), DName);

    public string SelectionName() => "SelOwnerNr";

    /// <summary>
    /// The base read fills the key, name, description, date and group count first. The reads here
    /// run in order, and an ArgumentException from any of them is caught and ignored. Every
    /// property after the failing read keeps its previous value, while those before it are already
    /// updated.
    /// </summary>
    public override void FillDataFromSource(DataRow dr)
    {
      base.FillDataFromSource(dr);
      try
      {
        DName = WTDataProvider.GetFieldValue<string>(dr, "DName");
        OAddr1 = WTDataProvider.GetFieldValue<string>(dr, "OAddr1");
        OAddr2 = WTDataProvider.GetFieldValue<string>(dr, "OAddr2");
        OAddr3 = WTDataProvider.GetFieldValue<string>(dr, "OAddr3");
        OAddr4 = WTDataProvider.GetFieldValue<string>(dr, "OAddr4");
        OTel = WTDataProvider.GetFieldValue<string>(dr, "OTel");
        OFax = WTDataProvider.GetFieldValue<string>(dr, "OFax");
        DAddr1 = WTDataProvider.GetFieldValue<string>(dr, "DAddr1");
        DAddr2 = WTDataProvider.GetFieldValue<string>(dr, "DAddr2");
        DAddr3 = WTDataProvider.GetFieldValue<string>(dr, "DAddr3");
        DAddr4 = WTDataProvider.GetFieldValue<string>(dr, "DAddr4");
        DTel = WTDataProvider.GetFieldValue<string>(dr, "DTel");
        DFax = WTDataProvider.GetFieldValue<string>(dr, "DFax");
        PriceDate = WTDataProvider.GetFieldValue<DateTime>(dr, "PriceDate");
        Currency = WTDataProvider.GetFieldValue<string>(dr, "Currency");
        Expert = WTDataProvider.GetFieldValue<bool>(dr, "Expert");
        URL = WTDataProvider.GetFieldValue<string>(dr, "URL");
        OEmail = WTDataProvider.GetFieldValue<string>(dr, "OEmail");
        DCond = WTDataProvider.GetFieldValue<string>(dr, "DCond");
      }
      catch (ArgumentException ex)
      {
      }
    }

    /// <summary>
    /// Builds a new Owner bound to the given provider with the given key, as required by
    /// IUpdatableFromCat.
    /// </summary>
    public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue) => new Owner(wtdp, keyvalue);

    public void FillDataFromCatalog(DataRow dr) => FillDataFromSource(dr);

    /// <summary>
    /// The base read overwrites Nr from the row, so the current key is saved and then restored to
    /// keep this record's identity. OName, Description and ODate are then read a second time, and
    /// as in FillDataFromSource an ArgumentException silently stops the remaining reads. DName, the
    /// D-prefixed address and phone fields, DCond and OEmail are not read here and keep their
    /// values.
    /// </summary>
    public void ReplaceDataFromCatalog(DataRow dr)
    {
      var nr = Nr;
      base.FillDataFromSource(dr);
      Nr = nr;
      try
      {
        OName = WTDataProvider.GetFieldValue<string>(dr, "OName");
        Description = WTDataProvider.GetFieldValue<string>(dr, "Description");
        OAddr1 = WTDataProvider.GetFieldValue<string>(dr, "OAddr1");
        OAddr2 = WTDataProvider.GetFieldValue<string>(dr, "OAddr2");
        OAddr3 = WTDataProvider.GetFieldValue<string>(dr, "OAddr3");
        OAddr4 = WTDataProvider.GetFieldValue<string>(dr, "OAddr4");
        ODate = new DateTime?(WTDataProvider.GetFieldValue<DateTime>(dr, "ODate"));
        OTel = WTDataProvider.GetFieldValue<string>(dr, "OTel");
        OFax = WTDataProvider.GetFieldValue<string>(dr, "OFax");
        PriceDate = WTDataProvider.GetFieldValue<DateTime>(dr, "PriceDate");
        Currency = WTDataProvider.GetFieldValue<string>(dr, "Currency");
        Expert = WTDataProvider.GetFieldValue<bool>(dr, "Expert");
        URL = WTDataProvider.GetFieldValue<string>(dr, "URL");
      }
      catch (ArgumentException ex)
      {
      }
    }
  }
}
