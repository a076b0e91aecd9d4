/*
 * Holds the shared tool-matching criteria: a machine match value, one dimension match with mode
 * and size, and three compensation matches, each with a mode and a min/max range. Callers fill the
 * public fields directly on the single Lazy-created instance. Reset clears the criteria, and
 * IsMatchCheckAllowed reports whether any criterion is set while checking is enabled.
 */
using System;
using LanriNor.ORM;
using GalviDex.Base;
using LanriNor.ORM.Functions.SimpleDataTypes;

namespace GalviDex.Base
{
    public class ToolMatchConfig
    {
        /// <summary>
        /// Lazy&lt;T&gt; with no arguments creates the object once, on first access, using the
        /// implicit parameterless constructor, and is thread-safe by default.
        /// </summary>
        private static readonly Lazy<ToolMatchConfig> Instance = new Lazy<ToolMatchConfig>();

        //just to discriminate, we are not interested in all bits of the machine nr so we use a bigint
        public bool ToolMatchCheckEnabled = true;
        public long? ToolMachineMatch;

        public bool ToolMatchFirst;
        public bool ToolDirectionC; // new C matching also

        // dimension match
        public int? ToolMatchM1; // DimM1Nr
        public short ToolMatchMMode1;
        public float ToolMatchSize1;

        // compensation match
        public int? ToolMatchC1; // CompData1Nr
        public short ToolMatchCMode1;

        public float ToolMatchCMin1;
        public float ToolMatchCMax1;

        public int? ToolMatchC2; // CompData2Nr
        public short ToolMatchCMode2;

        public float ToolMatchCMin2;
        public float ToolMatchCMax2;

        // new part for new C matching

        public int? ToolMatchC3; // CompData3Nr
        public short ToolMatchCMode3;

        public float ToolMatchCMin3;
        public float ToolMatchCMax3;

        public static ToolMatchConfig GetInstance() => Instance.Value;
      

        /// <summary>
        /// True only when at least one of M1, C1, C2 or C3 has a value and checking is enabled. For
        /// example, with only ToolMatchM1 = 5 set it is true, and it becomes false once
        /// ToolMatchCheckEnabled is false.
        /// </summary>
        public bool IsMatchCheckAllowed
        {
            get
            {
                return (ToolMatchC1.HasValue ||
                       ToolMatchC2.HasValue ||
                       ToolMatchC3.HasValue ||
                       ToolMatchM1.HasValue) && ToolMatchCheckEnabled;
            }
        }

        /// <summary>
        /// Sets ToolMatchFirst, clears all four criteria and their ranges and sets each mode to eF;
        /// ToolMatchCheckEnabled, ToolMachineMatch and ToolDirectionC keep their values.
        /// </summary>
        public void Reset()
        {
            ToolMatchFirst = true;
            ToolMatchM1 = null;
            ToolMatchMMode1 = (short)Defaults.MatchMode.eF;
            ToolMatchSize1 = 0;
            ToolMatchC1 = null;
            ToolMatchCMode1 = (short)Defaults.MatchMode.eF;
            ToolMatchCMin1 = 0;
            ToolMatchCMax1 = 0;
            ToolMatchC2 = null;
            ToolMatchCMode2 = (short)Defaults.MatchMode.eF;
            ToolMatchCMin2 = 0;
            ToolMatchCMax2 = 0;
            ToolMatchC3 = null;
            ToolMatchCMode3 = (short)Defaults.MatchMode.eF;
            ToolMatchCMin3 = 0;
            ToolMatchCMax3 = 0;
        }
    }
}
