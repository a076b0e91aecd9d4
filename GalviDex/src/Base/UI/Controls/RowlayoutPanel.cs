/*
 * A FlowLayoutPanel that, while its AutoSize flag is set, computes its own Width from its visible
 * children on every layout and visibility change. For left-to-right flow it splits the children
 * greedily into NumberOfAllowedRows rows (1 to 3) and takes the widest row. For top-down flow it
 * simulates filling columns of the current Height and sums the column widths. Other flow
 * directions, or no visible children, leave the width alone; child sizes always include their
 * margins.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class RowlayoutPanel : FlowLayoutPanel
    {
        private int _numberOfAllowedRows;

        /// <summary>
        /// Overrides the base property with a plain stored flag that SetWidth reads; the base
        /// setter is not called.
        /// </summary>
        public override bool AutoSize { get; set; }
        public int NumberOfAllowedRows
        {
            get => _numberOfAllowedRows;
            set
            {
                // Clamped to 1..3, so 0 or -2 become 1 and 5 becomes 3; the row division below
                // therefore never divides by zero.
                if (value <= 0)
                {
                    value = 1;
                }

                if (value > 3)
                {
                    value = 3;
                }
                _numberOfAllowedRows = value;
            }
        }

        public RowlayoutPanel()
        {
            DoubleBuffered = true;
            FlowDirection = FlowDirection.LeftToRight;
            NumberOfAllowedRows = 1;
            VisibleChanged += (_, __) => SetWidth();
            Layout += (_, __) => SetWidth();
        }

        private void SetWidth()
        {
            // Children are taken in child-index order, the order in which the flow places them.
            var visibleControls = Controls
                                     .Cast<Control>()
                                     .Where(x => x.Visible)
                                     .OrderBy(x => Controls.GetChildIndex(x))
                                     .ToList();
            if (AutoSize && visibleControls.Any())
            {
                if (FlowDirection == FlowDirection.LeftToRight)
                {
                    SetWidthInRelationToControlsForHorizontalFlow(visibleControls);
                }
                else if (FlowDirection == FlowDirection.TopDown)
                {
                    SetWidthInRelationToControlsForVerticalFlow(visibleControls);
                }
                Update();
            }
        }

        private void SetWidthInRelationToControlsForHorizontalFlow(List<Control> visibleControls)
        {
            var rowMaxWidth = visibleControls.Max(GetTotalControlWidth);
            // The target row width is the total divided by the row count using integer division,
            // e.g. widths 40, 30, 50, 20 over two rows give 140 / 2 = 70.
            var targetWidthSum = visibleControls.Sum(GetTotalControlWidth) / NumberOfAllowedRows;
            int prevIdx = 0;
            
            // Try to assign an "optimal" width to the panel in order to always be filled
            var rows = new List<int>();
            for (var rowIndex = 1; rowIndex <= NumberOfAllowedRows; rowIndex++)
            {
                var insertedWidths = 0;
                // A row always takes its first control, then adds more while the sum stays at or
                // below the target, and the last row takes everything left. Here row 1 takes 40
                // and 30 (70 is not over 70) and stops at 50, so row 2 gets 50 and 20; rows beyond
                // the last control record 0.
                for (; prevIdx < visibleControls.Count; prevIdx++)
                {
                    if (insertedWidths == 0)
                    {
                        insertedWidths += GetTotalControlWidth(visibleControls[prevIdx]);
                        continue;
                    }

                    if (targetWidthSum < insertedWidths + GetTotalControlWidth(visibleControls[prevIdx])
                        && rowIndex != NumberOfAllowedRows)
                    {
                        break;
                    }
                    insertedWidths += GetTotalControlWidth(visibleControls[prevIdx]);
                }
                rows.Add(insertedWidths);
            }

            var flowWidth = rows.Max();
            // The larger of the widest row and the widest single control, plus 2: here max(70, 50)
            // + 2 = 72.
            Width =  rowMaxWidth > flowWidth ? rowMaxWidth + 2: flowWidth + 2;
        }

        private void SetWidthInRelationToControlsForVerticalFlow(List<Control> visibleControls)
        {
            // Each simulated column starts with the full Height; its first control is placed
            // unconditionally, and the column's width is that of its widest control.
            var xSum = 0;
            var availableHeightTotal = Height;
            var newColumn = false;
            
            int maxWidthInCurrentColumnWhenNotZero = 0;
            
            for (int i = 0; i < visibleControls.Count; i++)
            {
                var ctrl = visibleControls[i];
                if (!newColumn)
                {
                    newColumn = true;
                    availableHeightTotal -= GetTotalControlHeight(ctrl);
                    availableHeightTotal = availableHeightTotal <= 0 ? 0 : availableHeightTotal;
                    maxWidthInCurrentColumnWhenNotZero = GetTotalControlWidth(ctrl);
                    
                    if (i == visibleControls.Count - 1)
                    {
                        xSum += maxWidthInCurrentColumnWhenNotZero;
                    }
                    continue;
                }

                // A control fits only if the remaining height is strictly greater than its height.
                // Example with Height 100 and controls 40 high, 30, 50 and 20 wide: the first two
                // fit, leaving 20 with column width 50. The third closes that column and is
                // retried in a new one, giving 50 + 20 = 70.
                if (availableHeightTotal > GetTotalControlHeight(ctrl))
                {
                    availableHeightTotal -= GetTotalControlHeight(ctrl);
                    availableHeightTotal = availableHeightTotal <= 0 ? 0 : availableHeightTotal;
                    maxWidthInCurrentColumnWhenNotZero =
                        (maxWidthInCurrentColumnWhenNotZero > GetTotalControlWidth(ctrl))
                        ? maxWidthInCurrentColumnWhenNotZero
                        : GetTotalControlWidth(ctrl);
                    
                    if (i == visibleControls.Count - 1)
                    {
                        xSum += maxWidthInCurrentColumnWhenNotZero;
                    }
                }
                else
                {
                    newColumn = false;
                    availableHeightTotal = Height;
                    i--; // Process the same control again in the next column
                    xSum += maxWidthInCurrentColumnWhenNotZero;
                }
            }
            Width = xSum;
        }

        private int GetTotalControlHeight(Control ctrl)
        {
            return ctrl.Height + ctrl.Margin.Top + ctrl.Margin.Bottom;
        }

        private int GetTotalControlWidth(Control ctrl)
        {
            return ctrl.Width + ctrl.Margin.Left + ctrl.Margin.Right;
        }
    }
}
