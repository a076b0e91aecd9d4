/*
 * Maps one row of the Addresses table to an entity with caption, contact and free-text columns. It
 * also gives the settings code a fresh caption and a duplicate check. The DBTable and
 * DBFieldString attributes let the base WTEntity map each property to a column, with the Text
 * column written in brackets. NewDefaultCaption reads the captions that start with a localized
 * base name and works out the next numbered one. CaptionExists tests a caption against every other
 * row.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("Addresses", "ID", KeyName = "Nr")]
    public class AddressType : WTEntity, IAppUserSelectionBound, ISettingBound
    {
        #region fields
        [DBFieldString]
        public string Caption { get; set; }
        [DBFieldString]
        public string Address { get; set; }
        [DBFieldString]
        public string Tel { get; set; }
        [DBFieldString]
        public string Fax { get; set; }
        [DBFieldString]
        public string EMail { get; set; }
        [DBFieldString(DBFieldName = "[Text]")]
        public string Text { get; set; }
        [DBFieldString]
        public string Rem { get; set; }
        #endregion

        /// <summary>
        /// Both parameters are optional, and Nr is set after the base constructor, so a nonzero
        /// value picks the row this instance stands for.
        /// </summary>
        public AddressType(WTDataProvider _wtdp = null, int _activeNr = 0) : base(_wtdp)
        {
            Nr = _activeNr;
        }
        public AddressType() : base(null) { }

        public override string ToString()
        {
            return string.Format("AddressType instance: Nr={0}, Caption='{1}', Address='{2}', Tel={3}, Fax={4}...,\nquery='{5}'",
                                    Nr, Caption, Address, Tel, Fax, SelectCommand.CommandText);
        }
        #region IAppUserSelectionBound Members
        public string SelectionName()
        {
            return "SelAddressNr";
        }
        #endregion

        #region ISettingBound Members
        WTLanguage wtl = null;									//for localization
        public string NewDefaultCaption()
        {
            // The language object is read again on each call, not kept from construction.
            wtl = WTApplication.WTLang;
            string newName = wtl.GetMsg(187);
            // The LIKE pattern matches every caption that begins with the base name, for example
            // 'Name', 'Name 01' and 'Name 07'.
            DataTable dt = WTDP.OpenDataTable("SELECT Caption FROM Addresses WHERE Caption LIKE @Caption ORDER BY Caption", new[] { "@Caption" }, new object[] { newName + "%" });
            // No caption starts with the base name, so the base name itself is still free.
            if (dt.Rows.Count == 0) return newName;
            string lastName = "";
            // Keeps the longest caption. Because of >=, a later row of equal length wins in the
            // ORDER BY Caption result, so between 'Name 01' and 'Name 07' it keeps 'Name 07'.
            foreach (DataRow row in dt.Rows)
                if (row.Field<string>("Caption").Length >= lastName.Length) lastName = row.Field<string>("Caption");
            // Only the bare base name exists, so numbering starts at 01.
            if (lastName == newName) return newName + " 01";
            int lastNr;
            // Takes the trailing run of digits. TrimEnd strips them and the substring starts where
            // the trimmed text ends, so 'Name 07' gives '07' and 'Name x' gives an empty string.
            string lastIndex = lastName.Substring(lastName.TrimEnd("0123456789".ToCharArray()).Length);
            // '07' parses to 7, which gives 'Name 08'. With no trailing digits, the fallback
            // appends one more than the largest Nr in the table.
            if (Int32.TryParse(lastIndex, out lastNr))
                return newName + " " + (lastNr + 1).ToString("00");
            else
                return newName + " " + (WTDP.OpenDataTable("SELECT MAX(Nr) AS MaxNr FROM Addresses").Rows[0].Field<int>("MaxNr") + 1);
        }

        public static bool CaptionExists(WTDataProvider wtdp, AddressType caption)
        {
            // Leaving out the entity's own Nr lets an existing row keep its caption when it is
            // saved again, while a new entity with Nr 0 is compared against all rows whose Nr is
            // not 0.
            using (var table = wtdp.OpenDataTable("SELECT Nr FROM Addresses WHERE Caption = @Caption AND Not (Nr = @Nr)", new[] { "@Caption", "@Nr" }, new object[] { caption.Caption, caption.Nr }))
            {
                return table.Rows.Count > 0;
            }
        }
        #endregion

    }
}
