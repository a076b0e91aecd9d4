using System;
using System.Collections.Generic;
using System.Data;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.WTTopSolidCAM.Plugin.CuttingConditions
{
    /// <summary>
    /// The program's cut data (CutData table) as the plug-in hands them to TopSolid: read through the
    /// program's CutData/CutDataList, turned into the columns CuttingConditionsDB.GetIndex maps
    /// (Vc, N, Vf, Fn, Fz, Ap, Ae, Coolant, CoolantMode), beside Nr and Rem to tell the rows apart.
    /// </summary>
    internal static class CutDataSource
    {
        /// <summary>
        /// Opens the program's data as the program does (Program.Start), unless it is open: the
        /// database is WTIO.LanriNorMDEPath, the installation's (registry WTAppPath) unless the host
        /// process has set it.
        /// </summary>
        internal static void EnsureDataOpen()
        {
            if (WTApplication.WTDP != null) return;
            WTApplication.InitializeSynchronous("LanriNor", "WTT", true);
        }

        /// <summary>Every cut data row, in metric units, sorted as the program sorts cut data.</summary>
        internal static CutDataList Load()
        {
            EnsureDataOpen();
            var list = new AllCutData(WTApplication.WTDP);
            list.Load();
            foreach (CutData cutData in list)
            {
                if (cutData.Metric) cutData.Metric = false; // Metric = inch: CutData converts the row to metric
            }
            return list.GetSorted();
        }

        internal static DataTable MakeTable(IEnumerable<CutData> cutData)
        {
            var table = new DataTable("CutData");
            table.Columns.Add("Nr", typeof(long));
            table.Columns.Add("Rem", typeof(string));
            foreach (string name in new[] { "Vc", "N", "Vf", "Fn", "Fz", "Ap", "Ae" })
                table.Columns.Add(name, typeof(double));
            table.Columns.Add("Coolant", typeof(bool));
            table.Columns.Add("CoolantMode", typeof(string));
            // No CoolantPressure: CutData holds none.

            foreach (CutData cd in cutData)
            {
                bool coolant = cd.CoolentType != 0;
                table.Rows.Add(
                    cd.Nr,
                    cd.Rem,
                    Given(cd.Vc),                  // Vc  m/min
                    Given((decimal)cd.S),          // N   1/min
                    Given(cd.F),                   // Vf  mm/min
                    Given((decimal)cd.fz * cd.Teeth), // Fn  mm/rev = fz * z
                    Given(cd.fz),                  // Fz  mm/tooth
                    Given(cd.ap),                  // Ap  mm
                    Given(cd.ae),                  // Ae  mm
                    coolant,
                    coolant ? cd.CoolentTypeName : (object)DBNull.Value);
            }
            return table;
        }

        /// <summary>The value, or DBNull for 0 (not given: the plug-in then leaves the property out).
        /// Through decimal, so a float 0.08 stays 0.08.</summary>
        private static object Given(decimal value) => value == 0 ? DBNull.Value : (object)(double)value;

        private static object Given(float value) => Given((decimal)value);

        /// <summary>All the cut data, of tools and parts alike (CutDataList reads one parent's).</summary>
        private class AllCutData : CutDataList
        {
            public AllCutData(WTDataProvider wtdp) : base(wtdp)
            {
            }

            protected override string GetQuery() => "SELECT CutData.* FROM CutData;";
        }
    }
}
