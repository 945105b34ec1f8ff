/*
 * Lays out a configuration node's printed content as a grid of cells drawn with DevExpress bricks.
 * Column widths and row heights must be set before text, separators or prebuilt bricks are placed
 * by column, span and row; a cell's position sums the widths and heights before it plus OffsetX
 * and OffsetY. Unsized rows, and rows whose text outgrows them while AutoHeightEnabled is on, are
 * resized during drawing, and recorded bricks at or below that row are drawn again. Style values
 * are read by reflection from PrintSettings.Default into a static cache. CreateDocument runs the
 * Link, whose events draw the table and page header.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Winform.Properties;

using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;


namespace ch.AlraBex.Lantaria.NodePrinting
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    /// Abstract ConfigurationNodePrinter class
    /// </summary>
    #region Class ConfigurationNodePrinter
    public abstract partial class ConfigurationNodePrinter
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ConfigurationNodePrinter));
        /// <summary>
        /// Width per column index; bounds lookups read every index from 0 up to the last spanned
        /// column, so the keys must run without gaps from 0.
        /// </summary>
        private readonly Dictionary<int, float> m_columnWidths = new();
        /// <summary>
        /// Height per row index; a value of zero or less marks a row whose height is worked out
        /// from its content on the first draw into it.
        /// </summary>
        private readonly Dictionary<int, float> m_rowHeights = new();
        private readonly Link m_link;
        /// <summary>
        /// Every drawn element keyed by its cell description, so RowHeightChanged can draw it again
        /// at shifted positions; BrickProperties defines no equality, so keys match by reference.
        /// </summary>
        private readonly Dictionary<BrickProperties, object> m_drawnObjects = new();
        private RectangleF m_lastDrawnComponentBounds;
        /// <summary>
        /// Static cache of setting values by name, shared by all printers; the first value read for
        /// a name is the one returned from then on.
        /// </summary>
        private static readonly Dictionary<string, object> m_propertyValues = new();
        #endregion

        #region Properties
        #region Public Properties

        /// <summary>
        /// column offset (here x-offset)
        /// </summary>
        public float OffsetX { get; set; }

        /// <summary>
        /// row offset (here y-offset)
        /// </summary>
        public float OffsetY { get; set; }

        /// <summary>
        /// Gets the node depth.
        /// </summary>
        /// <value>The depth.</value>
        public int NodeDepth { get; set; }

        /// <summary>
        /// Should we use automatic height adaptation
        /// </summary>
        public bool AutoHeightEnabled { get; set; }

        /// <summary>
        /// Rectangle drawn
        /// </summary>
        public RectangleF DrawnRectangle => new()
        {
            X = OffsetX,
            Y = OffsetY,
            Width = m_columnWidths.Values.Sum(),
            Height = m_rowHeights.Values.Sum() + AdditionalElementsHeight
        };

        /// <summary>
        /// The vertical margin between the end of one table and the beginning of another
        /// </summary>
        public float InterSectionVerticalMargin =>
            GetGlobalPrintPropertyValue<float>(GlobalPrintParameter.InterSectionVerticalMargin);

        /// <summary>
        /// The vertical margin between the end of one sub node content and the beginning of another
        /// </summary>
        public float InterComponentVerticalMargin =>
            GetGlobalPrintPropertyValue<float>(GlobalPrintParameter.InterComponentVerticalMargin);

        /// <summary>
        /// Read as int from the global settings; like every setting here it yields 0 when no
        /// matching property exists.
        /// </summary>
        public int NodeHeaderHeight => GetGlobalPrintPropertyValue<int>(GlobalPrintParameter.NodeHeaderHeight);

        #endregion

        #region Protected Properties

        /// <summary>
        /// The height that are added by subNodes
        /// </summary>
        protected float AdditionalElementsHeight { get; set; }

        /// <summary>
        /// Gets or sets the last drawn sub component bounds.
        /// </summary>
        /// <value>The last drawn sub component bounds.</value>
        protected RectangleF LastDrawnComponentBounds
        {
            get => m_lastDrawnComponentBounds;
            // Set only by ObjectDrawn, so it holds the bounds of the most recently drawn or
            // redrawn element.
            private set => m_lastDrawnComponentBounds = value;
        }

        #endregion
        #endregion

        #region Construction
        protected ConfigurationNodePrinter()
        {
            // Auto height is on unless a caller turns it off; with it off, only unbounded rows
            // take a height, and that height is padding only.
            this.AutoHeightEnabled = true;
            this.m_link = new Link();
            // Detail content comes from DrawTable on this instance, while the header handler is
            // static and draws the same header for every printer.
            this.m_link.CreateDetailArea += this.OnCreateDetailArea;
            this.m_link.CreateMarginalHeaderArea += OnCreateMarginalHeaderArea;
        }
        #endregion

        #region Methods

        #region Protected Methods

        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="text">The text.</param>
        /// <param name="textType">Type of the text.</param>
        protected RectangleF DrawString(BrickGraphics graph, int columnIndex, int rowIndex, String text, PrintTextType textType)
        {
            // A single-column cell, i.e. span 1.
            return this.DrawString(graph, columnIndex, 1, rowIndex, text, textType);
        }

        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="obj">The obj.</param>
        /// <param name="textType">Type of the text.</param>
        protected RectangleF DrawString(BrickGraphics graph, int columnIndex, int rowIndex, Object obj, PrintTextType textType)
        {
            // A null object is drawn as an empty string; other objects use ToString.
            return this.DrawString(graph, columnIndex, rowIndex, obj == null ? string.Empty : obj.ToString(), textType);
        }

        /// <summary>
        /// Draws the string span.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="columnSpan">The column span.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="obj">The obj.</param>
        /// <param name="textType">Type of the text.</param>
        protected RectangleF DrawString(BrickGraphics graph, int columnIndex, int columnSpan, int rowIndex, Object obj, PrintTextType textType)
        {
            // Same null handling as the single-column overload.
            return this.DrawString(graph, columnIndex, columnSpan, rowIndex, obj == null ? string.Empty : obj.ToString(), textType);
        }

        /// <summary>
        /// Draws the string span.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="columnSpan">The column span.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="text">The text.</param>
        /// <param name="textType">Type of the text.</param>
        protected RectangleF DrawString(BrickGraphics graph, int columnIndex, int columnSpan, int rowIndex, String text, PrintTextType textType)
        {
            // Font and padding are resolved first because GetBoundsForBrick measures the text with
            // them to size auto-height rows.
            Font font = GetPrintPropertyValue<Font>(textType, PrintParameterType.Font);
            PaddingInfo padding = GetPadding(textType);
            // This may resize the row and redraw later rows before this brick exists; its own
            // properties are recorded only afterwards, so it isn't part of that redraw.
            RectangleF bounds = this.GetBoundsForBrick(columnIndex, columnSpan, rowIndex, text, font, padding, graph);
            // Every border, colour, alignment and style value is looked up per text type, e.g.
            // NodeHeader reads settings such as NodeHeader_BorderSide.
            var brick = new TextBrick(
                            GetPrintPropertyValue<BorderSide>(textType, PrintParameterType.BorderSide),
                            GetPrintPropertyValue<int>(textType, PrintParameterType.BorderWidth),
                            GetPrintPropertyValue<Color>(textType, PrintParameterType.BorderColor),
                            GetPrintPropertyValue<Color>(textType, PrintParameterType.BackColor),
                            GetPrintPropertyValue<Color>(textType, PrintParameterType.ForeColor))
                            {
                                Text = text,
                                Font = font,
                                ForeColor = GetPrintPropertyValue<Color>(textType, PrintParameterType.ForeColor),
                                HorzAlignment = GetPrintPropertyValue<HorzAlignment>(textType, PrintParameterType.HorizontalAlignement),
                                VertAlignment = GetPrintPropertyValue<VertAlignment>(textType, PrintParameterType.VerticalAlignement),
                                Padding = padding,
                                BorderStyle = GetPrintPropertyValue<BrickBorderStyle>(textType, PrintParameterType.BorderStyle),
                                BorderDashStyle = GetPrintPropertyValue<BorderDashStyle>(textType, PrintParameterType.BorderDashStyle)
                            };

            graph.DrawBrick(brick, bounds);
            // Recording text and type lets RowHeightChanged rebuild this brick when its row or a
            // row above it changes height.
            ObjectDrawn(text, new TextBrickProperties
            {
                ColumnIndex = columnIndex,
                RowIndex = rowIndex,
                ColumnSpan = columnSpan,
                PrintTextType = textType,
                Text = text
            }, bounds);
            return bounds;
        }

        /// <summary>
        /// Draws the separator line
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="columnIndex"></param>
        /// <param name="columnSpan"></param>
        /// <param name="rowIndex"></param>
        protected RectangleF DrawSeparator(BrickGraphics graph, int columnIndex, int columnSpan, int rowIndex)
        {
            // No text or font is passed, so nothing is measured: an unsized row becomes 0 high and
            // a sized row keeps its height.
            RectangleF bounds = this.GetBoundsForBrick(columnIndex, columnSpan, rowIndex, null, null, new PaddingInfo(), graph);

            var borderSide = GetPrintPropertyValue<BorderSide>(PrintTextType.Separator, PrintParameterType.BorderSide);
            var backColor = GetPrintPropertyValue<Color>(PrintTextType.Separator, PrintParameterType.BackColor);
            var borderColor = GetPrintPropertyValue<Color>(PrintTextType.Separator, PrintParameterType.BorderColor);
            var borderWidth = GetPrintPropertyValue<int>(PrintTextType.Separator, PrintParameterType.BorderWidth);
            // The separator carries no text, so fore colour and font are fixed values rather than
            // settings.
            var separatorBrickStyle = new BrickStyle(borderSide, borderWidth, borderColor, backColor, Color.White, new Font("Arial", 10), null)
            {
                BorderDashStyle = GetPrintPropertyValue<BorderDashStyle>(PrintTextType.Separator, PrintParameterType.BorderDashStyle),
                BorderStyle = GetPrintPropertyValue<BrickBorderStyle>(PrintTextType.Separator, PrintParameterType.BorderStyle)
            };

            var brickDrawn = graph.DrawBrick(new TextBrick(separatorBrickStyle), bounds);

            // The brick returned by DrawBrick is stored, but a redraw builds a new separator from
            // the settings.
            ObjectDrawn(brickDrawn, new SeparatorBrickProperties() { ColumnIndex = columnIndex, RowIndex = rowIndex, ColumnSpan = columnSpan }, bounds);

            return bounds;
        }

        /// <summary>
        /// Draws the brick.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="columnSpan">The column span.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="brick">The brick.</param>
        protected RectangleF DrawBrick(BrickGraphics graph, int columnIndex, int columnSpan, int rowIndex, Brick brick)
        {
            // Only width and height come from the grid; the brick's own Rect X and Y are kept, so
            // OffsetX and OffsetY don't apply and no auto-height sizing happens.
            RectangleF bounds = this.GetBoundsForBrick(columnIndex, columnSpan, rowIndex, brick);

            Brick dissectedBrick = graph.DrawBrick(brick, bounds);

            // The brick returned by the graphics is kept in the properties and drawn again from
            // there if a row height changes.
            ObjectDrawn(brick, new CustomBrickProperties
            {
                ColumnIndex = columnIndex,
                RowIndex = rowIndex,
                ColumnSpan = columnSpan,
                Brick = dissectedBrick
            }, bounds);
            return bounds;
        }

        /// <summary>
        /// Adds or replaces one column's width without touching the others.
        /// </summary>
        protected void SetColumnWidth(int columnIndex, float columnWidth)
        {
            if (m_columnWidths.ContainsKey(columnIndex))
                m_columnWidths[columnIndex] = columnWidth;
            else
                m_columnWidths.Add(columnIndex, columnWidth);
        }

        /// <summary>
        /// Replaces all widths; argument i becomes column i, e.g. SetColumnWidths(50, 100) gives
        /// columns 0 and 1 with a total width of 150.
        /// </summary>
        protected void SetColumnWidths(params float[] columnWidths)
        {
            this.m_columnWidths.Clear();

            for (int i = 0; i < columnWidths.Length; i++)
            {
                this.SetColumnWidth(i, columnWidths[i]);
            }
        }

        protected void SetRowHeight(int rowIndex, float rowHeight)
        {
            if (m_rowHeights.ContainsKey(rowIndex))
                m_rowHeights[rowIndex] = rowHeight;
            else
                m_rowHeights.Add(rowIndex, rowHeight);
        }

        /// <summary>
        /// Replaces all row heights; pass 0 for a row that should size itself to its text.
        /// </summary>
        protected void SetRowHeights(params float[] rowHeights)
        {
            this.m_rowHeights.Clear();

            for (int i = 0; i < rowHeights.Length; i++)
            {
                this.SetRowHeight(i, rowHeights[i]);
            }
        }

        /// <summary>
        /// The setting name joins the two enum names with an underscore, e.g. NodeHeader with Font
        /// gives NodeHeader_Font.
        /// </summary>
        protected static T GetPrintPropertyValue<T>(PrintTextType textType, PrintParameterType parameterType)
        {
            return GetPropertyValue<T>($"{textType}_{parameterType}");
        }

        /// <summary>
        /// Global settings use the prefix GlobalPrintParameter_, e.g.
        /// GlobalPrintParameter_InterSectionVerticalMargin.
        /// </summary>
        protected static T GetGlobalPrintPropertyValue<T>(GlobalPrintParameter parameter)
        {
            return GetPropertyValue<T>($"{nameof(GlobalPrintParameter)}_{parameter}");
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Draws the specified graph.
        /// </summary>
        /// <param name="graph">The graph.</param>
        public void Draw(BrickGraphics graph, ConfigurationNodePrinter parentNodePrinter)
        {
            // After drawing, the parent's extra height grows by this node's full height plus the
            // section margin, e.g. rows 40 and 20 with margin 10 add 70; that feeds the parent's
            // DrawnRectangle height.
            DrawTable(graph);
            if (parentNodePrinter is not null)
                parentNodePrinter.AdditionalElementsHeight += DrawnRectangle.Height + InterSectionVerticalMargin;
        }

        /// <summary>
        /// Draws the table.
        /// </summary>
        /// <param name="graph">The graph.</param>
        public abstract void DrawTable(BrickGraphics graph);

        /// <summary>
        /// Creates the document.
        /// </summary>
        /// <param name="printingSystem">The printing system.</param>
        public void CreateDocument(PrintingSystem printingSystem)
        {
            // The Link raises its area events here, which call DrawTable and the header handler.
            this.m_link.CreateDocument(printingSystem);            
        }

        /// <summary>
        /// Measures without a width limit, so the text isn't wrapped; e.g. text 80×14 with padding
        /// 5, 5, 2, 2 gives 90×18.
        /// </summary>
        public SizeF GetPreferredSizeForTextBrick(string text, PrintTextType textType)
        {
            Font font = GetPrintPropertyValue<Font>(textType, PrintParameterType.Font);
            PaddingInfo padding = GetPadding(textType);
            SizeF textSize = BrickGraphics.MeasureString(text, font, int.MaxValue);

            return new SizeF(textSize.Width + padding.Left + padding.Right, textSize.Height + padding.Top + padding.Bottom);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Checks the cell against the defined grid, sums the spanned widths, settles the row
        /// height, then sums the preceding widths and heights to find the top-left corner.
        /// </summary>
        private RectangleF GetBoundsForBrick(int columnIndex, int columnSpan, int rowIndex, String text, Font font, PaddingInfo padding, BrickGraphics graph)
        {
            // Every spanned column must have a width: column 2 with span 2 needs at least four
            // widths.
            if (this.m_columnWidths.Count < columnIndex + columnSpan)
                throw new ArgumentException($"The columnIndex {columnIndex} plus the columnSpan {columnSpan} are higher than the defined column numbers {m_columnWidths.Count}. Column widths should be set first using SetColumnWidths().");

            // The row must already have an entry, even if it is 0 for an unbounded row.
            if (this.m_rowHeights.Count < rowIndex + 1)
                throw new ArgumentException($"The rowIndex {rowIndex} is higher than the defined row numbers {m_rowHeights.Count}. Row heights should be set first using SetRowHeights().");

            // A span below 1 passes the column check but would give no width, so it is refused
            // here.
            if (columnSpan < 1)
                throw new ArgumentException(@"The columnSpan should be greater than 0.");

            float width = 0;

            //calculate the column and row bounds
            for (int i = 0; i < columnSpan; i++)
            {
                width += this.m_columnWidths[columnIndex + i];
            }

            float height;
            var heightIncreasedAsNeeded = false;
            // Unbounded row: height is the text measured at the cell width less side padding, plus
            // top and bottom padding; e.g. width 100, side padding 5+5, text 14 high, vertical
            // padding 2+2 gives 18.
            if (this.m_rowHeights[rowIndex] <= 0) //0 is Unbounded
            {
                if (AutoHeightEnabled && text != null && font != null)
                    height = BrickGraphics.MeasureString(text, font, (int)(width - padding.Left - padding.Right)).Height;
                else
                    height = 0;

                height += padding.Top + padding.Bottom;

                // Storing the height makes the row bounded for later cells; rows after it move, so
                // recorded bricks from this row down are redrawn.
                SetRowHeight(rowIndex, height);
                heightIncreasedAsNeeded = true;
                RowHeightChanged(graph, rowIndex);
            }
            else
            {
                height = this.m_rowHeights[rowIndex];
            }

            // A bounded row grows only when the wrapped text is taller than its stored height.
            if (AutoHeightEnabled && !heightIncreasedAsNeeded)
            {
                float calculatedHeight = 0;
                if (text != null && font != null)
                    calculatedHeight = BrickGraphics.MeasureString(text, font, (int)(width - padding.Left - padding.Right)).Height;

                // The comparison uses the text height alone, while the new row height adds
                // padding: stored 20, text 30, padding 2+2 gives 34.
                if (!height.Equals(0) && calculatedHeight > height)
                {
                    height = calculatedHeight;
                    height += padding.Top + padding.Bottom;

                    SetRowHeight(rowIndex, height);
                    RowHeightChanged(graph, rowIndex);
                }
            }

            // X is the sum of the widths left of the cell plus OffsetX: widths 50 and 100, column
            // 2 and offset 10 give 160.
            float spanStart = 0;

            for (int i = 0; i < columnIndex; i++)
            {
                spanStart += this.m_columnWidths[i];
            }

            spanStart += OffsetX;

            // Y works the same way over the rows above, so any height change in an earlier row
            // moves this cell.
            float rowStart = 0;
            for (int i = 0; i < rowIndex; i++)
            {
                rowStart += this.m_rowHeights[i];
            }

            rowStart += OffsetY;

            return new RectangleF(new PointF(spanStart, rowStart), new SizeF(width, height));
        }

        /// <summary>
        /// Redraws each recorded element whose row is at or below the changed row from its stored
        /// description; a redraw that grows another row calls back into this method.
        /// </summary>
        private void RowHeightChanged(BrickGraphics graph, int rowIndex)
        {
            // Iterates a copy of the keys because each redraw adds a new entry to m_drawnObjects,
            // which would break enumeration of the live collection.
            foreach (var brickProp in m_drawnObjects.Keys.ToList())
            {
                if (brickProp.RowIndex >= rowIndex)
                {
                    if (brickProp is TextBrickProperties)
                    {
                        var o = (TextBrickProperties)brickProp;
                        DrawString(graph, brickProp.ColumnIndex, brickProp.ColumnSpan, brickProp.RowIndex, o.Text, o.PrintTextType);
                    }
                    else if (brickProp is CustomBrickProperties)
                    {
                        var o = (CustomBrickProperties)brickProp;
                        DrawBrick(graph, brickProp.ColumnIndex, brickProp.ColumnSpan, brickProp.RowIndex, o.Brick);
                    }
                    else if (brickProp is SeparatorBrickProperties)
                    {
                        DrawSeparator(graph, brickProp.ColumnIndex, brickProp.ColumnSpan, brickProp.RowIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Width comes from the spanned columns and height from the stored row height; there are no
        /// index checks, so an unset column or row makes the dictionary throw KeyNotFoundException.
        /// </summary>
        private RectangleF GetBoundsForBrick(int columnIndex, int columnSpan, int rowIndex, IBaseBrick brick)
        {
            float height = this.m_rowHeights[rowIndex];
            float width = 0;
            for (int i = 0; i < columnSpan; i++)
            {
                width += this.m_columnWidths[columnIndex + i];
            }

            return new RectangleF(brick.Rect.X, brick.Rect.Y, width, height);
        }

        /// <summary>
        /// Checks the cache first; on a miss reads the public property of that name from
        /// PrintSettings.Default if its type fits T, and caches the value.
        /// </summary>
        private static T GetPropertyValue<T>(string propertyName)
        {
            T value = default;

            if (!m_propertyValues.TryGetValue(propertyName, out var obj))
            {
                var propertyInfo = PrintSettings.Default.GetType().GetProperty(propertyName);
                // A missing property or a type not assignable to T returns default(T) without
                // caching, so that lookup is repeated on every call.
                if (propertyInfo != null && typeof(T).IsAssignableFrom(propertyInfo.PropertyType))
                {
                    value = (T)propertyInfo.GetValue(PrintSettings.Default, null);
                    m_propertyValues.Add(propertyName, value);
                }
            }
            else
                value = (T)obj;

            return value;
        }


        /// <summary>
        /// Adds or replaces the entry for these properties and records the bounds as the last drawn
        /// component.
        /// </summary>
        private void ObjectDrawn(object obj, BrickProperties brickProperties, RectangleF bounds)
        {
            if (m_drawnObjects.ContainsKey(brickProperties))
                m_drawnObjects[brickProperties] = obj;
            else
                m_drawnObjects.Add(brickProperties, obj);

            this.LastDrawnComponentBounds = bounds;
        }

        private PaddingInfo GetPadding(PrintTextType textType)
        {
            int leftPadding;
            // Node headers are indented by depth: left padding 5, indentation 10 and NodeDepth 2
            // give 25.
            if (textType == PrintTextType.NodeHeader)
                leftPadding= GetPrintPropertyValue<int>(textType, PrintParameterType.LeftPadding) + NodeDepth * GetPrintPropertyValue<int>(textType, PrintParameterType.NodeDepthIndentation);
            else
                leftPadding= GetPrintPropertyValue<int>(textType, PrintParameterType.LeftPadding);

            return new PaddingInfo(
                                    leftPadding,
                                    GetPrintPropertyValue<int>(textType, PrintParameterType.RightPadding),
                                    GetPrintPropertyValue<int>(textType, PrintParameterType.TopPadding),
                                    GetPrintPropertyValue<int>(textType, PrintParameterType.BottomPadding));
        }
        #endregion
        #endregion
        #region Event Handler
        /// <summary>
        /// Detail area of the Link: draws this printer's table into the area's graphics.
        /// </summary>
        private void OnCreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            _logger.Trace($"Start {nameof(OnCreateDetailArea)}...");
            this.DrawTable(e.Graph);
            _logger.Trace($"Finished {nameof(OnCreateDetailArea)}");
        }

        /// <summary>
        /// Header on every page: page number of total at the left, date and time centred, and the
        /// version line centred below them.
        /// </summary>
        private static void OnCreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            _logger.Trace($"Start {nameof(OnCreateMarginalHeaderArea)}...");
            //Page number
            var pageNumberFormat = GetGlobalPrintPropertyValue<string>(GlobalPrintParameter.PageNumberFormat);
            // Zero width with AutoWidth on lets the brick size itself; only the height of the
            // format string is fixed.
            var pageNumberBounds = new RectangleF(0, 0, 0, e.Graph.MeasureString(pageNumberFormat).Height);
            var pageNumberInfoBrick = e.Graph.DrawPageInfo(PageInfo.NumberOfTotal, pageNumberFormat, GetGlobalPrintPropertyValue<Color>(GlobalPrintParameter.PageHeaderColor), pageNumberBounds, BorderSide.None);
            pageNumberInfoBrick.Alignment = BrickAlignment.Near;
            pageNumberInfoBrick.AutoWidth = true;
            pageNumberInfoBrick.Font = GetGlobalPrintPropertyValue<Font>(GlobalPrintParameter.PageHeaderFont);

            // Page current date
            var dateTimeInfoBrick = e.Graph.DrawPageInfo(PageInfo.DateTime, GetGlobalPrintPropertyValue<string>(GlobalPrintParameter.DateTimeFormat), GetGlobalPrintPropertyValue<Color>(GlobalPrintParameter.PageHeaderColor), pageNumberBounds, BorderSide.None);
            dateTimeInfoBrick.Alignment = BrickAlignment.Center;
            dateTimeInfoBrick.AutoWidth = true;
            dateTimeInfoBrick.Font = GetGlobalPrintPropertyValue<Font>(GlobalPrintParameter.PageHeaderFont);

            //Print version
            var version = string.Format(Resources.Header_CymeDorVersion, LantariaEnvironment.Instance.SoftwareVersion);

            // Center
            e.Graph.StringFormat = new BrickStringFormat(DXStringAlignment.Center);
            // The font is set before measuring so the width used for centring matches the drawn
            // text.
            e.Graph.Font = GetGlobalPrintPropertyValue<Font>(GlobalPrintParameter.PageHeaderFont);
            var versionSize = e.Graph.MeasureString(version);

            var pageWidth = e.Graph.ClientPageSize;
            // Centres horizontally: page width 800 and text width 200 give x 300.
            var textXPos = (pageWidth.Width-versionSize.Width) / 2f;

            // Places the version line just below the page number line.
            var pageNumberHeight = e.Graph.MeasureString(pageNumberFormat).Height + 2; // 2 as little offset for aesthetics =)
            e.Graph.DrawString(version, GetGlobalPrintPropertyValue<Color>(GlobalPrintParameter.PageHeaderColor),
            new RectangleF(textXPos, pageNumberHeight, versionSize.Width, versionSize.Height),
            BorderSide.None);
            _logger.Trace($"Finished {nameof(OnCreateMarginalHeaderArea)}");
        }
        #endregion

        #region Subclasses

        /// <summary>
        /// Describes a drawn element by its cell so it can be redrawn; each subclass adds what its
        /// kind needs to be rebuilt.
        /// </summary>
        private abstract class BrickProperties{
            public int ColumnIndex {get;set;}
            public int RowIndex{get;set;}
            public int ColumnSpan {get;set;}
        }

        private class TextBrickProperties : BrickProperties{
            public PrintTextType PrintTextType {get;set;}
            public string Text {get;set;}
        }

        private class SeparatorBrickProperties : BrickProperties {
        }

        private class CustomBrickProperties : BrickProperties{
            public Brick Brick {get;set;}
        }
        #endregion
    }
    #endregion
}
