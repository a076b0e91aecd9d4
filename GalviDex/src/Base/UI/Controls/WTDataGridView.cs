/*
 * A DataGridView subclass with a fixed look and feel, row filtering by predicate, row-index change
 * events and per-column width storage in the current user's registry hive. Filter(predicate) wraps
 * FilterRows in a waiting cursor, suspended layout and a stopwatch, then raises FilteringCompleted
 * and may raise LowPerformanceDetected. Filter() stores the visible row count in Counter, which
 * raises CounterChanged and is reset to 0 whenever the data source changes. The AutoFilter flag
 * swaps column header cells between auto-filter cells and plain ones, and it is reapplied each
 * time the binding context changes. SelectionChanged is turned into CurrentRowIndexChanged and
 * SelectedRowIndexChanged only when the matching index differs from the last one seen.
 */
namespace GalviDex.Base.UI.Controls
{
  using System;
  using System.Data;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Linq;
  using System.Windows.Forms;
  using System.Windows.Forms.Design;
  using System.ComponentModel;
  using Toolbox;
  using Shared;

  [Designer(typeof(ControlDesigner))]

  public class WTDataGridView : DataGridView
  {
    int _Counter;
    bool _AutoFilter;
    bool _DataFiltered;
    public event EventHandler LowPerformanceDetected;
    public event EventHandler FilteringCompleted;
    public event EventHandler CounterChanged;
    public event EventHandler<ValueEventArgs<int>> CurrentRowIndexChanged;
    public event EventHandler<ValueEventArgs<int>> SelectedRowIndexChanged;
    /// <summary>
    /// Compared with the stopwatch result in Filter; a filter pass longer than this counts as slow.
    /// </summary>
    protected const long FILTERING_TIME_THRESHOLD = 1000; // [ms]
    /// <summary>
    /// OnLowPerformanceDetected raises its event only while this is false, then sets it to true, so
    /// the event fires at most once until a caller resets it.
    /// </summary>
    public bool IsLowPerformanceMode = true;
    /// <summary>
    /// Starts at -1, the value CurrentRowIndex and SelectedRowIndex return when nothing is there,
    /// so the first real row produces a change event.
    /// </summary>
    private int lastCurrentRowIndex = -1;
    private int lastSelectedRowIndex = -1;
    WTStopWatch sw;
    public bool SaveColumnWidthsOnDispose;
    /// <summary>
    /// Appended to the column name to form the registry value name, e.g. column "Price" is stored
    /// as "Price_W".
    /// </summary>
    private const string ColumnWidthRegistrySuffix = "_W";

    protected bool DataFilterSuspended;
    protected bool DataLoadSuspended;

    public int Counter
    {
      get => _Counter;
      set
      {
        // Only a real change raises CounterChanged; setting 0 twice in a row raises it once.
        if (_Counter != value)
        {
          _Counter = value;
          OnCounterChanged();
        }
      }
    }

    /// <summary>
    /// Initializes all properties and event handlers (according to our standards) for the WTDataGridView.
    /// </summary>
    public WTDataGridView ()
    {
      Counter = 0;
      AllowUserToAddRows = false;
      AllowUserToDeleteRows = false;
      BackgroundColor = SystemColors.Window;
      CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
      ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      DefaultCellStyle = new WTDataGridViewCellStyle();
      RowHeadersVisible = false;
      RowsDefaultCellStyle = new WTDataGridViewCellStyle();
      RowTemplate.Height = 16;
      if (NativeMethods.IsMono) RowTemplate.MinimumHeight = 18; // Mono draws no cell text in rows lower than 18 pixels; the designers set 16
      RowTemplate.Resizable = DataGridViewTriState.False;
      SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      ShowCellToolTips = false;
      AlternatingRowsDefaultCellStyle = new WTDataGridViewEvenRowsCellStyle();

      // Hooks BindingContextChanged and DataBindingComplete, which keep AutoFilter and
      // DataFiltered in step with the bound data.
      this.InitializeComponent();
      this.DataSourceChanged += new EventHandler(WTDataGridView_DataSourceChanged);
      sw = WTStopWatch.Get (this.GetType (), "DataGridView.Filter performance measurment");
      this.KeyDown += WTDataGridView_KeyDown;
      SelectionChanged += OnSelectionChanged;
    }

    public int CurrentRowIndex => CurrentRow?.Index ?? -1;
    
    /// <summary>
    /// Uses the virtual IsItemSelected, so a subclass that overrides it also changes when this
    /// returns -1.
    /// </summary>
    public int SelectedRowIndex => IsItemSelected ? SelectedRows[0].Index : -1;

    public bool AutoFilter
    {
      get => _AutoFilter;
      set
      {
        // Kept per column because a fresh header cell does not carry over the old header text.
        string headerText = string.Empty;

        _AutoFilter = value;

        // The flag is stored even without a data source; the BindingContextChanged handler applies
        // it once data is bound.
        if (this.DataSource == (object)null)
          return;

        if (this.AutoFilter)
        {
          foreach (DataGridViewColumn column in (BaseCollection)this.Columns)
          {
            column.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            // The existing header cell is passed to the auto-filter cell's constructor after its
            // wrap mode has been turned off.
            column.HeaderCell = (DataGridViewColumnHeaderCell) new WTDataGridViewAFColumnHeaderCell(column.HeaderCell);
          }
        }
        else
        {
          foreach (DataGridViewColumn column in (BaseCollection)this.Columns)
          {
            headerText = column.HeaderText;
            column.HeaderCell = new DataGridViewColumnHeaderCell();
            column.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            // Restores the text that replacing the header cell would otherwise lose.
            column.HeaderText = headerText;
          }

          // The filter is removed only when DataBindingComplete found an active filter string.
          if (!this.DataFiltered)
            return;

          WTDataGridViewAFColumnHeaderCell.RemoveFilter(this);
        }
      }
    }

    public bool DataFiltered
    {
      get => _DataFiltered;
      private set
      {
        _DataFiltered = value;
      }
    }

    protected virtual void OnLowPerformanceDetected()
    {
      // Without a subscriber the mode flag is left unchanged, so a later subscriber can still be
      // notified.
      if (IsLowPerformanceMode || LowPerformanceDetected == null)
        return;

      IsLowPerformanceMode = true;

      LowPerformanceDetected((object)this, (EventArgs) null);
    }

    protected virtual void OnFilteringCompleted()
    {
      FilteringCompleted?.Invoke((object)this, (EventArgs)null);
    }

    private void OnCounterChanged()
    {
      CounterChanged?.Invoke((object)this, (EventArgs) null);
    }

    private void OnSelectionChanged (object sender, EventArgs eventArgs)
    {
      if (lastCurrentRowIndex != CurrentRowIndex)
      {
        lastCurrentRowIndex = CurrentRowIndex;
        OnCurrentRowIndexChanged ();
      }

      if (SelectedRowIndex != lastSelectedRowIndex)
      {
        lastSelectedRowIndex = SelectedRowIndex;
        OnSelectedRowIndexChanged();
      }
    }

    private void OnCurrentRowIndexChanged ()
    {
      CurrentRowIndexChanged?.Invoke(this, new ValueEventArgs<int>(CurrentRowIndex));
    }

    private void OnSelectedRowIndexChanged()
    {
      SelectedRowIndexChanged?.Invoke(this, new ValueEventArgs<int>(SelectedRowIndex));
    }

    private void WTDataGridView_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Return)
        return;
      // Suppressing the key press stops the grid's own Enter handling; Enter then acts like a
      // double-click through EnterPressed.
      e.SuppressKeyPress = true;
      this.EnterPressed();
    }

    protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
    {
      base.OnCellPainting(e);

      // Only column header cells are painted here: the row index is -1 and the column index is at
      // least 0. The top-left corner cell and the data cells keep the default painting.
      if (e.RowIndex != -1 || e.ColumnIndex <= -1)
        return;

      // Marking the event handled stops the default header background; the code instead fills the
      // cell with the default back color, draws a one-pixel bottom line and then paints the
      // content.
      e.Handled = true;

      using (Brush backgroundBrush = (Brush) new SolidBrush(DefaultCellStyle.BackColor))
        e.Graphics.FillRectangle(backgroundBrush, e.CellBounds);

      using (Pen bottomLinePen = 
        new Pen(UIConstants.Colors.Borders.DefaultBorderColor))
      {
        bottomLinePen.DashStyle = DashStyle.Solid;
        // Drawn at Bottom - 1 so the line stays inside the cell, e.g. a cell with Bottom 22 gets
        // its line at y 21; it starts at x 0, not at the cell's left edge.
        e.Graphics.DrawLine(bottomLinePen, new Point(0, e.CellBounds.Bottom - 1), new Point(e.CellBounds.Right, e.CellBounds.Bottom - 1));
      }

      e.PaintContent(e.ClipBounds);
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      this.Invalidate();
    }

    protected virtual void EnterPressed()
    {
      // Routes Enter to the same handlers as a double-click; subclasses can override this.
      this.OnDoubleClick(EventArgs.Empty);
    }

    private void WTDataGridView_DataSourceChanged(object sender, EventArgs e)
    {
      Counter = 0;
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();

      // 
      // WTDataGridView
      // 
      this.BindingContextChanged += new EventHandler(this.WTDataGridView_BindingContextChanged);
      this.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.WTDataGridView_DataBindingComplete);
      this.ResumeLayout(false);
    }

    protected virtual void ForceResize()
    {
      // Shrinking and regrowing by one pixel raises two resize events, and OnResize invalidates
      // the whole control; Filter calls this after every pass.
      this.Height--;
      this.Height++;
    }

    #region Column Serialization

    public void LoadColumnWidths()
    {
      foreach (DataGridViewColumn column in Columns)
        LoadColumnWidth (column);
    }

    protected void LoadColumnWidth (DataGridViewColumn column)
    {
      // Only columns whose Resizable is explicitly True are read or written; other columns keep
      // their designer width.
      if (DataGridViewTriState.True == column.Resizable)
        try
        {
          // The current width is the default value, and any exception is swallowed, so the width
          // stays unchanged on failure.
          column.Width = (int)WTDataExchange.GetRegistry(GetColumnWidthRegistryKey(), GetColumnWidthRegistryValueName(column), column.Width);
        }
        catch { }
    }

    public void SaveColumnWidths()
    {
      foreach (DataGridViewColumn column in Columns)
        SaveColumnWidth (column);
    }

    public void SaveColumnWidth (DataGridViewColumn column)
    {
      if (DataGridViewTriState.True == column.Resizable)
        WTDataExchange.SetRegistry(GetColumnWidthRegistryKey(), GetColumnWidthRegistryValueName(column), column.Width);
    }

    private string GetColumnWidthRegistryKey()
    {
      // The root key depends on whether the product's registry root exists; below it the path ends
      // in WindowPos and the grid's Name, so grids with the same Name in one product share widths.
      string rootKey = WTDataExchange.GalviDexRegistryRootExists ?
        "HKEY_CURRENT_USER\\Software\\LanriNor" :
        "HKEY_CURRENT_USER\\Software\\Datos";
      return $"{rootKey}\\{Application.ProductName}\\WindowPos\\{Name}";
    }

    private static string GetColumnWidthRegistryValueName(DataGridViewColumn col)
    {
      return col.Name + ColumnWidthRegistrySuffix;
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      // Widths are saved before base disposal, while the columns are still there.
      if (SaveColumnWidthsOnDispose)
        SaveColumnWidths();

      base.Dispose(disposing);
    }

    protected void WTDataGridView_BindingContextChanged(object sender, EventArgs e)
    {
      if (DataSource == (object) null)
        return;
      // The self-assignment runs the setter again, rebuilding the header cells for the new
      // binding.
      AutoFilter = AutoFilter;
    }

    private void WTDataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {
      // True only when AutoFilter is on and the auto-filter cells report a non-empty filter
      // string.
      DataFiltered = AutoFilter && !string.IsNullOrEmpty(WTDataGridViewAFColumnHeaderCell.GetFilter(this));
    }

    public bool IsEmpty => Rows.Count == 0;

    public virtual bool IsItemSelected => SelectedRows.Count > 0;

    public bool IsCurrentItemSelected => CurrentRow?.Selected ?? false;

    /// <summary>
    /// Accepts every row; Filter() uses it to make all rows visible.
    /// </summary>
    private static bool DummyRowCriteria(DataGridViewRow row)
    {
      return true;
    }

    public int Filter(Predicate<DataGridViewRow> rowVisible)
    {
      using (new WaitingCursor((Control)this))
      {
        try
        {
          this.SuspendLayout();

          sw.StartWatch (false);

          int num = FilterRows(rowVisible);

          // FilteringCompleted handlers run before the timing check, so their time counts toward
          // the threshold.
          OnFilteringCompleted();

          if (sw.StopWatch("") > FILTERING_TIME_THRESHOLD)
            OnLowPerformanceDetected();

          return num;
        }
        catch (Exception ex)
        {
          // The exception is logged; the finally block still resumes layout, and the method
          // returns 0.
          WTDebug.Exception2Console(ex, true, "");
        }
        finally
        {
          this.ResumeLayout(true);
          this.ForceResize();
        }
      }

      return 0;
    }

    public void SuspendDataFilter()
    {
      DataFilterSuspended = true;
    }

    public void ResumeDataFilter()
    {
      DataFilterSuspended = false;
    }

    public void SuspendDataLoad()
    {
      DataLoadSuspended = true;
    }

    public void ResumeDataLoad()
    {
      DataLoadSuspended = false;
    }

    public void SuspendDataOperations()
    {
      SuspendDataLoad();
      SuspendDataFilter();
    }

    public void ResumeDataOperations()
    {
      ResumeDataLoad();
      ResumeDataFilter();
    }

    public virtual int Filter()
    {
      // Stores the visible row count in Counter, which raises CounterChanged only if the count
      // changed.
      Counter = Filter(DummyRowCriteria);
      return Counter;
    }

    public event EventHandler Filtering;
    protected void OnFiltering ()
    {
      this.Filtering?.Invoke (this, new EventArgs ());
    }

    /// <summary>
    /// Filters content by setting the row visibility according to a user defined filter criteria
    /// </summary>
    /// <param name="rowVisible">the user defined criteria in form of a delegate.</param>
    /// <returns>the rows currently visible</returns>
    protected virtual int FilterRows(Predicate<DataGridViewRow> rowVisible)
    {
      var counter = 0;

      // While filtering is suspended, no row is touched and the current visible count is returned
      // as is.
      if (DataFilterSuspended)
        counter = Rows.GetRowCount(DataGridViewElementStates.Visible);

      else
      {
        // If the current row would be hidden, the current cell and selection are cleared first,
        // because the grid does not allow hiding the row that holds the current cell.
        if (this.CurrentRow != null && !rowVisible.Invoke(this.CurrentRow))
        {
          this.CurrentCell = (DataGridViewCell)null;
          this.ClearSelection();
        }

        // Filtering is raised after that clearing and before any row visibility changes.
        OnFiltering ();

        foreach (DataGridViewRow row in this.Rows)
        {
          // The predicate runs once for every row, including the current row it was already called
          // on.
          row.Visible = rowVisible(row);
          if (row.Visible)
            ++counter;
        }
      }

      return counter;
    }

    /// <summary>
    /// Returns the number of visible rows
    /// </summary>
    /// <returns>number of visible rows</returns>
    public int VisibleRowsCount => Rows.Cast<DataGridViewRow>().Count(r => r.Visible);

    /// <summary>
    /// returns the first row (visible or hidden) which matches a certain criteria
    /// </summary>
    /// <param name="rowCriteria">the criteria used to filter the rows.</param>
    /// <returns>the first row matching the criteria or null.</returns>
    public DataGridViewRow GetFirstRow(Predicate<DataGridViewRow> rowCriteria)
    {
      // Hidden rows are included, and rows are checked in collection order.
      return Rows.Cast<DataGridViewRow>().FirstOrDefault<DataGridViewRow>
      (row => rowCriteria(row));
    }

    /// <summary>
    /// Makes the visible columns within the WTDataGridView translatable.
    /// </summary>
    public void MakeColumnsTranslatable()
    {
      foreach (DataGridViewColumn column in this.Columns)
      {
        if (column.Visible)
          column.Tag = (object) "/T";
      }
    }

    public int FirstVisibleColIndex
    {
      get
      {
        // Walks columns in collection (Index) order, not in display order.
        foreach (DataGridViewColumn column in Columns)
        {
          if (column.Visible)
            return column.Index;
        }

        return -1;
      }
    }

    public DataGridViewCell GetFirstVisibleCell()
    {
      // The row lookup returns -1 when no row is visible; a missing row or column makes this
      // method return null.
      int firstVisibleRowIndex = Rows.GetFirstRow(DataGridViewElementStates.Visible);
      int firstVisibleColumnIndex = FirstVisibleColIndex;

      if (firstVisibleRowIndex > -1 && firstVisibleColumnIndex > -1)
        return this[firstVisibleColumnIndex, firstVisibleRowIndex];
      else
        return null;
    }
    
    protected void SetCurrentCellBySelection(DataGridViewRow selectedRow = null)
    {
      if (selectedRow == null && SelectedRows.Count == 0)
        return;

      // An explicit row takes precedence over the first entry of SelectedRows; the new current
      // cell is in the first visible column.
      CurrentCell = (selectedRow ?? SelectedRows[0]).Cells[FirstVisibleColIndex];
    }

    protected void SetSelectedByCurrentCell(DataGridViewCell currentCell = null)
    {
      if (currentCell == null && this.CurrentCell == null)
        return;

      currentCell = currentCell ?? CurrentCell;

      // Selection is cleared first so that only the owning row of the cell stays selected; the
      // cell then becomes current.
      ClearSelection();
      currentCell.OwningRow.Selected = true;
      CurrentCell = currentCell;
    }

    public void SelectRow (int rowIndex)
    {
      // The new current cell is in the first visible column of the row, and
      // SetSelectedByCurrentCell then makes that row the only selected one.
      CurrentCell = Rows[rowIndex].Cells[FirstVisibleColIndex];
      SetSelectedByCurrentCell();
    }

    public void DisplayCurrentCell ()
    {
      // Scrolls the grid so the current cell is the first one displayed.
      FirstDisplayedCell = CurrentCell;
    }

    public virtual string ValueMember { get; set; }

    public virtual object SelectedValue { get; set; }
  }
}
