namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents the <see cref="TablePlot"/>'s column. Used to construct the column. 
    /// Many times you won't need to construct it by yourself, but instead use existing columns objects in <see cref="TablePlot"/>'s <see cref="TablePlot.Columns"/> list.
    /// </summary>
    public class TablePlotColumn : IDisposable, IEquatable<TablePlotColumn>
    {
        public event EventHandler<TablePlotColumn, EventArgs> Disposed;
        public event EventHandler<TablePlotColumn, EventArgs> CaptionModified;
        public event EventHandler<TablePlotColumn, EventArgs> DisplayUnitAndRectifierInCaptionModified;

        public Unit CommonUnit => m_commonUnit;

        private readonly Guid m_identifier;
        private string m_caption = null;
        private Rectifier m_commonRectifier = null;
        private Unit m_commonUnit = null;
        private bool m_displayUnitAndRectifierInCaption;

        public TablePlotColumn(string caption, MeasurementDataType columnDataType)
        {
            // The setter returns early on an equal caption, and ColumnObject is still null here,
            // so the constructor raises no CaptionModified and sets no grid caption.
            Caption = caption;
            // The private setter returns early when the value is already false, so this raises no
            // DisplayUnitAndRectifierInCaptionModified event during construction.
            DisplayUnitAndRectifierInCaption = false;
            m_commonRectifier = null;
            m_commonUnit = null;
            DataType = columnDataType;
            Visible = true;
            // The identifier is set last and is the only thing Equals and Name use, so two columns
            // with the same caption and data type are still different columns.
            m_identifier = Guid.NewGuid();
        }

        public TablePlotColumn(string caption, string fieldName, MeasurementDataType columnDataType)
            : this(caption, columnDataType)
        {
            FieldName = fieldName;
            // HasFieldName is true only through this constructor; the shorter one leaves FieldName
            // null and HasFieldName false.
            HasFieldName = true;
        }

        /// <summary>
        /// The name is a new Guid per instance, so it is unique for each column and never matches
        /// across runs.
        /// </summary>
        public string Name => m_identifier.ToString();

        /// <summary>
        /// Gets or sets the caption of the column.
        /// </summary>
        public string Caption
        {
            get => m_caption;
            set
            {
                if (m_caption == value)
                     return;

                m_caption = value;
                UpdateColumnCaptionWithUnitAndRectifier();
                NotifyCaptionModified();
            }
        }

        /// <summary>
        /// Gets or sets the grid column object linked to this <see cref="TablePlotColumn"/>.
        /// </summary>
        public TablePlot.CustomGridColumn ColumnObject { get; set; }

        /// <summary>
        /// Defines if this column has a field name or not.
        /// </summary>
        public bool HasFieldName { get; }

        /// <summary>
        /// Gets or sets the field name of the column.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets the value which indicates if the column is a fixed column. A fixed column is always displayed, independently of the user selection.
        /// </summary>
        public bool IsFixed { get; set; }

        /// <summary>
        /// Gets or sets the value which indicates if the column can be selected by the user to be displayed.
        /// </summary>
        public bool IsSelectable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow to hide or not this column.
        /// </summary>
        public bool AllowHide { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to align the value in the plot to center draw style or left draw style.
        /// </summary>
        public bool AlignCenter { get; set; }

        /// <summary>
        /// Gets the <see cref="MeasurementDataType"/> of this column.
        /// </summary>
        public MeasurementDataType DataType { get; }

        /// <summary>
        /// Gets a value indicating whether the column is visible on the <see cref="TablePlot"/> or not.
        /// <remarks> Be aware that ON-LINE user can override this value if <see cref="TablePlot.FreezeOption"/> is FreezeSelectableColumns.
        /// When <see cref="TablePlot.FreezeOption"/> is NoFreeze or FreezeAll, it is not possible for ON-LINE user to change this value.</remarks>
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Gets a value indicating whether this column should have a the symbol of the unit and the rectifier in its caption.
        /// Only applies if the column is assoiated with a value.
        /// </summary>
        public bool DisplayUnitAndRectifierInCaption
        {
            get => m_displayUnitAndRectifierInCaption;
            private set
            {
                if (m_displayUnitAndRectifierInCaption == value)
                     return;

                m_displayUnitAndRectifierInCaption = value;
                NotifyDisplayUnitAndRectifierInCaptionModified();
            }
        }

        /// <summary>
        /// Setting the flag first raises DisplayUnitAndRectifierInCaptionModified before the unit
        /// and rectifier fields change, so a handler that runs then still sees the previous common
        /// unit and rectifier.
        /// </summary>
        public void UpdateDisplayUnitAndRectifierInCaption(bool displayUnitAndRectifierInCaption, Rectifier commonRectifier, Unit commonUnit)
        {
            DisplayUnitAndRectifierInCaption = displayUnitAndRectifierInCaption;
            m_commonRectifier = commonRectifier;
            m_commonUnit = commonUnit;
            // This rewrites the grid caption even when the flag itself did not change, so a new
            // unit or rectifier is always shown.
            UpdateColumnCaptionWithUnitAndRectifier();
        }

        [SuppressMessage("ReSharper", "ArrangeStaticMemberQualifier")]
        public bool Equals(TablePlotColumn  other)
        {
            // Equality rests only on the Guid, so a column equals nothing but itself.
            return other != null && object.Equals(m_identifier, other.m_identifier);
        }

        public void Dispose()
        {
            // Dispose only raises Disposed; it releases nothing and may raise the event more than
            // once.
            NotifyDisposed();
        }

        private void UpdateColumnCaptionWithUnitAndRectifier()
        {
            // Before a grid column is attached, caption changes are only stored; they reach the
            // grid when this runs again after ColumnObject is set.
            if (ColumnObject is null)
                return;

            if (DisplayUnitAndRectifierInCaption)
            {
                // With the flag on, m_commonUnit must not be null here. The parenthesis is opened
                // but never closed, for example "Speed (rpm - RMS".
                var textBase = m_caption + " (" + m_commonUnit.Symbol;
                var text = m_commonRectifier is null ? textBase : textBase + " - " + m_commonRectifier.Abbreviation;

                // The grid caption is assigned on the UI thread because the event that leads here
                // can come from another thread.
                ColumnObject.ExecuteInMainThread(() => ColumnObject.Caption = text);
            }
            else ColumnObject.ExecuteInMainThread(() => ColumnObject.Caption = m_caption);
        }

        private void NotifyDisposed()
        {
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyCaptionModified()
        {
            CaptionModified?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDisplayUnitAndRectifierInCaptionModified()
        {
            DisplayUnitAndRectifierInCaptionModified?.Invoke(this, EventArgs.Empty);
        }
    }
}
