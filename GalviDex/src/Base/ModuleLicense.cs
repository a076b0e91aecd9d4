/*
 * Checks which program modules are licensed by comparing a transformed form of each stored license
 * string (MD5 of "lic#" plus the string, reversed) with a fixed table of expected values per
 * license code. A lazily created singleton loads the Licenses rows for DefaultHLID and adds a
 * computed Hash column to each row. It also sorts the known module names into registered and
 * not-yet-registered sets. A supersession table drives two things: codes replaced by a newer one
 * are never offered as missing, and GetCancelledCodes returns the stored license strings that a
 * given code replaces. New codes can also be parsed from a marked block of clipboard text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace GalviDex.Base
{
    public class ModuleLicense
    {
        /// <summary>
        /// !!! I M P O R T A N T !!!
        /// please do only change versions if you are really sure, what you're doing!
        /// a change in this version may result in licensing problems on client side
        /// because of unrecognizeable license codes
        /// This constants primarily specifies the string code for general license information
        /// </summary>
        public const int LicenseVersion = 130;
        /// <summary>
        /// Each pasted license line must begin with this exact prefix, version number included, so
        /// lines carrying any other LicenseVersion fail the StartsWith test in GetClipboardLicenses
        /// and are skipped.
        /// </summary>
        public static string PastePreTxt => "DA205 " + LicenseVersion + " ";

        /// <summary>
        /// Only text between the first header and the last footer is searched for license lines.
        /// </summary>
        public const string PasteHeader = "--- Beginning of License Information ---";
        public const string PasteFooter = "--- End of License Information ---";

        /// <summary>
        /// !! Important !!
        /// Do not change alignment anymore!!!!
        /// </summary>
        private enum licCode
        {
            /// <summary>
            /// Members take implicit values from their position, and licType members are defined as
            /// these members, so licType numbers follow this order.
            /// </summary>
            LanriNor_2012, CNC_Archive_2012, LanriNor_2013, CNC_Archive_2013, LanriNor_2014, CNC_Archive_2014, 
            LanriNor_2015, CNC_Archive_2015, LanriNor_2016, CNC_Archive_2016, LanriNor_2017, CNC_Archive_2017,
            Logistics_2_Stores, Logistics_3_Stores, Logistics_4_Stores, Logistics_5_Stores, Logistics_6_Stores, 
            Logistics_7_Stores, Logistics_8_Stores, Logistics_9_Stores, Logistics_Multiple_Stores, Logistics_, 
            CNC_Module_, RCTool_, Presetting_, MEM_, Reporting_, Process_,
            Logistics_2016, Logistics_2017, CNC_Module_2016, CNC_Module_2017, RCTool_2016, RCTool_2017, 
            Presetting_2017, Presetting_2016, MEM_2017, MEM_2016, Reporting_2017, Reporting_2016,
            Process_2016, Process_2017
        }

        /// <summary>
        /// public enum of licence types customers could assign to
        /// </summary>
        public enum licType
        {
            /// <summary>
            /// Year-based modules point at their 2017 code and store-count modules at their own
            /// code; codeByType relies on each value here being a valid licCode.
            /// </summary>
            LanriNor = licCode.LanriNor_2017, 
            CNC_Archive = licCode.CNC_Archive_2017,
            Logistics = licCode.Logistics_2017,
            Logistics_2_Stores = licCode.Logistics_2_Stores,
            Logistics_3_Stores = licCode.Logistics_3_Stores,
            Logistics_4_Stores = licCode.Logistics_4_Stores,
            Logistics_5_Stores = licCode.Logistics_5_Stores,
            Logistics_6_Stores = licCode.Logistics_6_Stores,
            Logistics_7_Stores = licCode.Logistics_7_Stores,
            Logistics_8_Stores = licCode.Logistics_8_Stores,
            Logistics_9_Stores = licCode.Logistics_9_Stores,
            Logistics_Multiple_Stores = licCode.Logistics_Multiple_Stores,
            CNC_Module = licCode.CNC_Module_2017,
            RCTool = licCode.RCTool_2017,
            Presetting = licCode.Presetting_2017,
            MEM = licCode.MEM_2017,
            Reporting = licCode.Reporting_2017,
            Process = licCode.Process_2017
        }

        /// <summary>
        /// The cast is lossless because every licType value is defined as a licCode value.
        /// </summary>
        private static licCode codeByType(licType lt)
        {
            return (licCode) lt;
        }

        private static string LicCodeName(licCode lc)
        {
            // Produces the display name used as DisplayName in the table and in both name sets,
            // e.g. Logistics_3_Stores gives "Logistics 3 Stores" and Logistics_ gives "Logistics "
            // with a trailing space.
            return lc.ToString().Replace("_", " ");
        }

        /// <summary>
        /// Expected rhc result for each code; every licCode member has an entry, so
        /// LicenseCodes[code] lookups cannot miss. Some codes share a value (the Presetting, MEM
        /// and Reporting 2016/2017 pairs), so a lookup by value cannot tell those pairs apart and
        /// returns whichever it meets first.
        /// </summary>
        private static readonly Dictionary<licCode, string> LicenseCodes = new Dictionary<licCode, string>
        {
            {licCode.LanriNor_2012, "F8E6373778B33D6671666A6EACDBC443"},
            {licCode.LanriNor_2013, "F8D1509EAB166996980CAE57B626F9B7"},
            {licCode.LanriNor_2014, "E01E081126B89A0691324C4857885AA1"},
            {licCode.LanriNor_2015, "4041C826B9503DA65F419AB946A2AC9A"},
            {licCode.LanriNor_2016, "6377AAB260A9314E9C04E1D89CE4589A"},
            {licCode.LanriNor_2017, "9EF4F2824D09F0D0448FD6967FDDF4AA"},
            {licCode.CNC_Archive_2012, "BE57AC75E302FD05D942F6D5F7B50216"},
            {licCode.CNC_Archive_2013, "AFB48D37580765CB2C43DEF179806E93"},
            {licCode.CNC_Archive_2014, "267C8CF03F42C2F3A4E388C5D29F609D"},
            {licCode.CNC_Archive_2015, "04934021FCFAD7459917045FE839C6D5"},
            {licCode.CNC_Archive_2016, "9A7992A99F948B33CF53FDDD64A2A678"},
            {licCode.CNC_Archive_2017, "12AF6C126614D5C293685EB304AC01E7"},
            {licCode.Logistics_2016, "325C52464C2327EF39799967D6A80AF6"},
            {licCode.Logistics_2017, "C5A0CBC0C080BEA153F8DA9A51C12F4A"},
            {licCode.CNC_Module_2016, "5D9650505D83651AF161F6D816019EE9"},
            {licCode.CNC_Module_2017, "E0945D1742F52FBBED6180BEA9D4FB5F"},
            {licCode.RCTool_2016, "AA9534ED3430203B306CB2034FA3C36C"},
            {licCode.RCTool_2017, "111987AFA876B8DCC8D4A5E1B9843F70"},
            {licCode.Presetting_2017, "90706E1708FFCB64E965379DB80B2F60"},
            {licCode.Presetting_2016, "90706E1708FFCB64E965379DB80B2F60"},
            {licCode.MEM_2017, "DCC58C51CE9E91074A9AAFB5B5B598E3"},
            {licCode.MEM_2016, "DCC58C51CE9E91074A9AAFB5B5B598E3"},
            {licCode.Reporting_2017, "5405086519AA10AAEE1C8280BBAB194A"},
            {licCode.Reporting_2016, "5405086519AA10AAEE1C8280BBAB194A"},
            {licCode.Process_2016, "BC11DFA8612F8DE3CB8FDC8EC483750D"},
            {licCode.Process_2017, "8B81AC4883ADA05545AA7519E47BC8A6"},
            {licCode.Logistics_, "BFE51B64DD8B3CB0320CEE1B75FCAFCE"},
            {licCode.CNC_Module_, "DE35DEF9DFE3D8034FBB8DADAE24376D"},
            {licCode.RCTool_, "ED3C08887296C815416BA10B3CBFD96D"},
            {licCode.Presetting_, "4BF8C79934B57FF42FC6599F1A513A45"},
            {licCode.MEM_, "EDCF9D4F27DEBB3226CCADF5DF7807DF"},
            {licCode.Reporting_, "1CCA081DEC0023D2F006FDC4A39C3A26"},
            {licCode.Process_, "B106FF02233AC9E96FC9B1FD6E615CCD"},
            {licCode.Logistics_2_Stores, "1733296184C03C72D0225D83169521FD"},
            {licCode.Logistics_3_Stores, "D46EC039461891CD222DE1F57BF6E1B4"},
            {licCode.Logistics_4_Stores, "09A9350D8DB924108C120D7102646689"},
            {licCode.Logistics_5_Stores, "1842D370CB947785F05F77D700573479"},
            {licCode.Logistics_6_Stores, "57D3ECC247DD94ACE78F62E88C5FA17B"},
            {licCode.Logistics_7_Stores, "669E50518528107BB4A62EEC3BA40FD2"},
            {licCode.Logistics_8_Stores, "C4E4E771CD39ED186E1AFC9E40466D98"},
            {licCode.Logistics_9_Stores, "2778B479679CC5509BCC1AA80E9218E3"},
            {licCode.Logistics_Multiple_Stores, "AE50C9C18F020B7884CD9FEA4612B425"}
        };

        /// <summary>
        /// Maps a code to the codes it replaces. The lists are not followed transitively, so each
        /// store-count entry spells out every lower count. Listed codes are dropped from
        /// notRegistered in refresh and looked up in GetCancelledCodes.
        /// </summary>
        private static readonly Dictionary<licCode, licCode[]> CancelledLicenses = new Dictionary<licCode, licCode[]>
        {
            { licCode.CNC_Archive_2017, new[] { licCode.CNC_Archive_2016, licCode.CNC_Archive_2015, licCode.CNC_Archive_2014, licCode.CNC_Archive_2013, licCode.CNC_Archive_2012 } },
            { licCode.LanriNor_2017, new[] { licCode.LanriNor_2016, licCode.LanriNor_2015, licCode.LanriNor_2014, licCode.LanriNor_2013, licCode.LanriNor_2012 } },
            { licCode.Logistics_Multiple_Stores, new[] { licCode.Logistics_9_Stores,
                licCode.Logistics_8_Stores,
                licCode.Logistics_7_Stores,
                licCode.Logistics_6_Stores,
                licCode.Logistics_5_Stores,
                licCode.Logistics_4_Stores,
                licCode.Logistics_3_Stores,
                licCode.Logistics_2_Stores,
                licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_9_Stores, new[] { licCode.Logistics_8_Stores,
                licCode.Logistics_7_Stores,
                licCode.Logistics_6_Stores,
                licCode.Logistics_5_Stores,
                licCode.Logistics_4_Stores,
                licCode.Logistics_3_Stores,
                licCode.Logistics_2_Stores,
                licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_8_Stores, new[] { licCode.Logistics_7_Stores,
                licCode.Logistics_6_Stores,
                licCode.Logistics_5_Stores,
                licCode.Logistics_4_Stores,
                licCode.Logistics_3_Stores,
                licCode.Logistics_2_Stores,
                licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_7_Stores, new[] { licCode.Logistics_6_Stores,
                licCode.Logistics_5_Stores,
                licCode.Logistics_4_Stores,
                licCode.Logistics_3_Stores,
                licCode.Logistics_2_Stores,
                licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_6_Stores, new[] { licCode.Logistics_5_Stores,
                licCode.Logistics_4_Stores,
                licCode.Logistics_3_Stores,
                licCode.Logistics_2_Stores,
                licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_5_Stores, new[] { licCode.Logistics_4_Stores,
                licCode.Logistics_3_Stores,
                licCode.Logistics_2_Stores,
                licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_4_Stores, new[] { licCode.Logistics_3_Stores,
                licCode.Logistics_2_Stores,
                licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_3_Stores, new[] { licCode.Logistics_2_Stores,
                licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_2_Stores, new[] { licCode.Logistics_,
                licCode.Logistics_2016
            } },
            { licCode.Logistics_2017, new[] { licCode.Logistics_2016, licCode.Logistics_ } },

            { licCode.CNC_Module_2017, new[] { licCode.CNC_Module_2016, licCode.CNC_Module_ } },
            { licCode.RCTool_2017, new[] { licCode.RCTool_2016, licCode.RCTool_ } },
            { licCode.Presetting_2017, new[] { licCode.Presetting_2016, licCode.Presetting_ } },
            { licCode.MEM_2017, new[] { licCode.MEM_2016, licCode.MEM_ } },
            { licCode.Reporting_2017, new[] { licCode.Reporting_2016, licCode.Reporting_ } },
            { licCode.Process_2017, new[] { licCode.Process_2016, licCode.Process_ } }
        };

        /// <summary>
        /// checks a licence code to be cancelled by the one given
        /// </summary>
        /// <param name="licCode">proof cancellation</param>
        /// <returns>licences cancelled by given proof licence code</returns>
        public static string[] GetCancelledCodes(string licCode)
        {
            // Finds the first code whose expected hash matches the given string; ElementAt(0)
            // throws ArgumentOutOfRangeException when no code matches.
            licCode licTypeIn =
                LicenseCodes.Where(kv => kv.Value == rhc(licCode))
                    .Select(kv => kv.Key)
                    .ElementAt(0);

            // A code without an entry replaces nothing and yields an empty array.
            if (CancelledLicenses.ContainsKey(licTypeIn))
            {
                // Expected hashes of every code the given one replaces.
                var hashOuts = CancelledLicenses[licTypeIn].Select(licTypeOut => LicenseCodes[licTypeOut]);
                // Returns the raw Lic strings of stored rows whose Hash column, filled in refresh,
                // matches one of those hashes, compared with InvariantCultureIgnoreCase.
                return
                    getInstance()
                        .registeredDT.AsEnumerable()
                        .Where(dr => ListExtensions.Contains(hashOuts, dr["Hash"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        .Select(dr => dr["Lic"].ToString())
                        .ToArray();
            }

            return new string[0];
        }

        /// <summary>
        /// Licenses rows for DefaultHLID plus a computed Hash column; DisplayName is overwritten
        /// for recognised codes.
        /// </summary>
        private DataTable registeredDT;
        /// <summary>
        /// Display names of current codes that no stored row matches.
        /// </summary>
        private SortedSet<string> notRegistered;

        /// <summary>
        /// Created on the first getInstance call and then reused.
        /// </summary>
        private static ModuleLicense instance = null;

        /// <summary>
        /// creates the singleton instance on first use
        /// </summary>
        /// <returns>instance of this ModuleLicense</returns>
        private static ModuleLicense getInstance()
        {
            if (instance == null)
            {
                instance = new ModuleLicense();
            }

            return instance;
        }

        private WTDataProvider wtdp;
        /// <summary>
        /// Cleared and refilled by each refresh rather than replaced, since the field is readonly.
        /// </summary>
        private readonly SortedSet<string> yetRegistered = new SortedSet<string>();

        private ModuleLicense()
        {
            // Constructing the instance already queries the database, so the first static call
            // that needs it does so.
            refresh();
        }

        /// <summary>
        /// Stored and pasted license strings are only ever compared in this transformed form, never
        /// directly.
        /// </summary>
        private static string rhc(string lc)
        {
            return StringExtensions.Reverse(Hashing.ComputeMD5ForString("lic#" + lc));
        }

        /// <summary>
        /// True only when sc equals the transform of this machine's serial number as returned by
        /// HardwareProtection.
        /// </summary>
        public static bool CheckSerial(string sc)
        {
            string serial;
            HardwareProtection.GetSerialNo(out serial);

            return rhc(serial) == sc;
        }

        private void refresh()
        {
            wtdp = WTDataProvider.GetDefaultInstance();
            // DefaultHLID is passed to OpenDataTable as the value for the {0} placeholder.
            string sql =
                "SELECT Lic, DisplayName FROM Licenses WHERE HLID = '{0}' ORDER BY DisplayName";
            registeredDT = wtdp.OpenDataTable(sql, DefaultHLID);

            // Filled per row in the loop below; GetCancelledCodes filters on it.
            registeredDT.Columns.Add("Hash", typeof(string));
            // Above 1000 rows the loaded table is replaced by one read with the condition WHERE 0,
            // and that table is not given the Hash column.
            if (registeredDT.Rows.Count > 1000)
            {
                registeredDT = wtdp.OpenDataTable("SELECT Lic, DisplayName FROM Licenses WHERE 0");
            }

            // Starts from every code that no entry replaces, which leaves ten names such as
            // "LanriNor 2017", "Logistics 2017" and "Logistics Multiple Stores"; all lower store
            // counts are left out because the Multiple Stores entry lists them.
            notRegistered =
                new SortedSet<string>(
                    LicenseCodes.Keys.Except(CancelledLicenses.Values.SelectMany(i => i)).Select(LicCodeName));

            yetRegistered.Clear();

            // Rows whose code is unknown keep their stored DisplayName and change neither set.
            // Removing a name not in notRegistered, such as a replaced code, does nothing.
            foreach (DataRow dr in registeredDT.Rows)
            {
                string modName = GetModuleName(dr["Lic"].ToString());
                dr["Hash"] = rhc(dr["Lic"].ToString());
                if (!string.IsNullOrEmpty(modName))
                {
                    // Overwriting DisplayName with the code's own name is what lets IsRegistered
                    // find the row by name.
                    dr["DisplayName"] = modName;
                    yetRegistered.Add(modName);
                    notRegistered.Remove(modName);
                }
            }
            // Applies only to the table's default view; IsRegistered builds its own DataView.
            registeredDT.DefaultView.Sort = "DisplayName ASC";
        }

        /// <summary>
        /// Finds the row whose DisplayName equals the code's name and then confirms that its Lic
        /// string hashes to exactly that code. For example, licType.MEM looks for "MEM 2017" and
        /// checks the first such row.
        /// </summary>
        public static bool IsRegistered(licType lt)
        {
            try
            {
                // A license for more than one site implies the base Logistics module.
                // NumberOfLicensedSites never asks about licType.Logistics, so this does not
                // recurse.
                if (licType.Logistics == lt && NumberOfLicensedSites() > 1) return true;
                DataView dv = new DataView(getInstance().registeredDT);
                dv.RowFilter = $"[DisplayName] = '{LicCodeName(codeByType(lt))}'";
                if (dv.Count > 0)
                {
                    // Column 0 is Lic, the first column selected in refresh.
                    return CheckCode(codeByType(lt), dv[0][0].ToString());
                }
                return false;
            }
            catch
            {
                // Any failure, such as a database or filter error, is treated as not registered.
                return false;
            }
        }

        public static IList<string> GetNonRegisteredList()
        {
            // Each call re-reads the database before returning a copy of the set.
            Refresh();
            return getInstance().notRegistered.ToList();
        }

        public static IList<string> GetYetRegisteredList()
        {
            Refresh();
            return getInstance().yetRegistered.ToList();
        }

        /// <summary>
        /// When this call creates the instance, the constructor and this call each run refresh, so
        /// the table is loaded twice.
        /// </summary>
        public static void Refresh()
        {
            getInstance().refresh();
        }

        private static bool CheckCode(string lc)
        {
            // Accepts a string matching any known code, including replaced ones.
            return LicenseCodes.ContainsValue(rhc(lc));
        }

        private static bool CheckCode(licCode lCode, string lc)
        {
            // Accepts only a string matching the given code exactly.
            return rhc(lc) == LicenseCodes[lCode];
        }

        /// <summary>
        /// Linear scan by hash; returns the display name of the first match, or an empty string for
        /// an unknown code.
        /// </summary>
        public static string GetModuleName(string lc)
        {
            string key = rhc(lc);

            foreach (KeyValuePair<licCode, string> kv in LicenseCodes)
            {
                if (key == kv.Value)
                {
                    return LicCodeName(kv.Key);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Collects license strings from a marked block on the clipboard, keyed by the string, with
        /// its module name (empty if unknown) as the value. A quoted line such as "&gt; DA205 130 A
        /// B" yields tokens A and B. Unless ignoreIllegals is set, the first token that matches no
        /// code throws WTIllegalLicenseException, and nothing gathered so far is returned.
        /// </summary>
        public static Dictionary<string, string> GetClipboardLicenses(bool ignoreIllegals = false)
        {
            string historyText = Clipboard.GetText();
            var inProcess = false;
            var licensesFormClipboard = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(historyText))
            {
                var startIndex = historyText.IndexOf(PasteHeader);
                // If the footer is missing, LastIndexOf gives -1, so endIndex becomes the footer
                // length minus one.
                var endIndex = historyText.LastIndexOf(PasteFooter) + PasteFooter.Length;

                if (startIndex >= 0 && endIndex > startIndex)
                {
                    string pasted = historyText.Substring(startIndex, endIndex - startIndex);
                    // Splitting on Environment.NewLine means text using another line ending stays
                    // as one line.
                    string[] pastedLines = pasted.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var pastedLine in pastedLines)
                    {
                        // The header line turns parsing on and itself never starts with the
                        // prefix. The footer line turns parsing off before it could be read, and a
                        // later header reopens it.
                        if (pastedLine.Contains(PasteHeader))
                            inProcess = true;
                        if (pastedLine.Contains(PasteFooter))
                            inProcess = false;

                        if (inProcess)
                        {
                            // Leading spaces and '>' are removed so that quoted reply text still
                            // matches the prefix.
                            var pline = pastedLine.TrimStart(' ', '>');
                            if (pline.StartsWith(PastePreTxt))
                            {
                                foreach (var lic in pline.Substring(PastePreTxt.Length).Split(new[] { ' ' },
                                    StringSplitOptions.RemoveEmptyEntries))
                                {
                                    if (ignoreIllegals || CheckCode(lic.Trim()))
                                    {
                                        // A duplicate string is kept once; later copies are
                                        // ignored.
                                        if (!licensesFormClipboard.ContainsKey(lic.Trim()))
                                        {
                                            licensesFormClipboard.Add(lic.Trim(), GetModuleName(lic.Trim()));
                                        }
                                    }
                                    else
                                    {
                                        throw new WTIllegalLicenseException();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return licensesFormClipboard;
        }

        /// <summary>
        /// Returns 9999 for the Multiple Stores license, otherwise the highest store count from 9
        /// down to 2 that is registered, otherwise 1. For example, with 4 and 6 registered the
        /// result is 6.
        /// </summary>
        public static int NumberOfLicensedSites()
        {
            if (IsRegistered(licType.Logistics_Multiple_Stores)) return 9999;
            for (int i = 9; i >= 2; i--)
            {
                // The built names Logistics_2_Stores to Logistics_9_Stores all exist in licType,
                // so Enum.Parse succeeds for each.
                if (IsRegistered((licType) Enum.Parse(typeof(licType), $"Logistics_{i}_Stores")))
                    return i;
            }

            return 1;
        }

        /// <summary>
        /// Passed as the HLID filter in refresh.
        /// </summary>
        public static readonly string DefaultHLID = new string('0', 8);
    }

    /// <summary>
    /// Thrown by GetClipboardLicenses on a pasted token that matches no code when ignoreIllegals is
    /// false.
    /// </summary>
    public class WTIllegalLicenseException : WTException
    {
        public WTIllegalLicenseException() : base("Illegal License Code found!") { }
    }
}
