/*
 * Keeps chart elements in a grid of rows and columns and splits the rows into pages of RowsPerPage
 * rows each. Every change to the grid or the paging is pushed to the ChartControl it owns (page
 * count, current page, position, element headers) and then announced through LayoutModified.
 * BeginLayoutModifications and EndLayoutModifications pause the notification, the repositioning
 * and the header refresh during a batch and catch up once at the end. One recursive
 * ReaderWriterLockSlim guards the grid. Removing an element shifts every later element one cell
 * back in row-major order and trims trailing empty rows. Elements are told about attach, move and
 * detach through their own interface methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public partial class ChartPageLayout: IDisposable
  {
    #region Fields

    /// <summary>
    /// Upper bound for RowsPerPage, checked in its setter.
    /// </summary>
    public const int MAX_ROWS_PER_PAGE = 6;

    /// <summary>
    /// Upper bound for ColumnCount, checked in its setter.
    /// </summary>
    public const int MAX_COLUMN_COUNT = 6;
    
    #region Layouting

    /// <summary>
    /// Divisor in PageCount. It is set to 1 on initialization, and the setter only accepts 1 to
    /// MAX_ROWS_PER_PAGE, so PageCount never divides by zero.
    /// </summary>
    private int _rowsPerPage;

    private int _rowCount;

    private int _columnCount;

    /// <summary>
    /// One-based page index. When a change lowers PageCount it is clamped down to PageCount, which
    /// can make it 0 once the grid has no rows.
    /// </summary>
    private int _currentPage;

    #endregion //Layouting

    private readonly ChartControl _chartControl;

    /// <summary>
    /// Outer list holds the rows and each inner list holds one entry per column. A null entry marks
    /// a free cell, and the row and column setters keep the lists at _rowCount by _columnCount.
    /// </summary>
    private List<List<IChartPageLayoutElement>> _elements;

    #endregion //Fields

    #region Constructors

    /// <summary>
    /// The chart control must exist before InitializeLayout runs, because initialization pushes the
    /// page count, position and current page to it.
    /// </summary>
    public ChartPageLayout(ch.AlraBex.Lantaria.Client.Plot.Plot plot, Control owner, bool useHardwareAcceleration)
    {
      if (owner == null)
      {
        throw new ArgumentNullException(nameof(owner));
      }

      this._chartControl = ch.AlraBex.Lantaria.Client.Plot.ChartControlFactoryManager.Instance.CreateChartControl(plot, owner, useHardwareAcceleration);

      this.InitializeLayout();
    }

    #endregion //Constructors

    #region Properties

    public int PageCount
    {
      // Ceiling of rows divided by rows per page. Example: 7 rows with 3 per page gives 7 % 3 = 1,
      // so 2 + 1 = 3 pages, while 6 rows give exactly 2. Zero rows give 0 pages.
      get { return this._rowCount % this._rowsPerPage == 0 ? this._rowCount / this._rowsPerPage : this._rowCount / this._rowsPerPage + 1; }
    }

    public int RowsPerPage
    {
      get { return this._rowsPerPage; }
      // Takes no lock. After validating and skipping an unchanged value, it recomputes the page
      // count, clamps the current page, then updates the control, the positions, the headers and
      // the listeners in that order.
      set
      {
        if (value < 1 || value > MAX_ROWS_PER_PAGE)
        {
          throw new ArgumentException($"RowsPerPage value must be between '1' and '{MAX_ROWS_PER_PAGE}' (given: '{value}').");
        }

        if (value == this._rowsPerPage)
        {
          return;
        }

        this._rowsPerPage = value;

        var pageCount = this.PageCount;

        if (this._currentPage > pageCount)
        {
          this._currentPage = pageCount;
        }

        this._chartControl.PageCount = pageCount;

        this.AlignChartsPosition();

        this.UpdateAllElementHeader();

        this.NotifyLayoutModified();
      }
    }

    public int RowCount
    {
      get { return this._rowCount; }
      // The write lock is taken before validation so that both the throw and the early return
      // release it through the finally block.
      set
      {
        this._elementsLock.EnterWriteLock();

        int pageCount;

        try
        {
          if (value < 0)
          {
            throw new ArgumentException($"RowCount value must be positive (given: '{value}').");
          }

          if (value == this._rowCount)
          {
            return;
          }

          if (value > this._rowCount)
          {
            // _rowCount is only assigned after the loop, so the bound stays new minus old.
            // Example: growing from 2 to 5 appends 3 rows of _columnCount nulls each.
            for (int i = 0; i < value - this._rowCount; i++)
            {
              var row = new List<IChartPageLayoutElement>();

              for (int j = 0; j < this._columnCount; j++)
              {
                row.Add(null);
              }

              this._elements.Add(row);
            }
          }
          else
          {
            // Rows are removed from the bottom, and every element in a removed row is disposed and
            // detached first.
            while (this._elements.Count > value)
            {
              var rowIndex = this._elements.Count - 1;

              for (int i = 0; i < this._columnCount; i++)
              {
                var element = this._elements[rowIndex][i];

                if (element == null)
                {
                  continue;
                }

                element.Dispose();
                element.DetachFromLayout();
              }

              this._elements.RemoveAt(rowIndex);
            }
          }

          this._rowCount = value;

          pageCount = this.PageCount;

          if (this._currentPage > pageCount)
          {
            this._currentPage = pageCount;
          }
        }
        finally
        {
          this._elementsLock.ExitWriteLock();
        }

        // Runs after the lock is released, so the control and the LayoutModified handlers work
        // outside the grid lock.
        this._chartControl.PageCount = pageCount;

        this.AlignChartsPosition();

        this.NotifyLayoutModified();
      }
    }

    public int CurrentPage
    {
      get { return this._currentPage; }
      set
      {
        // The equality check comes before the range check, so assigning the current value returns
        // quietly even when it lies outside 1 to PageCount, for example 0 on an empty grid.
        if (value.Equals(this._currentPage))
        {
          return;
        }

        if (value < 1 || value > this.PageCount)
        {
          throw new ArgumentOutOfRangeException();
        }

        this._currentPage = value;

        this._chartControl.CurrentPage = this._currentPage;

        this.NotifyLayoutModified();
      }
    }

    public int ColumnCount
    {
      get { return this._columnCount; }
      // Same locking pattern as RowCount. Columns are added to or removed from the right end of
      // every row, and remaining elements keep their cells.
      set
      {
        this._elementsLock.EnterWriteLock();

        int pageCount;

        try
        {
          if (value < 0 || value > MAX_COLUMN_COUNT)
          {
            throw new ArgumentException($"ColumnCount value must be between '1' and '{MAX_COLUMN_COUNT}' (given: '{value}').");
          }

          if (value == this._columnCount)
          {
            return;
          }

          if (value > this._columnCount)
          {
            foreach (var row in this._elements)
            {
              for (int i = 0; i < value - this._columnCount; i++)
              {
                row.Add(null);
              }
            }
          }
          else
          {
            foreach (var row in this._elements)
            {
              // Iterates from the last index down so that RemoveAt never shifts an index that is
              // still to be visited. Elements in the dropped columns are disposed and detached.
              for (int i = this._columnCount - 1; i >= value; i--)
              {
                var element = row[i];
                element?.Dispose();
                element?.DetachFromLayout();
                row.RemoveAt(i);
              }
            }
          }

          this._columnCount = value;

          pageCount = this.PageCount;

          if (this._currentPage > pageCount)
          {
            this._currentPage = pageCount;
          }
        }
        finally
        {
          this._elementsLock.ExitWriteLock();
        }

        this._chartControl.PageCount = pageCount;

        this.AlignChartsPosition();

        this.NotifyLayoutModified();
      }
    }

    public ChartControl ChartControl
    {
      get { return this._chartControl; }
    }

    /// <summary>
    /// Returns a row-major snapshot of the occupied cells. ToArray runs inside the read lock
    /// because the LINQ query is deferred and would otherwise enumerate after the lock is released.
    /// </summary>
    public IEnumerable<IChartPageLayoutElement> Elements
    {
      get
      {
        this._elementsLock.EnterReadLock();

        try
        {
          return this._elements
                     .SelectMany(l => l)
                     .Where(e => e != null)
                     .ToArray();
        }
        finally
        {
          this._elementsLock.ExitReadLock();
        }
      }
    }

    public bool UseHardwareAcceleration
    {
      get { return this._chartControl.UseHardwareAcceleration; }
      set { this._chartControl.UseHardwareAcceleration = value; }
    }

    #endregion //Properties


    #region Methods

    /// <summary>
    /// Only the upper bounds are checked here; a negative index reaches the List indexer. Returns
    /// null for a free cell.
    /// </summary>
    public IChartPageLayoutElement GetElement(int row, int column)
    {
      this._elementsLock.EnterReadLock();

      try
      {
        if (row >= this._rowCount || column >= this._columnCount)
        {
          throw new ArgumentOutOfRangeException();
        }

        return this._elements[row][column];
      }
      finally
      {
        this._elementsLock.ExitReadLock();
      }
    }

    /// <summary>
    /// The cell is written under the write lock. Attaching the element, refreshing its header and
    /// subscribing to its header events then run outside the lock.
    /// </summary>
    public void SetElement(IChartPageLayoutElement element, int row, int column)
    {
      this._elementsLock.EnterWriteLock();

      try
      {
        if (row >= this._rowCount || column >= this._columnCount)
        {
          throw new ArgumentOutOfRangeException();
        }

        this._elements[row][column] = element;
      }
      finally
      {
        this._elementsLock.ExitWriteLock();
      }

      element.SetLayout(this, row, column);

      this._chartControl.UpdateElementHeader(element);

      this.RegisterElementEvents(element);
    }

    /// <summary>
    /// Header events and the header go first, then the cell is cleared, which meets ShiftElements'
    /// precondition of a free start cell. The element is detached only after the shift and the row
    /// trimming.
    /// </summary>
    public void RemoveElement(IChartPageLayoutElement element)
    {
      this.UnregisterElementEvents(element);

      this._chartControl.RemoveElementHeader(element);

      // The upgradeable lock is held across the clear and the shift, so no other writer can change
      // the grid between them. ShiftElements and RowCount re-enter it recursively.
      this._elementsLock.EnterUpgradeableReadLock();
      try
      {
        this._elementsLock.EnterWriteLock();
        try
        {
          // The cell is cleared only if the element's stored position still lies inside the grid.
          if (element.Row < this._rowCount && element.Column < this._columnCount)
          {
            this._elements[element.Row][element.Column] = null;
          }
        }
        finally
        {
          this._elementsLock.ExitWriteLock();
        }

        this.ShiftElements(element.Row, element.Column);
      }
      finally
      {
        this._elementsLock.ExitUpgradeableReadLock();
      }

      element.DetachFromLayout();

      this.UpdateAllElementHeader();
    }

    /// <summary>
    /// Detaches every element and removes its header without disposing it, then resets to a single
    /// empty cell. Listeners are notified after the lock is released.
    /// </summary>
    public void ClearLayout()
    {
      this._elementsLock.EnterReadLock();
      try
      {
        foreach (var elem in this._elements.SelectMany(l => l).Where(e => e != null))
        {
          elem.DetachFromLayout();
          this._chartControl.RemoveElementHeader(elem);
        }

        this.InitializeLayout();
      }
      finally
      {
        this._elementsLock.ExitReadLock();
      }

      this.NotifyLayoutModified();
    }

    #endregion //Methods

    #region Modification tracking

    /// <summary>
    /// When false, it suppresses NotifyLayoutModified, AlignChartsPosition and
    /// UpdateAllElementHeader. Chart-control page counts and current pages are still updated.
    /// </summary>
    private bool _notifyLayoutModified = true;

    public event ch.AlraBex.Lantaria.EventHandler<ChartPageLayout, EventArgs> LayoutModified;

    /// <summary>
    /// Not counted: a single EndLayoutModifications call re-enables everything, however many Begin
    /// calls came before it.
    /// </summary>
    public void BeginLayoutModifications()
    {
      this._notifyLayoutModified = false;
    }

    /// <summary>
    /// Catches up on what was suppressed during the batch: one realignment, one header refresh and
    /// one notification.
    /// </summary>
    public void EndLayoutModifications()
    {
      this._notifyLayoutModified = true;

      this.AlignChartsPosition();

      this.UpdateAllElementHeader();

      this.NotifyLayoutModified();
    }

    #endregion // Modification tracking


    #region Private Methods

    /// <summary>
    /// Assigns the fields directly instead of using the setters, so nothing is disposed and no
    /// event is raised here. The control receives PageCount 1 and CurrentPage 1.
    /// </summary>
    private void InitializeLayout()
    {
      this._rowsPerPage = 1;
      this._rowCount = 1;
      this._columnCount = 1;
      this._currentPage = 1;

      this._elements = new List<List<IChartPageLayoutElement>>()
      {
        new List<IChartPageLayoutElement>()
        {
          null
        }
      };

      this._chartControl.PageCount = this.PageCount;
      this._chartControl.SetChartControlPosition();
      this._chartControl.CurrentPage = this._currentPage;
    }

    /// <summary>
    /// Shift elements at the specified index and all preceding next elements inside the layout.
    /// <para>Index must be a free item position inside the layout.</para>
    /// </summary>
    private void ShiftElements(int fromRow, int fromColumn)
    {
      // Takes the upgradeable lock so the row trimming below can run under the same lock scope as
      // the shift.
      this._elementsLock.EnterUpgradeableReadLock();

      try
      {
        var movedElements = new List<IChartPageLayoutElement>();

        this._elementsLock.EnterWriteLock();
        try
        {
          if (this._elements[fromRow][fromColumn] != null)
          {
            throw new InvalidOperationException("Cannot shift elements because the spawn position is not free.");
          }

          // Row-major linear index. Example: with 3 columns and 3 rows, a gap at (1,0) gives start
          // 3 and 9 cells. The loop runs i = 3 to 7, each step moving cell i + 1 into cell i and
          // clearing cell i + 1, so the gap travels to cell 8.
          var spawnIndex = fromRow * this._columnCount + fromColumn;
          var maxCountOfFreePositions = this._rowCount * this._columnCount;
          for (int i = spawnIndex; i < maxCountOfFreePositions - 1; i++)
          {
            var row1 = i / this._columnCount;
            var col1 = i % this._columnCount;

            var row2 = (i + 1) / this._columnCount;
            var col2 = (i + 1) % this._columnCount;

            var elem2 = this._elements[row2][col2];
            this._elements[row1][col1] = elem2;
            this._elements[row2][col2] = null;

            // Empty cells are moved like any other, but only real elements get Move and a later
            // header refresh.
            if (elem2 == null) continue;

            // Updates only the element's stored row and column and its move hook; it stays
            // attached to the same layout.
            elem2.Move(row1, col1);
            movedElements.Add(elem2);
          }
        }
        finally
        {
          this._elementsLock.ExitWriteLock();
        }

        //Adjust row count to the computed minimum one to display all elements.
        var usedRowCount = 0;
        // usedRowCount ends as the index of the last row holding an element, plus one. Example:
        // elements only in rows 0 and 1 of 3 give 2. An empty grid gives 0, which makes PageCount
        // 0.
        for (int r = 0; r < this._elements.Count; r++)
        {
          if (this._elements[r].Any(e => e != null))
          {
            usedRowCount = r + 1;
          }
        }
        // Shrinks rows to the last row that still holds an element, so no element is dropped.
        // This relies on recursive locking, because RowCount takes the write lock again.
        this.RowCount = usedRowCount;

        // Headers are refreshed after trimming, using the positions each moved element now holds.
        movedElements.ForEach((e) => this._chartControl.UpdateElementHeader(e));
      }
      finally
      {
        this._elementsLock.ExitUpgradeableReadLock();
      }
    }

    private void NotifyLayoutModified()
    {
      if (this.LayoutModified != null && this._notifyLayoutModified)
      {
        this.LayoutModified(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Skipped during a batch; EndLayoutModifications repositions once at the end.
    /// </summary>
    private void AlignChartsPosition()
    {
      if (this._notifyLayoutModified)
      {
        this._chartControl.SetChartControlPosition();
      }
    }

    private void RegisterElementEvents(IChartPageLayoutElement element)
    {
      element.HeaderTextChanged += this.OnElementHeaderTextChanged;
      element.HeaderVisibleChanged += this.OnElementHeaderVisibleChanged;
    }

    private void UnregisterElementEvents(IChartPageLayoutElement element)
    {
      element.HeaderTextChanged -= this.OnElementHeaderTextChanged;
      element.HeaderVisibleChanged -= this.OnElementHeaderVisibleChanged;
    }

    /// <summary>
    /// Goes through the Elements snapshot, so the grid's read lock is already released while the
    /// control updates each header.
    /// </summary>
    private void UpdateAllElementHeader()
    {
      if (this._notifyLayoutModified)
      {
        this.Elements.ForEach(this._chartControl.UpdateElementHeader);
      }
    }

    /// <summary>
    /// A text change refreshes only the header text, whereas a visibility change below refreshes
    /// the whole header.
    /// </summary>
    private void OnElementHeaderTextChanged(IChartPageLayoutElement element, EventArgs args)
    {
      this._chartControl.UpdateElementHeaderText(element);
    }

    private void OnElementHeaderVisibleChanged(IChartPageLayoutElement element, EventArgs args)
    {
      this._chartControl.UpdateElementHeader(element);
    }

    #endregion //Private Methods

    #region IDisposable

    /// <summary>
    /// The elements are copied under the read lock, then unsubscribed and disposed outside it; they
    /// are not detached. The chart control is disposed last.
    /// </summary>
    public virtual void Dispose()
    {
      this._elementsLock.EnterReadLock();
      IEnumerable<IChartPageLayoutElement> elements;

      try
      {
        elements = this._elements
                       .SelectMany(l => l)
                       .Where(e => e != null)
                       .ToArray();
      }
      finally
      {
        this._elementsLock.ExitReadLock();
      }

      foreach (var elem in elements)
      {
        this.UnregisterElementEvents(elem);
        elem.Dispose();
      }

      this._chartControl?.Dispose();
    }

    #endregion

    #region Concurrency

    /// <summary>
    /// Recursion support is needed because RemoveElement, ShiftElements and the RowCount setter
    /// nest upgradeable and write locks on the same thread.
    /// </summary>
    private readonly ReaderWriterLockSlim _elementsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    #endregion //Concurrency
  }
}
