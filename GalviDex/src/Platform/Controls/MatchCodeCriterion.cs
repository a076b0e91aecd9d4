/*
 * Builds the SQL filter clause for tool match codes from the ToolMatchConfig singleton and stores
 * it in FilterClause. With ToolDirectionC set, the configured C1..C3 codes are matched against
 * MatchM1. Otherwise the single M1 code is matched against the MatchC1..MatchC3 columns. When
 * ToolMatchCheckEnabled is set, a second group adds the adapter limit and the size checks, which
 * come from MatchCodesCFilter (one MatchCodeCFilter call per slot) or from MatchCodesMFilter. All
 * groups are joined with AND, and the All flag cuts everything short with an empty clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalviDex.Base.UI.Search;
using GalviDex.Base;

namespace GalviDex.Platform.Controls
{
    public class MatchCodeCriterion : Criterion
    {
        public MatchCodeCriterion(string name) : base(name) { }

        /// <summary>
        /// The config is read on every call, so the clause reflects the settings at the time Set
        /// runs.
        /// </summary>
        public override void Set(object valueExpression)
        {
            //check "All" attribute
            if (All)
            {
                // An empty clause means this criterion adds no restriction.
                FilterClause = "";
                return;
            }

            // Check config file
            List<string> filterClauses = new List<string>();
            ToolMatchConfig cfg = ToolMatchConfig.GetInstance();
            if (cfg.ToolDirectionC)
            {
                // Only configured slots contribute, and with no C code this direction adds no
                // group. Example: C1=5, C2 null, C3=7 gives "(MatchM1=5 OR MatchM1=7)".
                if ((cfg.ToolMatchC1 != null) || (cfg.ToolMatchC2 != null) || (cfg.ToolMatchC3 != null))
                {
                    List<string> MatchCodes = new List<string>();
                    if (cfg.ToolMatchC1 != null)
                    {
                        MatchCodes.Add(string.Format("MatchM1={0}", cfg.ToolMatchC1.Value));
                    }

                    if (cfg.ToolMatchC2 != null)
                    {
                        MatchCodes.Add(string.Format("MatchM1={0}", cfg.ToolMatchC2.Value));
                    }

                    if (cfg.ToolMatchC3 != null)
                    {
                        MatchCodes.Add(string.Format("MatchM1={0}", cfg.ToolMatchC3.Value));
                    }

                    filterClauses.Add("(" + string.Join(" OR ", MatchCodes) + ")");
                }
            }
            else
            {
                if (cfg.ToolMatchM1 != null)
                {

                    // One M code is tried against each of the three C columns, e.g. M1=4 gives
                    // "(MatchC1=4 OR MatchC2=4 OR MatchC3=4)".
                    List<string> MatchCodes = new List<string>() {
                        string.Format("MatchC1={0}", cfg.ToolMatchM1.Value),
                        string.Format("MatchC2={0}", cfg.ToolMatchM1.Value),
                        string.Format("MatchC3={0}", cfg.ToolMatchM1.Value)
                    };

                    filterClauses.Add("(" + string.Join(" OR ", MatchCodes) + ")");
                }
            }

            //Check content
            if (cfg.ToolMatchCheckEnabled)
            {
                //limit adaptors to machine adapterm, all other tools without limitation
                if (cfg.ToolMachineMatch != null)
                {
                    // Non-adapter rows always pass this group, and adapters pass only when their
                    // MatchM1 equals the machine match code.
                    filterClauses.Add(string.Format("(Adapter=0 OR (Adapter<>0 AND MatchM1={0}))", cfg.ToolMachineMatch.Value));
                }

                // C Selection
                List<string> MatchCodes = new List<string>() { "(AddOn<>0) OR (MeasurePoint<>0)" };
                // Add-on and measure-point rows pass this group whatever their codes; the
                // direction decides which size filter is ORed beside them.
                if (cfg.ToolDirectionC)
                {
                    MatchCodes.Add(MatchCodesCFilter(
                            cfg.ToolMatchC1, cfg.ToolMatchCMode1, cfg.ToolMatchCMin1, cfg.ToolMatchCMax1,
                            cfg.ToolMatchC2, cfg.ToolMatchCMode2, cfg.ToolMatchCMin2, cfg.ToolMatchCMax2,
                            cfg.ToolMatchC3, cfg.ToolMatchCMode3, cfg.ToolMatchCMin3, cfg.ToolMatchCMax3
                            ));
                }
                else
                {
                    MatchCodes.Add(MatchCodesMFilter(cfg.ToolMatchM1, cfg.ToolMatchSize1));
                }

                filterClauses.Add("(" + string.Join(" OR ", MatchCodes) + ")");
            }

            // With no groups, e.g. direction M without an M1 code and the check disabled, the
            // clause is empty rather than a dangling AND.
            FilterClause = filterClauses.Any() ? string.Join(" AND ", filterClauses) : "";
        }

        /// <summary>
        /// Returns null for an unset slot so the caller can drop it. Mode 1 matches the code only,
        /// mode 2 also needs MatchSize1 equal to CMin, and mode 3 needs
        /// CMin&lt;=MatchSize1&lt;=CMax. Any other mode acts like mode 1.
        /// </summary>
        private string MatchCodeCFilter(int? C, short CMode, float CMin, float CMax)
        {
            if (C == null)
            {
                return null;
            }
            else
            {
                string sCMin = CMin.ToInvariantString();
                string sCMax = CMax.ToInvariantString();
                string _tmpStr = ("MatchM1=" + C.Value);
                switch (CMode)
                {
                    case 1:
                        {
                            break;
                        }

                    case 2:
                        {
                            _tmpStr = _tmpStr + String.Format(" AND (MatchSize1={0})", sCMin);
                            break;
                        }

                    case 3:
                        {
                            _tmpStr = _tmpStr + String.Format(" AND MatchSize1<={0} AND {1}<=MatchSize1", sCMax, sCMin);
                            break;
                        }
                }
                return string.Format("({0})", _tmpStr);
            }
        }

        /// <summary>
        /// When all three slots are empty, returns the literal term "0" instead of a match
        /// condition. Otherwise it requires a non-null MatchM1 and ORs the per-slot terms that are
        /// not null.
        /// </summary>
        private string MatchCodesCFilter(
            int? C1, short CMode1, float CMin1, float CMax1,
            int? C2, short CMode2, float CMin2, float CMax2,
            int? C3, short CMode3, float CMin3, float CMax3)
        {
            if ((C1 != null) || (C2 != null) || (C3 != null))
            {
                List<string> MatchCodes = new List<string>() {
                    MatchCodeCFilter(C1, CMode1, CMin1, CMax1),
                    MatchCodeCFilter(C2, CMode2, CMin2, CMax2),
                    MatchCodeCFilter(C3, CMode3, CMin3, CMax3)
                };

                return "(NOT MatchM1 IS NULL) AND (" + string.Join(" OR ", MatchCodes.Where(s=>s!=null)) + ")";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// The same check seen from the M side: the M code must sit in one of the three C slots,
        /// and Size1 must satisfy that slot's own mode and limits. Returns "0" when there is no M
        /// code.
        /// </summary>
        private string MatchCodesMFilter(int? M1, float Size1)
        {
            List<string> MatchCodes = new List<string>();
            string sT = Size1.ToInvariantString();

            if (M1 != null)
            {
                // {0} is the slot number, filled by the loop below; slot 2 yields conditions on
                // MatchC2, MatchCMode2, MatchCMin2 and MatchCMax2, with sT as the size.
                string tmpStr = "(NOT MatchC{0} IS NULL) AND (MatchC{0}=" + M1.Value
                    + ") AND ((MatchCMode{0}=1) OR (MatchCMode{0}=2 AND MatchCMin{0}=" + sT + ")"
                    + " OR (MatchCMode{0}=3 AND " + sT + "<=MatchCMax{0}" + " AND " + sT + ">=MatchCMin{0}))";
                
                for (int i = 1; i <= 3; i++)
                {
                    MatchCodes.Add(string.Format(tmpStr, i));
                }
            }
            else
            {
                return "0";
            }

            // The slot terms have no outer parentheses; Set wraps the whole OR list, and inside it
            // AND binds tighter than OR.
            return string.Join(" OR ", MatchCodes);
        }
    }
}
