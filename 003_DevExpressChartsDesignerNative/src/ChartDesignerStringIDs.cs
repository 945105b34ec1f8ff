/*
 * Declares one enum of identifiers for the chart designer's interface strings. Most members carry
 * their default English text in a DefaultString attribute from the localization namespace imported
 * below. The members are grouped by area: window and panels, the view gallery and series view
 * names, the ribbon pages (designer, elements, series, axis, legend, constant line, strip, title
 * and indicator options), structure-tree nodes, marker and series animations, dash styles, default
 * names for new items, actions and data-editor column headers. No member is given an explicit
 * value, so each member's number is its position, counting from zero. The enum holds no logic;
 * whatever reads the attributes turns a member into displayed text.
 */
using System;
using System.Linq;
using System.ComponentModel;
using DevExpress.Utils.Localization.Internal;

namespace DevExpress.Charts.Designer.Native {
    /// <summary>
    /// Numbering invariant: because no member assigns a value, inserting, removing or reordering a
    /// member renumbers every member after it, while appending at the end leaves all existing
    /// numbers intact. Anything that stores or compares the numeric value rather than the name
    /// depends on this order. Attributes never affect numbering, and a member without an attribute
    /// still takes the next number.
    /// </summary>
    public enum ChartDesignerStringIDs {
        /// <summary>
        /// As the first member, ChartDesignerWindowTitle has the numeric value 0. Its text comes
        /// only from the attribute, so the text and the identifier can change independently.
        /// </summary>
        [DefaultString("Chart Designer")]
        ChartDesignerWindowTitle,

        /// <summary>
        /// The upper-case dock panel titles are stored exactly as written. Nothing in the enum
        /// changes letter case, so any capitalisation a translation needs has to be in its own
        /// text.
        /// </summary>
        [DefaultString("STRUCTURE")]
        ChartStructureDockPanelTitle,
        [DefaultString("PROPERTIES")]
        PropertiesDockPanelTitle,

        /// <summary>
        /// The Description attribute from System.ComponentModel sits beside DefaultString and is
        /// metadata that reflection can read. It is not the displayed text, and it does not change
        /// the member's position-based value of 3.
        /// </summary>
        [Description("Header for the panel displayed above series data in ChartDesigner in \"Series data\" mode")]
        [DefaultString("SERIES DATA")]
        SeriesDataPanelTitle,

        /// <summary>
        /// ClearSeriesDataButtonCaption is the fifth member, value 4. It labels the action that
        /// empties the series data panel titled by the member above.
        /// </summary>
        [DefaultString("Clear all")]
        ClearSeriesDataButtonCaption,

        /// <summary>
        /// CancelButtonCaption is value 5, and the two Save and Exit members that follow are 6 and
        /// 7.
        /// </summary>
        [DefaultString("Cancel")]
        CancelButtonCaption,
        /// <summary>
        /// SaveAndExitButtonCaption and SaveAndExitWindowText share the same default text but are
        /// separate members. A button caption and window text can therefore be translated
        /// differently. Merging them would also shift the number of every later member down by one.
        /// </summary>
        [DefaultString("Save and Exit")]
        SaveAndExitButtonCaption,
        [DefaultString("Save and Exit")]
        SaveAndExitWindowText,
        /// <summary>
        /// EmptyDiagramHint is value 8 (0 for the window title, 1 and 2 for the dock panels, 3 for
        /// series data, 4 for clear, 5 for cancel, 6 and 7 for the save pair). A new member
        /// inserted above it would make it 9, along with moving every member below.
        /// </summary>
        [DefaultString("Edit the default diagram or choose one of the View Types")]
        EmptyDiagramHint,

        /// <summary>
        /// The ChartViewGallery_ members name the gallery groups of view types.
        /// ChartViewGallery_Pie and ChartViewGallery_Funnel share their text with PieSeries2D and
        /// FunnelSeries2D further down, but they stay distinct identifiers with distinct values.
        /// </summary>
        [DefaultString("Bar")]
        ChartViewGallery_BarSeries,
        [DefaultString("Line")]
        ChartViewGallery_LineSeries,
        [DefaultString("Area")]
        ChartViewGallery_Area,
        [DefaultString("Point and Bubble")]
        ChartViewGallery_PointBubble,
        [DefaultString("Financial")]
        ChartViewGallery_Financial,
        [DefaultString("Pie")]
        ChartViewGallery_Pie,
        [DefaultString("Funnel")]
        ChartViewGallery_Funnel,
        [DefaultString("Polar")]
        ChartViewGallery_Polar,
        [DefaultString("Radar")]
        ChartViewGallery_Radar,
        [DefaultString("Range")]
        ChartViewGallery_RangeSeries,

        #region series view names
        /// <summary>
        /// Series view names: each member name pairs a view kind with a 2D or 3D suffix. 3D
        /// variants get a "3D" prefix in their default text, so PieSeries2D reads "Pie" and
        /// PieSeries3D reads "3D Pie".
        /// </summary>
        [DefaultString("Pie")]
        PieSeries2D,
        [DefaultString("3D Pie")]
        PieSeries3D,
        /// <summary>
        /// Polar and Radar variants come in pairs (area, line, line-and-scatter, point) whose texts
        /// differ only in the leading word. Each pair is two members, so they can be localized
        /// separately.
        /// </summary>
        [DefaultString("Polar Area")]
        PolarAreaSeries2D,
        [DefaultString("Radar Area")]
        RadarAreaSeries2D,
        [DefaultString("Polar Line")]
        PolarLineSeries2D,
        [DefaultString("Radar Line")]
        RadarLineSeries2D,
        [DefaultString("Polar Line and Scatter")]
        PolarLineScatterSeries2D,
        [DefaultString("Radar Line and Scatter")]
        RadarLineScatterSeries2D,
        [DefaultString("Polar Point")]
        PolarPointSeries2D,
        [DefaultString("Radar Point")]
        RadarPointSeries2D,
        [DefaultString("Range Area")]
        RangeAreaSeries2D,
        /// <summary>
        /// The bar family moves from side-by-side through stacked and full-stacked to the
        /// side-by-side stacked combinations. The default texts spell out each arrangement in words
        /// rather than copying the identifier.
        /// </summary>
        [DefaultString("Side-by-Side Bar")]
        BarSideBySideSeries2D,
        [DefaultString("Stacked Bar")]
        BarStackedSeries2D,
        [DefaultString("Full-Stacked Bar")]
        BarFullStackedSeries2D,
        [DefaultString("Side-by-Side Stacked Bar")]
        BarSideBySideStackedSeries2D,
        [DefaultString("Side-by-Side Full-Stacked Bar")]
        BarSideBySideFullStackedSeries2D,
        /// <summary>
        /// The range bar texts put the layout after a dash ("Range Bar - Overlapped"). The dash is
        /// literal text inside the string and carries no formatting meaning.
        /// </summary>
        [DefaultString("Range Bar - Overlapped")]
        RangeBarOverlappedSeries2D,
        [DefaultString("Range Bar - Side-by-Side")]
        RangeBarSideBySideSeries2D,
        [DefaultString("Candle Stick")]
        CandleStickSeries2D,
        [DefaultString("Stock")]
        StockSeries2D,
        [DefaultString("Area")]
        AreaSeries2D,
        [DefaultString("Step Area")]
        AreaStepSeries2D,
        [DefaultString("Stacked Area")]
        AreaStackedSeries2D,
        [DefaultString("Full-Stacked Area")]
        AreaFullStackedSeries2D,
        [DefaultString("Line")]
        LineSeries2D,
        [DefaultString("Spline")]
        SplineSeries2D,
        [DefaultString("Spline Area")]
        SplineAreaSeries2D,
        [DefaultString("Spline Stacked Area")]
        SplineAreaStackedSeries2D,
        [DefaultString("Spline Full-Stacked Area")]
        SplineAreaFullStackedSeries2D,
        [DefaultString("Line and Scatter")]
        LineScatterSeries2D,
        [DefaultString("Stacked Line")]
        LineStackedSeries2D,
        [DefaultString("Step Line")]
        LineStepSeries2D,
        [DefaultString("Full-Stacked Line")]
        LineFullStackedSeries2D,
        /// <summary>
        /// NestedDonutSeries2D shows that the displayed text is independent of the identifier: the
        /// name says nested donut, but the default text is only "Donut". Renaming the member would
        /// not alter what is shown, and editing the text would not alter the identifier.
        /// </summary>
        [DefaultString("Donut")]
        NestedDonutSeries2D,
        [DefaultString("Bubble")]
        BubbleSeries2D,
        [DefaultString("Funnel")]
        FunnelSeries2D,
        [DefaultString("Point")]
        PointSeries2D,
        /// <summary>
        /// The 3D series names start here. All seven members in this tail carry the 3D suffix and a
        /// "3D" text prefix.
        /// </summary>
        [DefaultString("3D Area")]
        AreaSeries3D,
        [DefaultString("3D Bar")]
        BarSeries3D,
        [DefaultString("3D Stacked Area")]
        AreaStackedSeries3D,
        [DefaultString("3D Full-Stacked Area")]
        AreaFullStackedSeries3D,
        [DefaultString("3D Side-by-Side Bar")]
        BarSideBySideSeries3D,
        [DefaultString("3D Bubble")]
        BubbleSeries3D,
        [DefaultString("3D Point")]
        PointSeries3D,
        #endregion series view names

        #region UI relative strings
        /// <summary>
        /// UI strings: the Default_Main_ prefix groups captions of the designer's main page and
        /// Default_Elements_ the elements page. The prefix is only part of the identifier and
        /// carries no meaning the enum enforces.
        /// </summary>
        [DefaultString("Designer")]
        Default_MainPageTitle,
        [DefaultString("Series")]
        Default_Main_AddSeriesManualyGroupTitle,
        [DefaultString("Types")]
        Default_Main_ChangeChartTypeGroupTitle,
        [DefaultString("Diagram Color")]
        Default_Main_Palette,
        [DefaultString("3D Options")]
        Default_Main_XYDiagram2DPropertiesGrop,
        /// <summary>
        /// The pane orientation captions below reuse "Horizontal" and "Vertical". The same words
        /// appear again for simple diagram layout direction and for legend orientation, each under
        /// its own member so each context can be translated on its own.
        /// </summary>
        [DefaultString("Rotated")]
        Default_Main_XYDiagramRotated,
        [DefaultString("Horizontal")]
        Default_Main_PaneOrientationHorizontal,
        [DefaultString("Vertical")]
        Default_Main_PaneOrientationVertical,
        [DefaultString("Orientation")]
        Default_Main_PaneOrientationButtonCaption,
        /// <summary>
        /// The two navigation check-box captions ("Rotatable", "Zoomable") sit under the
        /// Default_Main_NavigationHeader text declared two members later. Their order here affects
        /// only their numbers, not how they are grouped on screen.
        /// </summary>
        [DefaultString("Rotatable")]
        Default_Main_EnableAxisXNavigationCheckCaption,
        [DefaultString("Zoomable")]
        Default_Main_EnableAxisYNavigationCheckCaption,
        [DefaultString("Navigation")]
        Default_Main_NavigationHeader,
        [DefaultString("Horizontal")]
        Default_Main_SimpleDiagramLayoutDirectionHorizontalCaption,
        [DefaultString("Vertical")]
        Default_Main_SimpleDiagramLayoutDirectionVerticalCaption,
        [DefaultString("Layout Settings")]
        Default_Main_SimpleDiagramPropertiesGrop,
        [DefaultString("Orientation")]
        Default_Main_SimpleDiagramLayoutDirection,
        /// <summary>
        /// Circular diagram settings: start angle, rotation direction with its clockwise and
        /// counterclockwise options, the rotation group and the layout style with circle and
        /// polygon shapes.
        /// </summary>
        [DefaultString("Start Angle")]
        Default_Main_CircularDiagramStartAngle,
        [DefaultString("Clockwise")]
        Default_Main_CircularDiagramRotationDirectionClocwise,
        [DefaultString("Counterclockwise")]
        Default_Main_CircularDiagramRotationDirectionConterclocwise,
        [DefaultString("Rotation Direction")]
        Default_Main_CircularDiagramRotationDirection,
        [DefaultString("Rotation Settings")]
        Default_Main_CircularDiagramOptionsGroup,
        [DefaultString("Layout Style")]
        Default_Main_CircularDiagramShapeStyle,
        [DefaultString("Circle")]
        Default_Main_CircularDiagramCircleShapeStyleCaption,
        [DefaultString("Polygon")]
        Default_Main_CircularDiagramPolygonShapeStyleCaption,
        /// <summary>
        /// Default_Main_Diagram3DOptionsGroup repeats "Rotation Settings", the text of the circular
        /// options group at 186. They remain two members with different values, so changing one
        /// default never changes the other.
        /// </summary>
        [DefaultString("Rotation Settings")]
        Default_Main_Diagram3DOptionsGroup,
        [DefaultString("Zoom Percent")]
        Default_Main_Diagram3DZoomPercent,
        [DefaultString("Percpective Angle")]
        Default_Main_Diagram3DPercpectiveAngle,
        /// <summary>
        /// The two layout-dimension members differ only by the trailing colon in their text. This
        /// lets a label that needs punctuation and one that does not use separate strings, and lets
        /// languages punctuate each differently.
        /// </summary>
        [DefaultString("Layout Dimension:")]
        Default_Main_SimpleDiagramLayoutDimensionWithColon,
        [DefaultString("Layout Dimension")]
        Default_Main_SimpleDiagramLayoutDimensionWithoutColon,


        /// <summary>
        /// The elements page: legend, panes, constant lines, strips, chart titles and secondary
        /// axes. Short captions and longer "...Description" texts appear as separate members.
        /// </summary>
        [DefaultString("Elements")]
        Default_ElementsPageTitle,
        [DefaultString("Legend")]
        Default_Elements_Legend,
        [DefaultString("Pane Horizontal")]
        Default_Elements_AddPaneHorizontal,
        [DefaultString("Pane Vertical")]
        Default_Elements_AddPaneVertical,
        [DefaultString("Constant Line")]
        Default_Elements_AddConstantLine,
        [DefaultString("Strip X")]
        Default_Elements_AddStripX,
        [DefaultString("Strip Y")]
        Default_Elements_AddStripY,
        [DefaultString("Chart Title")]
        Default_Elements_AddChartTitle,
        /// <summary>
        /// These two texts describe adding a new argument or value axis. Their members are named
        /// after the X and Y secondary axes they add.
        /// </summary>
        [DefaultString("Add a new argument axis")]
        Default_Elements_AddSecondaryAxisX,
        [DefaultString("Add a new value axis")]
        Default_Elements_AddSecondaryAxisY,
        [DefaultString("Add a new value strip")]
        Default_Elements_AddStripYDescription,
        [DefaultString("Add a new argument strip")]
        Default_Elements_AddStripXDescription,

        /// <summary>
        /// The group titles of the elements page are upper case in their defaults, matching
        /// STRUCTURE and PROPERTIES at the top of the enum.
        /// </summary>
        [DefaultString("GALLERY OF ELEMENTS")]
        Default_Elements_ChartAreaElementsGroupTitle,
        [DefaultString("AXES")]
        Default_Elements_AxesGroupTitle,
        [DefaultString("Add a new argument constant line")]
        Default_Elements_AddConstantLineY,
        [DefaultString("Add a new value constant line")]
        Default_Elements_AddConstntLineYDescription,
        [DefaultString("Add an argument constant line")]
        Default_Elements_AddConstantLineX,
        [DefaultString("Add an argument constant line")]
        Default_Elements_AddConstantLineXDescription,
        [DefaultString("Add a new horizontal panel")]
        Default_Elements_AddPaneHorizontalDescription,
        [DefaultString("Add a new vertical panel")]
        Default_Elements_AddPaneVerticalDescription,
        /// <summary>
        /// The INDICATORS group title text appears again under
        /// SeriesOptions_AddIndicatorsGroupTitle at 451. The two are unrelated identifiers with the
        /// same default.
        /// </summary>
        [DefaultString("INDICATORS")]
        Default_Elements_IndicatorsGroup,
        [DefaultString("Add a new Indicator")]
        Default_Elements_AddIndicator,
        /// <summary>
        /// Gallery group names for the indicator picker: simple average, Fibonacci and
        /// moving-average groups.
        /// </summary>
        [DefaultString("Simple Average")]
        Default_Elements_AddIndicator_SimpleIndicatorsGalleryGroup,
        [DefaultString("Fibonacci Indicators")]
        Default_Elements_AddIndicator_FibonacciIndicatorsGalleryGroup,
        [DefaultString("Moving Average")]
        Default_Elements_AddIndicator_MovingAverageIndicatorsGalleryGroup,

        /// <summary>
        /// The text "ADDITIONAL" belongs to a member named for the axes elements group. As
        /// everywhere in the enum, the identifier and the text are bound only through this
        /// attribute.
        /// </summary>
        [DefaultString("ADDITIONAL")]
        Default_Elements_AxesElementsGroupTitle,


        /// <summary>
        /// The series options ribbon begins here: the view, the selected series, name, visibility,
        /// label and marker visibility, label layout and connectors, indent and model.
        /// </summary>
        [DefaultString("View")]
        SeriesOptions_ChangeSeriesView,
        [DefaultString("Series Options")]
        SeriesOptionsRibbonCategoryTitle,
        [DefaultString("Selected Series")]
        SeriesOptions_SelectedSeries,
        [DefaultString("Views")]
        SeriesOptions_SelectedSeries_View,
        [DefaultString("Series")]
        SeriesOptions_Main,
        [DefaultString("Series Name")]
        SeriesOptions_SeriesName,
        [DefaultString("Visible")]
        SeriesOptions_SeriesVisibility,
        [DefaultString("Series Labels Visibility")]
        SeriesOptions_LabelsVisibility,
        [DefaultString("Series Markers Visibility")]
        SeriesOptions_MarkersCaption,
        [DefaultString("Series Labels Layout")]
        SeriesOptions_SeriesLabelsPosition,
        [DefaultString("Series Labels Connectors")]
        SeriesOptions_ConnectorThickness,
        [DefaultString("Indent")]
        SeriesOptions_Indent,
        [DefaultString("LAYOUT")]
        SeriesOptions_LayoutGroup,
        /// <summary>
        /// SeriesOptions_NoModelString and SeriesOptions_Model give texts for the absence and
        /// presence of a model choice. They are two members, not one with a flag.
        /// </summary>
        [DefaultString("No model")]
        SeriesOptions_NoModelString,
        [DefaultString("Model")]
        SeriesOptions_Model,


        /// <summary>
        /// Label angle options come as Description/Caption pairs: a full sentence for the
        /// description and a short caption such as "225 Degrees". The angles run 225, 180, 135, 90
        /// and 45 here, with 0, 315 and 270 declared later.
        /// </summary>
        [DefaultString("Labels are horizontal and tilted by 225 degrees with strictly equal size")]
        SeriesOptions_Labels_225DegreesDescription,
        [DefaultString("225 Degrees")]
        SeriesOptions_Labels_225DegreesCaption,
        [DefaultString("Labels are horizontal and tilted by 180 degrees with strictly equal size")]
        SeriesOptions_Labels_180DegreesDescription,
        [DefaultString("180 Degrees")]
        SeriesOptions_Labels_180DegreesCaption,
        [DefaultString("Labels are horizontal and tilted by 135 degrees with strictly equal size")]
        SeriesOptions_Labels_135DegreesDescription,
        [DefaultString("135 Degrees")]
        SeriesOptions_Labels_135DegreesCaption,
        [DefaultString("Labels are horizontal and tilted by 90 degrees with strictly equal size")]
        SeriesOptions_Labels_90DegreesDescription,
        [DefaultString("90 Degrees")]
        SeriesOptions_Labels_90DegreesCaption,
        [DefaultString("Labels are horizontal and tilted by 45 degrees with strictly equal size")]
        SeriesOptions_Labels_45DegreesDescription,
        [DefaultString("45 Degrees")]
        SeriesOptions_Labels_45DegreesCaption,
        /// <summary>
        /// For 0 degrees the caption comes before the description, the reverse of the pairs above.
        /// Pairing is by name only, so this order changes nothing but the two members' numeric
        /// values.
        /// </summary>
        [DefaultString("0 Degrees")]
        SeriesOptions_Labels_0DegreesCaption,
        [DefaultString("Labels are horizontal")]
        SeriesOptions_Labels_0DegreesDescription,


        /// <summary>
        /// The argument and value axis members carry the default texts "X Axis Title" and "Y Axis
        /// Title". What they label is decided by the code that reads them, not by this enum.
        /// </summary>
        [DefaultString("X Axis Title")]
        SeriesOptions_ArgumentAxis,
        [DefaultString("Y Axis Title")]
        SeriesOptions_ValueAxis,
        [DefaultString("Pane")]
        SeriesOptions_SeriesPane,
        /// <summary>
        /// The label position texts from here describe where labels sit for stacked bars, 3D
        /// shapes, bubbles, pie slices and outside placement. Each placement again has a short
        /// caption and a long description.
        /// </summary>
        [DefaultString("Labels are center-bottom, left-bottom, right-bottom aligned in stacked bar center")]
        SeriesOptions_Labels_StackedBarCenteredInBarDescription,
        [DefaultString("Stacked Bar Center Vertical")]
        SeriesOptions_Labels_StackedBarCenteredInBarCaption,
        [DefaultString("Labels are center-top, left-top, right-top aligned in top face")]
        SeriesOptions_Labels_3DTopDescription,
        [DefaultString("Top Vertical")]
        SeriesOptions_Labels_3DTopCaption,
        [DefaultString("Labels are centered in the 3D Bar/Pie/Point center")]
        SeriesOptions_Labels_Marker3DCenterDescription,
        [DefaultString("Center Vertical")]
        SeriesOptions_Labels_Marker3DCenterCaption,
        [DefaultString("Labels are centered in the Scatter/Bubble/Point center")]
        SeriesOptions_Labels_Bubble2DCenterDescription,
        [DefaultString("Center Vertical")]
        SeriesOptions_Labels_Bubble2DCenterCaption,
        /// <summary>
        /// The single quotes around 'stacked bar' are plain characters inside a verbatim-free C#
        /// string and need no escaping. Double quotes would need \" as in the Description attribute
        /// near the top.
        /// </summary>
        [DefaultString("Labels are center-bottom, left-bottom, right-bottom aligned in the 'stacked bar' center and rotated such that labels are presented in two columns")]
        SeriesOptions_Labels_TwoColumnsDescription,
        [DefaultString("Stacked Bar Center Horizontal")]
        SeriesOptions_Labels_TwoColumnsCaption,
        [DefaultString("Labels are centered in angular slices intervals and are placed outside pies")]
        SeriesOptions_Labels_OutsideSlicesDescription,
        [DefaultString("Center Outside Diagram")]
        SeriesOptions_Labels_OutsideSlicesCaption,
        [DefaultString("Labels are centered in angular slices intervals and are placed inside pies")]
        SeriesOptions_Labels_InsideSlicesDescription,
        [DefaultString("Center Inside Diagram")]
        SeriesOptions_Labels_InsideSlicesCaption,
        [DefaultString("Labels are centered in angular slices intervals and are placed at the mid of the radius")]
        SeriesOptions_Labels_CenteredInBarsDescription,
        [DefaultString("Center MidRange Diagram")]
        SeriesOptions_Labels_CenteredInBarsCaption,
        /// <summary>
        /// The 'flying' wording and the "/.../" in this text are literal content. Nothing in the
        /// enum interprets them.
        /// </summary>
        [DefaultString("Labels are 'flying' outside stacked bars/areas/... with arrows pointed to the owning point")]
        SeriesOptions_Labels_OutsideDescription,
        [DefaultString("Outside")]
        SeriesOptions_Labels_OutsideCaption,
        [DefaultString("Labels are horizontal and tilted by 315 degrees with strictly equal size")]
        SeriesOptions_Labels_315DegreesDescription,
        [DefaultString("315 Degrees")]
        SeriesOptions_Labels_315DegreesCaption,
        [DefaultString("Labels are horizontal and tilted by 270 degrees with strictly equal size")]
        SeriesOptions_Labels_270DegreesDescription,
        [DefaultString("270 Degrees")]
        SeriesOptions_Labels_270DegreesCaption,
        /// <summary>
        /// The "Enabled" caption is the longest caption in the label group. A control with a fixed
        /// width would have to fit this text, or its translation, as written.
        /// </summary>
        [DefaultString("Labels are horizontal, tilted at a certain angle around the 0 degrees, with variable size based on the horizontal spacing available")]
        SeriesOptions_Labels_EnabledDescription,
        [DefaultString("Enabled and Shown when there is enough space")]
        SeriesOptions_Labels_EnabledCaption,
        [DefaultString("Labels are center-bottom, left-bottom, right-bottom aligned in bars bottom face")]
        SeriesOptions_Labels_Bar3DEnabledDescription,
        [DefaultString("Bottom Vertical")]
        SeriesOptions_Labels_Bar3DEnabledCaption,
        [DefaultString("Labels are left-bottom, right-bottom aligned in the middle of area segments")]
        SeriesOptions_Labels_Area3DEnabledDescription,
        [DefaultString("Segment Vertical")]
        SeriesOptions_Labels_Area3DEnabledCaption,
        /// <summary>
        /// This description is a single long string without line breaks. The commas and parentheses
        /// are plain text, so any wrapping is left to whatever displays it.
        /// </summary>
        [DefaultString("Labels are center-right, right-bottom, left-top aligned in top edge(axis values rising up), left-bottom, right-top aligned in bottom edge(axis values falling down), left/right aligned in the middle for scatter (markers only indicating single values, no stacking)")]
        SeriesOptions_Labels_NoneDescription,
        [DefaultString("Funnel Left Center Right Vertical")]
        SeriesOptions_Labels_NoneCaption,
        /// <summary>
        /// For the funnel label positions the Caption members hold sentence-length texts and the
        /// Description members hold longer explanations. The five positions are center, left, left
        /// column, right and right column.
        /// </summary>
        [DefaultString("Labels are aligned to the center of the funnel")]
        SeriesOptions_Labels_FunnelCenterPointCaption,
        [DefaultString("Labels are aligned to the left of the funnel")]
        SeriesOptions_Labels_FunnelLeftPointCaption,
        [DefaultString("Labels are aligned to the left column of the funnel")]
        SeriesOptions_Labels_FunnelLeftColumnPointCaption,
        [DefaultString("Labels are aligned to the right of the funnel")]
        SeriesOptions_Labels_FunnelRightPointCaption,
        [DefaultString("Labels are aligned to the right column of the funnel")]
        SeriesOptions_Labels_FunnelRightColumnPointCaption,
        [DefaultString("Labels are aligned to the center of the funnel chart with difference on left and right sides, aligned to left on the left with difference indicator on the right, aligned to rigth on the right")]
        SeriesOptions_Labels_FunnelCenterPointDescription,
        [DefaultString("Labels are aligned to the left of the funnel chart with difference on left and right sides, aligned to left on the both sides respectively")]
        SeriesOptions_Labels_FunnelLeftPointDescription,
        [DefaultString("Labels are aligned to the left of the funnel column chart with difference on left and right sides, aligned to left on the both sides respectively")]
        SeriesOptions_Labels_FunnelLeftColumnPointDescription,
        [DefaultString("Labels are aligned to the right of the funnel chart with difference on left and right sides, aligned to right on the both sides respectively")]
        SeriesOptions_Labels_FunnelRightPointDescription,
        [DefaultString("Labels are aligned to the right of the funnel column chart with difference on left and right sides, aligned to right on the both sides respectively")]
        SeriesOptions_Labels_FunnelRightColumnPointDescription,

        /// <summary>
        /// The LABELS group title is followed by range label position options. Several pairs here,
        /// such as the two "Max value" members, have identical caption and description texts while
        /// remaining separate identifiers.
        /// </summary>
        [DefaultString("LABELS")]
        SeriesOptions_LabelsGroupTitle,
        [DefaultString("Max value")]
        SeriesOptions_RangeArea2DMaxValueLabelPositionCaption,
        [DefaultString("Max value")]
        SeriesOptions_RangeArea2DMaxValueLabelPositionDescription,
        [DefaultString("Min value")]
        SeriesOptions_RangeArea2DMinValueLabelPositionCaption,
        [DefaultString("Min value")]
        SeriesOptions_RangeArea2DMinValueLabelPositionDescription,
        [DefaultString("Single")]
        SeriesOptions_RangeArea2DOneLabelPositionCaption,
        [DefaultString("One label can be used for each point")]
        SeriesOptions_RangeArea2DOneLabelPositionDescription,
        [DefaultString("Both")]
        SeriesOptions_RangeArea2DTwoLabelsPositionDescription,
        [DefaultString("Both")]
        SeriesOptions_RangeArea2DTwoLabelsPositionCaption,
        /// <summary>
        /// The Value 1 caption is written with a space and its description ("Value1") without one.
        /// Each string is kept exactly as given, with no normalisation between them.
        /// </summary>
        [DefaultString("Value 1")]
        SeriesOptions_RangeArea2DValue1LabelPositionCaption,
        [DefaultString("Value1")]
        SeriesOptions_RangeArea2DValue1LabelPositionDescription,
        [DefaultString("Value 2")]
        SeriesOptions_RangeArea2DValue2LabelPositionCaption,
        [DefaultString("Value2")]
        SeriesOptions_RangeArea2DValue2LabelPositionDescription,
        /// <summary>
        /// The range bar label positions map max to "Right", min to "Left", one label to "Center"
        /// and two labels to "Range", each duplicated as caption and description.
        /// </summary>
        [DefaultString("Right")]
        SeriesOptions_RangeBarMaxValueLabelPositionCaption,
        [DefaultString("Right")]
        SeriesOptions_RangeBarMaxValueLabelPositionDescription,
        [DefaultString("Left")]
        SeriesOptions_RangeBarMinValueLabelPositionCaption,
        [DefaultString("Left")]
        SeriesOptions_RangeBarMinValueLabelPositionDescription,
        [DefaultString("Center")]
        SeriesOptions_RangeBarOneLabelPositionCaption,
        [DefaultString("Center")]
        SeriesOptions_RangeBarOneLabelPositionDescription,
        [DefaultString("Range")]
        SeriesOptions_RangeBarTwoLabelsLabelPositionCaption,
        [DefaultString("Range")]
        SeriesOptions_RangeBarTwoLabelsLabelPositionDescription,


        /// <summary>
        /// Pie, donut, funnel and nested-donut option captions follow. They include the funnel's
        /// point distance, center alignment, automatic ratio and ratio, and the nested donut's
        /// inner indent and weight percentages.
        /// </summary>
        [DefaultString("INDICATORS")]
        SeriesOptions_AddIndicatorsGroupTitle,
        [DefaultString("Hole Raius Percent")]
        SeriesOptions_HoleRadiusPercent,
        [DefaultString("Pie and Doughnut")]
        SeriesOptions_PieDoughnutOptionsGroup,
        [DefaultString("Distance Between Points")]
        SeriesOptions_FunnelPointDistance,
        [DefaultString("Funnel")]
        SeriesOptions_FunnelOptionsGroup,
        [DefaultString("Align to center")]
        SeriesOptions_FunnelAlignToCenter,
        [DefaultString("Automatic Ratio")]
        SeriesOptions_FunnelRatioAuto,
        [DefaultString("Ratio")]
        SeriesOptions_FunnelRatio,
        [DefaultString("Donut")]
        SeriesOptions_NestedDonut2DOptionsGroup,
        [DefaultString("Donut on Donut")]
        SeriesOptions_NestedDonutGroup,
        [DefaultString("Inner Indent Percent")]
        SeriesOptions_NestedDonutInnerIndent,
        [DefaultString("Weight Percent")]
        SeriesOptions_NestedDonutWeight,


        /// <summary>
        /// The data page: the data source choices (chart, series, none) and the member-mapping
        /// captions for series, argument, value, value 2, weight, low, high, open, close and color.
        /// </summary>
        [DefaultString("Data")]
        SeriesOptions_DataPage,
        [DefaultString("Data Sources")]
        SeriesOptions_DataSourcePageGroup,
        [DefaultString("Options and member mappings")]
        SeriesOptions_DataMembersPageGroup,
        [DefaultString("Chart")]
        SeriesOptions_ChartDataSource,
        [DefaultString("Series")]
        SeriesOptions_SeriesDataSource,
        [DefaultString("None")]
        SeriesOptions_DataSourceNone,
        /// <summary>
        /// SeriesOptions_SeriesDataMember and SeriesOptions_SeriesDataSource both default to
        /// "Series", as do SeriesOptions_Main and Default_Main_AddSeriesManualyGroupTitle.
        /// Identical text never merges members.
        /// </summary>
        [DefaultString("Series")]
        SeriesOptions_SeriesDataMember,
        [DefaultString("Argument")]
        SeriesOptions_ArgumentDataMember,
        [DefaultString("Value")]
        SeriesOptions_ValueDataMember,
        [DefaultString("Value 2")]
        SeriesOptions_Value2DataMember,
        [DefaultString("Weight")]
        SeriesOptions_WeightDataMember,
        [DefaultString("Low Value")]
        SeriesOptions_LowValueDataMember,
        [DefaultString("High Value")]
        SeriesOptions_HighValueDataMember,
        [DefaultString("Open Value")]
        SeriesOptions_OpenValueDataMember,
        [DefaultString("Close Value")]
        SeriesOptions_CloseValueDataMember,
        [DefaultString("Color")]
        SeriesOptions_ColorDataMember,



        /// <summary>
        /// The axis ribbon starts with two members that share "Axis". The indentation of some
        /// members below (AxisOptions_AxisKind, AxisOptions_RangeGroup and others) differs from
        /// their neighbours, which has no effect on the enum.
        /// </summary>
        [DefaultString("Axis")]
        AxisCategoryTitle,
        [DefaultString("Axis")]
        AxisPageCategoryTitle,
        [DefaultString("GENERAL")]
        AxisOptions_GeneralGroup,
        [DefaultString("TITLE")]
        AxisOptions_TitleGroup,
        [DefaultString("APPEARANCE")]
        AxisOptions_AppearanceGroup,
        [DefaultString("ELEMENTS")]
        AxisOptions_ElementsGroup,
        [DefaultString("Axis Visibility")]
    AxisOptions_AxisKind,
        [DefaultString("Hide Bottom X Axis")]
        AxisOptions_AxisKindNoneCaption,
        [DefaultString("Interlaced")]
        AxisOptions_Interlaced,
        [DefaultString("Title Position")]
        AxisOptions_TitlePosition,
        [DefaultString("Labels Orientation")]
        AxisOptions_LabelsOrientation,
        [DefaultString("Alignment")]
        AxisOptions_AxisAlignment,
        [DefaultString("Reverse")]
        AxisOptions_AxisReverse,
        [DefaultString("Major and Minor Gridlines")]
        AxisOptions_MajorVisible,
        [DefaultString("Minor Gridlines")]
        AxisOptions_MinorVisible,
        [DefaultString("Layout")]
        AxisOptions_TitleContent,
        [DefaultString("Visibility")]
        AxisOptions_TitleVisibility,
        /// <summary>
        /// Axis kind options name the bottom and top X axes and the left and right Y axes. Each X
        /// pair and each Y pair share one description text, and the circular Y axis gets its own
        /// visibility caption.
        /// </summary>
        [DefaultString("Bottom X Axis")]
        AxisOptions_AxisKind_BottomCaption,
        [DefaultString("Used to compare different series")]
        AxisOptions_AxisKind_BottomDescription,
        [DefaultString("Top X Axis")]
        AxisOptions_AxisKind_TopCaption,
        [DefaultString("Used to compare different series")]
        AxisOptions_AxisKind_TopDescription,
        [DefaultString("Left Y Axis")]
        AxisOptions_AxisKind_LeftCaption,
        [DefaultString("Used to display numerical data")]
        AxisOptions_AxisKind_LeftDescription,
        [DefaultString("Right Y Axis")]
        AxisOptions_AxisKind_RightCaption,
        [DefaultString("Used to display numerical data")]
        AxisOptions_AxisKind_RightDescription,
        [DefaultString("Y Axis Visible")]
        AxisOptions_AxisKind_CircularAxisYVisibleCaption,
        [DefaultString("If true, Circular Axis Y is visible")]
        AxisOptions_AxisKind_CircularAxisYVisibleDescription,
        [DefaultString("Hide Bottom X Axis")]
        AxisOptions_AxisKindNoneDescription,
        /// <summary>
        /// Title position captions for X axis titles (left, center, right, bottom). Each
        /// description says whether the position applies to vertically or horizontally aligned
        /// axes.
        /// </summary>
        [DefaultString("Left")]
        AxisOptions_XTitlePosition_LeftCaption,
        [DefaultString("Positions the axis title at the bottom of the bounds of the whole axis, visible when the axis is aligned vertically")]
        AxisOptions_XTitlePosition_LeftDescription,
        [DefaultString("Center")]
        AxisOptions_XTitlePosition_CenterCaption,
        [DefaultString("Puts the axis title into the middle of the bounds of the whole axis, visible when the axis is aligned vertically or horizontally")]
        AxisOptions_XTitlePosition_CenterDescription,
        [DefaultString("Right")]
        AxisOptions_XTitlePosition_RightCaption,
        [DefaultString("Positions the axis title at the top of the bounds of the whole axis, visible when the axis is aligned vertically")]
        AxisOptions_XTitlePosition_RightDescription,
        [DefaultString("Bottom")]
        AxisOptions_XTitlePosition_BottomCaption,
        [DefaultString("Positions the axis title at the right of the bounds of the whole axis, visible when the axis is aligned horizontally")]
        AxisOptions_XTitlePosition_BottomDescription,
        /// <summary>
        /// The members named YTitlePosition_Center and YTitlePosition_Top carry the captions "Left"
        /// and "Right". The displayed text is whatever the attribute holds, independent of the
        /// member name.
        /// </summary>
        [DefaultString("Left")]
        AxisOptions_YTitlePosition_CenterCaption,
        [DefaultString("Positions the axis title at the right of the bounds of the whole axis, visible when the axis is aligned horizontally")]
        AxisOptions_YTitlePosition_CenterDescription,
        [DefaultString("Right")]
        AxisOptions_YTitlePosition_TopCaption,
        [DefaultString("Positions the axis title at the left of the bounds of the whole axis, visible when the axis is aligned horizontally")]
        AxisOptions_YTitlePosition_TopDescription,
        [DefaultString("None")]
        AxisOptions_TitlePosition_NoneCaption,
        [DefaultString("Hides an axis title, so the axis title is hidden and no space is provided for a title")]
        AxisOptions_TitlePosition_NoneDescription,
        /// <summary>
        /// Axis label orientation options: normal, staggered and rotations of ±90 and ±45 degrees
        /// for X, then normal and ±90 for Y, then the circular diagram variants.
        /// </summary>
        [DefaultString("Normal")]
        AxisOptions_XLabelOrientation_NormalCaption,
        [DefaultString("Forcibly puts all the axis labels onto a single line, and truncate labels that overlap")]
        AxisOptions_XLabelOrientation_NormalDescription,
        [DefaultString("Staggered")]
        AxisOptions_XLabelOrientation_StaggeredCaption,
        [DefaultString("Puts even numbered axis labels onto one line and the odd numbered axis labels onto a second line. Used only for horizontally presented axis labels")]
        AxisOptions_XLabelOrientation_StaggeredDescription,
        [DefaultString("Rotated at 90 degrees")]
        AxisOptions_XLabelOrientation_Rotated90Caption,
        [DefaultString("Forcibly rotates all the axis labels at 90 degrees, and truncates labels that overlap. Used only for horizontally presented axis labels")]
        AxisOptions_XLabelOrientation_Rotated90Description,
        [DefaultString("Rotated at -90 degrees")]
        AxisOptions_XLabelOrientation_RotatedMinus90Caption,
        [DefaultString("Forcibly rotates all the axis labels at -90 degrees, and truncates labels that overlap. Used only for horizontally presented axis labels")]
        AxisOptions_XLabelOrientation_RotatedMinus90Description,
        [DefaultString("Rotated at 45 degrees")]
        AxisOptions_XLabelOrientation_Rotated45Caption,
        [DefaultString("Forcibly rotates all the axis labels at 45 degrees, and truncates labels that overlap. Used only for horizontally presented axis labels")]
        AxisOptions_XLabelOrientation_Rotated45Description,
        [DefaultString("Rotated at -45 degrees")]
        AxisOptions_XLabelOrientation_RotatedMinus45Caption,
        [DefaultString("Forcibly rotates all the axis labels at -45 degrees, and truncates labels that overlap. Used only for horizontally presented axis labels")]
        AxisOptions_XLabelOrientation_RotatedMinus45Description,
        [DefaultString("Normal")]
        AxisOptions_YLabelOrientation_NormalCaption,
        [DefaultString("Forcibly puts all the axis labels onto a single line, and truncate labels that overlap. Used only for horizontally presented axis labels")]
        AxisOptions_YLabelOrientation_DescriptionCaption,
        [DefaultString("Rotated at 90 degrees")]
        AxisOptions_YLabelOrientation_Rotated90Caption,
        [DefaultString("Forcibly rotates all the axis labels at 90 degrees, and truncates labels that overlap. Used only for horizontally presented axis labels")]
        AxisOptions_YLabelOrientation_Rotated90Description,
        [DefaultString("Rotated at -90 degrees")]
        AxisOptions_YLabelOrientation_RotatedMinus90Caption,
        [DefaultString("Forcibly rotates all the axis labels at -90 degrees, and truncates labels that overlap. Used only for horizontally presented axis labels")]
        AxisOptions_YLabelOrientation_RotatedMinus90Description,
        [DefaultString("Normal")]
        AxisOptions_CircularXLabelOrientation_NormalCaption,
        [DefaultString("Axis labels are rotated to match circular diagram shape")]
        AxisOptions_CircularXLabelOrientation_NormalDescription,
        [DefaultString("Normal")]
        AxisOptions_CircularYLabelOrientation_NormalCaption,
        [DefaultString("Axis labels are rotated to match circular diagram shape")]
        AxisOptions_CircularYLabelOrientation_NormalDescription,
        /// <summary>
        /// AxisOptions_AxisLabelNone has its description before its caption. As with the 0-degree
        /// labels, this order only fixes their numeric values.
        /// </summary>
        [DefaultString("Hides axis labels and corresponding gridlines")]
        AxisOptions_AxisLabelNoneDescription,
        [DefaultString("None")]
        AxisOptions_AxisLabelNoneCaption,
        /// <summary>
        /// Range captions: the whole range and the visible range each have a header and max/min
        /// captions. The same words "Max" and "Min" are kept as separate members for each range.
        /// </summary>
        [DefaultString("RANGE")]
    AxisOptions_RangeGroup,
        [DefaultString("Max")]
        AxisOptions_WholeRangeMaxValue,
        [DefaultString("Min")]
        AxisOptions_WholeRangeMinValue,
        [DefaultString("GRIDLINES")]
    AxisOptions_GridlinesStaticText,
        [DefaultString("TICK MARKS")]
        AxisOptions_TickMarksStaticText,
        [DefaultString("Visible Range")]
        AxisOptions_WholeRangeHeader,
        [DefaultString("Visible Range")]
    AxisOptions_VisibleRangeHeader,
        [DefaultString("Max")]
        AxisOptions_VisibleRangeMaxValue,
        [DefaultString("Min")]
        AxisOptions_VisibleRangeMinValue,
        /// <summary>
        /// Date-time axis options: measure unit, the options group, grid alignment and format
        /// captions.
        /// </summary>
        [DefaultString("Units")]
        AxisOptions_DateTimeMeasureUnit,
        [DefaultString("Date-Time")]
        AxisOptions_DateTimeOptionsGroup,
        [DefaultString("Alignment")]
        AxisOptions_DateTimeGridAlignment,
        [DefaultString("Format")]
        AxisOptions_DateTimeFormat,

        /// <summary>
        /// The legend ribbon: selected legend, layout, position, reverse order and orientation.
        /// Both orientation descriptions default to the word "Orientation".
        /// </summary>
        [DefaultString("Legend")]
        LegendOptionsRibbonCategoryTitle,
        [DefaultString("Selected Legend")]
        LegendOptions_SelectedLegend,
        [DefaultString("Layout")]
        LegendOptions_Layout,
        [DefaultString("Legend Position")]
        LegendPosition,
        [DefaultString("Reverse")]
        LegendOptions_ReverseItems,
        [DefaultString("Orientation")]
        LegendOptions_Orientation,
        [DefaultString("Horizontal")]
        LegendOptions_Orientation_Horizontal,
        [DefaultString("Orientation")]
        LegendOptions_Orientation_HorizontalDescription,
        [DefaultString("Vertical")]
        LegendOptions_Orientation_Vertical,
        [DefaultString("Orientation")]
        LegendOptions_Orientation_VerticalDescription,
        /// <summary>
        /// The font captions (font, bold, italic, family, size) are generic members with no page
        /// prefix. This is why Font itself is a bare identifier.
        /// </summary>
        [DefaultString("Font")]
        Font,
        [DefaultString("Bold")]
        Font_Bold,
        [DefaultString("Italic")]
        Font_Italic,
        [DefaultString("Family")]
        Font_Family,
        [DefaultString("Size")]
        Font_Size,

        /// <summary>
        /// The constant line ribbon: general and title groups, value, title text, thickness, line
        /// color, title foreground and title position.
        /// </summary>
        [DefaultString("Constant Line")]
        ConstantLineCategoryTitle,
        [DefaultString("Constant Line")]
        ConstantLinePageCategoryTitle,
        [DefaultString("GENERAL")]
        ConstantLine_GeneralGroupTitle,
        [DefaultString("TITLE")]
        ConstantLine_TitleGroupTitle,
        [DefaultString("Value")]
        ConstantLine_Value,
        [DefaultString("Title Text")]
        ConstantLine_TitleText,
        [DefaultString("Thickness")]
        ConstantLine_Thickness,
        [DefaultString("Line Color")]
        ConstantLine_LineColor,
        [DefaultString("Foreground")]
        ConstantLine_TitleForeground,
        [DefaultString("Position")]
        ConstantLine_TitlePosition,
        /// <summary>
        /// Title positions come in horizontal and vertical variants for near/far and above/below.
        /// Each variant has its own caption and description member even where the texts match.
        /// </summary>
        [DefaultString("Near Above")]
        ConstantLine_TitlePositionCaption_NearAboveHorizontal,
        [DefaultString("Positions title near to, and above, the top or the right edge of the chart pane")]
        ConstantLine_TitlePositonDescription_NearAboveHorizontal,
        [DefaultString("NearAte")]
        ConstantLine_TitlePositionCaption_NearAboveVertical,
        [DefaultString("Positions title near to, and above, the top or the right edge of the chart pane")]
        ConstantLine_TitlePositonDescription_NearAboveVertical,
        [DefaultString("Far Above")]
        ConstantLine_TitlePositionCaption_FarAboveHorizontal,
        [DefaultString("Positions title far from, and above, the top or the right edge of the chart pane")]
        ConstantLine_TitlePositonDescription_FarAboveHorizontal,
        [DefaultString("Far Above")]
        ConstantLine_TitlePositionCaption_FarAboveVertical,
        [DefaultString("Positions title far from, and above, the top or the right edge of the chart pane")]
        ConstantLine_TitlePositonDescription_FarAboveVertical,
        [DefaultString("Near Below")]
        ConstantLine_TitlePositionCaption_NearBelowHorizontal,
        [DefaultString("Positions title near to, and below, the bottom or the left edge of the chart pane")]
        ConstantLine_TitlePositonDescription_NearBelowHorizontal,
        [DefaultString("Near Below")]
        ConstantLine_TitlePositionCaption_NearBelowVertical,
        [DefaultString("Positions title near to, and below, the bottom or the left edge of the chart pane")]
        ConstantLine_TitlePositonDescription_NearBelowVertical,
        [DefaultString("Far Below")]
        ConstantLine_TitlePositionCaption_FarBelowHorizontal,
        [DefaultString("Positions title far from, and below, the bottom or the left edge of the chart pane")]
        ConstantLine_TitlePositonDescription_FarBelowHorizontal,
        [DefaultString("Far Below")]
        ConstantLine_TitlePositionCaption_FarBelowVertical,
        [DefaultString("Positions title far from, and below, the bottom or the left edge of the chart pane")]
        ConstantLine_TitlePositonDescription_FarBelowVertical,
        /// <summary>
        /// The None title position has its description before its caption. Its description is the
        /// only text in this group ending with a full stop.
        /// </summary>
        [DefaultString("Indicates when no title positon is specified.")]
        ConstantLine_TitlePositonDescription_None,
        [DefaultString("None")]
        ConstantLine_TitlePositionCaption_None,
        /// <summary>
        /// ConstantLine_LegendText and Strip_LegendText both default to "Legend Text" and stay
        /// independent.
        /// </summary>
        [DefaultString("Legend Text")]
        ConstantLine_LegendText,

        /// <summary>
        /// The strip ribbon: category and page captions, general and text groups, min and max
        /// limits, axis label text, legend text and brush.
        /// </summary>
        [DefaultString("Strip")]
        Strip_CategoryCaption,
        [DefaultString("Strip")]
        Strip_PageCaption,
        [DefaultString("GENERAL")]
        Strip_GeneralGroupCaption,
        [DefaultString("TEXT")]
        Strip_TextGroupCaption,
        [DefaultString("Min Limit")]
        Strip_MinLimit,
        [DefaultString("Max Limit")]
        Strip_MaxLimit,
        [DefaultString("Axis Label Text")]
        Strip_AxisLabelText,
        [DefaultString("Legend Text")]
        Strip_LegendText,
        [DefaultString("Brush")]
        Strip_Brush,

        /// <summary>
        /// The chart title ribbon: category, selected title, position, text and the general group.
        /// </summary>
        [DefaultString("Chart Title")]
        ChartTitleOptionsRibbonCategoryTitle,
        [DefaultString("Selected Title")]
        ChartTitleOptions_SelectedTitle,
        [DefaultString("Position")]
        ChartTitleOptions_Position,
        [DefaultString("Text")]
        ChartTitleOptions_Text,
        [DefaultString("General")]
        ChartTitleOptions_General,
        #region Tree
        /// <summary>
        /// Tree region: default labels for the structure tree nodes, covering chart, titles,
        /// legend, axes, series, constant lines, panes, indicators, custom labels, diagrams, strips
        /// and the series template.
        /// </summary>
        [DefaultString("Chart")]
        TreeChart,
        [DefaultString("Chart Titles")]
        TreeTitleCollection,
        [DefaultString("Legend")]
        TreeLegend,
        [DefaultString("Axes")]
        TreeAxesSubnode,
        [DefaultString("Primary Axis X")]
        TreePrimaryAxisX,
        [DefaultString("Primary Axis Y")]
        TreePrimaryAxisY,
        [DefaultString("Secondary X Axes")]
        TreeSecondaryAxesCollectionX,
        [DefaultString("Secondary Y Axes")]
        TreeSecondaryAxesCollectionY,
        [DefaultString("Series")]
        TreeSeriesCollection,
        [DefaultString("Constant Lines")]
        TreeConstantLineCollection,
        [DefaultString("Panes")]
        TreePanesSubnode,
        [DefaultString("Additional Panes")]
        TreeAdditionalPanelCollection,
        [DefaultString("Indicators")]
        TreeIndicatorCollection,
        [DefaultString("Axes Labels")]
        TreeAxisCustomLabelCollection,
        [DefaultString("Default Pane")]
        DefaultPane,
        [DefaultString("Pane")]
        PanePrefix,
        /// <summary>
        /// Diagram node labels do not distinguish 2D from 3D in their text: both simple diagrams
        /// read "Simple Diagram" and both XY diagrams read "XY Diagram".
        /// </summary>
        [DefaultString("Polar Diagram")]
        TreeDiagramPolarDiagram2D,
        [DefaultString("Radar Diagram")]
        TreeDiagramRadarDiagram2D,
        [DefaultString("Simple Diagram")]
        TreeDiagramSimpleDiagram2D,
        [DefaultString("XY Diagram")]
        TreeDiagramXYDiagram2D,
        [DefaultString("Simple Diagram")]
        TreeDiagramSimpleDiagram3D,
        [DefaultString("XY Diagram")]
        TreeDiagramXYDiagram3D,
        [DefaultString("Strip")]
        TreeStripModel,
        [DefaultString("Strip Collection")]
        TreeStripCollectionModel,
        [DefaultString("Series Template")]
        SeriesTemplate,
        #endregion

        /// <summary>
        /// The CommandMessages_ members come as Caption/Message pairs for values that are
        /// incompatible with date-time or numeric constant lines and strip limits. They carry no
        /// DefaultString attribute here, but each still takes a position-based value like every
        /// other member.
        /// </summary>
        CommandMessages_IncompatibleWithDateTimeConstantLineValueCaption,
        CommandMessages_IncompatibleWithDateTimeConstantLineValueMessage,
        CommandMessages_IncompatibleWithNumericConstantLineValueCaption,
        CommandMessages_IncompatibleWithNumericConstantLineValueMessage,
        CommandMessages_IncompatibleWithNumericalStripMinLimitCaption,
        CommandMessages_IncompatibleWithNumericalStripMinLimitMessage,
        CommandMessages_IncompatibleWithDateTimeStripMinLimitCaption,
        CommandMessages_IncompatibleWithDateTimeStripMinLimitMessage,
        CommandMessages_IncompatibleWithDateTimeStripMaxLimitCaption,
        CommandMessages_IncompatibleWithDateTimeStripMaxLimitMessage,
        CommandMessages_IncompatibleWithNumericalStripMaxLimitCaption,
        CommandMessages_IncompatibleWithNumericalStripMaxLimitMessage,

        /// <summary>
        /// Marker shape names. Each default ends with "shape", so the text differs from the bare
        /// shape word in the identifier.
        /// </summary>
        [DefaultString("Circle shape")]
        Marker2DModelCircle,
        [DefaultString("Cross shape")]
        Marker2DModelCross,
        [DefaultString("Dollar shape")]
        Marker2DModelDollar,
        [DefaultString("Polygon shape")]
        Marker2DModelPolygon,
        [DefaultString("Ring shape")]
        Marker2DModelRing,
        [DefaultString("Square shape")]
        Marker2DModelSquare,
        [DefaultString("Star shape")]
        Marker2DModelStar,
        [DefaultString("Triangle shape")]
        Marker2DModelTriangle,

        /// <summary>
        /// Marker animations: widen, slides from the four sides, the four side-centers and the four
        /// corners, then fade in.
        /// </summary>
        [DefaultString("Widen")]
        Marker2DAnimationWiden,
        [DefaultString("Slide From Left")]
        Marker2DAnimationSlideFromLeft,
        [DefaultString("Slide From Right")]
        Marker2DAnimationSlideFromRight,
        [DefaultString("Slide From Top")]
        Marker2DAnimationSlideFromTop,
        [DefaultString("Slide From Bottom")]
        Marker2DAnimationSlideFromBottom,
        [DefaultString("Slide From Left-Center")]
        Marker2DAnimationSlideFromLeftCenter,
        [DefaultString("Slide From Right-Center")]
        Marker2DAnimationSlideFromRightCenter,
        [DefaultString("Slide From Top-Center")]
        Marker2DAnimationSlideFromTopCenter,
        [DefaultString("Slide From Bottom-Center")]
        Marker2DAnimationSlideFromBottomCenter,
        [DefaultString("Slide From Left-Top Corner")]
        Marker2DAnimationSlideFromLeftTopCorner,
        [DefaultString("Slide From Right-Top Corner")]
        Marker2DAnimationSlideFromRightTopCorner,
        [DefaultString("Slide From Right-Bottom Corner")]
        Marker2DAnimationSlideFromRightBottomCorner,
        [DefaultString("Slide From Left-Bottom Corner")]
        Marker2DAnimationSlideFromLeftBottomCorner,
        [DefaultString("Fade In")]
        Marker2DAnimationFadeIn,

        /// <summary>
        /// Bar animations repeat words used for markers ("Widen", "Fade In", slides). Each series
        /// family has its own members, so a translation can differ per family.
        /// </summary>
        [DefaultString("Grow Up")]
        Bar2DGrowUpAnimation,
        [DefaultString("Drop In")]
        Bar2DDropInAnimation,
        [DefaultString("Bounce")]
        Bar2DBounceAnimation,
        [DefaultString("Slide From Left")]
        Bar2DSlideFromLeftAnimation,
        [DefaultString("Slide From Right")]
        Bar2DSlideFromRightAnimation,
        [DefaultString("Slide From Top")]
        Bar2DSlideFromTopAnimation,
        [DefaultString("Slide From Bottom")]
        Bar2DSlideFromBottomAnimation,
        [DefaultString("Widen")]
        Bar2DWidenAnimation,
        [DefaultString("Fade In")]
        Bar2DFadeInAnimation,

        /// <summary>
        /// Area animations include stretching and dropping from the near or far argument, and
        /// unwinding. The line animations below reuse several of these texts under their own
        /// members.
        /// </summary>
        [DefaultString("Grow Up")]
        Area2DGrowUpAnimation,
        [DefaultString("Stretch From Near Argument")]
        Area2DStretchFromNearAnimation,
        [DefaultString("Stretch From Far Argument")]
        Area2DStretchFromFarAnimation,
        [DefaultString("Stretch Out")]
        Area2DStretchOutAnimation,
        [DefaultString("Drop From Near Argument")]
        Area2DDropFromNearAnimation,
        [DefaultString("Drop From Far Argument")]
        Area2DDropFromFarAnimation,
        [DefaultString("Unwind")]
        Area2DUnwindAnimation,

        [DefaultString("Slide From Left")]
        Line2DSlideFromLeftAnimation,
        [DefaultString("Slide From Right")]
        Line2DSlideFromRightAnimation,
        [DefaultString("Slide From Top")]
        Line2DSlideFromTopAnimation,
        [DefaultString("Slide From Bottom")]
        Line2DSlideFromBottomAnimation,
        [DefaultString("Unwrap Vertically")]
        Line2DUnwrapVerticallyAnimation,
        [DefaultString("Unwrap Horizontally")]
        Line2DUnwrapHorizontallyAnimation,
        [DefaultString("Blow Up")]
        Line2DBlowUpAnimation,
        [DefaultString("Stretch From Near Argument")]
        Line2DStretchFromNearAnimation,
        [DefaultString("Stretch From Far Argument")]
        Line2DStretchFromFarAnimation,
        [DefaultString("Unwind")]
        Line2DUnwindAnimation,

        /// <summary>
        /// AreaStacked2DFadeInAnimation is the only stacked-area animation member in the enum.
        /// </summary>
        [DefaultString("Fade In")]
        AreaStacked2DFadeInAnimation,

        /// <summary>
        /// Circular marker animations add center-center slides in both directions to widen, fade in
        /// and the four side-centers.
        /// </summary>
        [DefaultString("Widen")]
        CircularMarkerWidenAnimation,
        [DefaultString("Fade In")]
        CircularMarkerFadeInAnimation,
        [DefaultString("Slide From Left-Center")]
        CircularMarkerSlideFromLeftCenterAnimation,
        [DefaultString("Slide From Right-Center")]
        CircularMarkerSlideFromRightCenterAnimation,
        [DefaultString("Slide From Top-Center")]
        CircularMarkerSlideFromTopCenterAnimation,
        [DefaultString("Slide From Bottom-Center")]
        CircularMarkerSlideFromBottomCenterAnimation,
        [DefaultString("Slide From Center-Center")]
        CircularMarkerSlideFromCenterAnimation,
        [DefaultString("Slide To Center-Center")]
        CircularMarkerSlideToCenterAnimation,

        /// <summary>
        /// The circular area and circular line groups each have four members. Two of them share the
        /// text "Spin" (Spin and SpinZoomIn), so the two choices read the same by default while
        /// keeping different values.
        /// </summary>
        [DefaultString("Zoom In")]
        CircularAreaZoomInAnimation,
        [DefaultString("Spin")]
        CircularAreaSpinAnimation,
        [DefaultString("Spin")]
    CircularAreaSpinZoomInAnimation,
        [DefaultString("Unwind")]
        CircularAreaUnwindAnimation,

        [DefaultString("Zoom In")]
        CircularLineZoomInAnimation,
        [DefaultString("Spin")]
        CircularLineSpinAnimation,
        [DefaultString("Spin")]
        CircularLineSpinZoomInAnimation,
        [DefaultString("Unwind")]
        CircularLineUnwindAnimation,

        /// <summary>
        /// Stock animations: the four slides, expand and fade in.
        /// </summary>
        [DefaultString("Slide From Left")]
        Stock2DSlideFromLeftAnimation,
        [DefaultString("Slide From Right")]
        Stock2DSlideFromRightAnimation,
        [DefaultString("Slide From Top")]
        Stock2DSlideFromTopAnimation,
        [DefaultString("Slide From Bottom")]
        Stock2DSlideFromBottomAnimation,
        [DefaultString("Expand")]
        Stock2DExpandAnimation,
        [DefaultString("Fade In")]
        Stock2DFadeInAnimation,

        /// <summary>
        /// Pie animations run from grow up to the combined "Fade In, Spin and Zoom In". The commas
        /// in these texts are literal, not separators.
        /// </summary>
        [DefaultString("Grow Up")]
        Pie2DGrowUpAnimation,
        [DefaultString("Pop Up")]
        Pie2DPopUpAnimation,
        [DefaultString("Drop In")]
        Pie2DDropInAnimation,
        [DefaultString("Widen")]
        Pie2DWidenAnimation,
        [DefaultString("Fly In")]
        Pie2DFlyInAnimation,
        [DefaultString("Burst")]
        Pie2DBurstAnimation,
        [DefaultString("Fade In")]
        Pie2DFadeInAnimation,
        [DefaultString("Fade In and Zoom In")]
        Pie2DZoomInAnimation,
        [DefaultString("Fan")]
        Pie2DFanAnimation,
        [DefaultString("Fan and Zoom In")]
        Pie2DFanZoomInAnimation,
        [DefaultString("Spin")]
        Pie2DSpinAnimation,
        [DefaultString("Fade In, Spin and Zoom In")]
        Pie2DSpinZoomInAnimation,

        /// <summary>
        /// Dash style names close the UI strings region. The members are in the order dash, dash
        /// dot, dash dot dot, dot, solid, which is not alphabetical by text.
        /// </summary>
        [DefaultString("Dash")]
        DashStyle_Dash,
        [DefaultString("Dash Dot")]
        DashStyle_DashDot,
        [DefaultString("Dash Dot Dot")]
        DashStyle_DashDotDot,
        [DefaultString("Dot")]
        DashStyle_Dot,
        [DefaultString("Solid")]
        DashStyle_Solid,
        #endregion

        #region Default Item Names
        /// <summary>
        /// Default item names use identifier-like texts without spaces, such as "NewAxis". These
        /// differ from the spaced display texts elsewhere, such as "New Axis" under
        /// DefaultAxisTitleText.
        /// </summary>
        [DefaultString("NewAxis")]
        NewAxis,
        [DefaultString("NewPane")]
        NewPane,
        [DefaultString("NewSeriesPoint")]
        NewSeriesPoint,
        [DefaultString("NewSeriesLabel")]
        NewSeriesLabel,
        [DefaultString("NewAxisLabel")]
        NewAxisLabel,
        [DefaultString("NewAxisRange")]
        NewAxisRange,
        [DefaultString("NewNavigationOptions")]
        NewNavigationOptions,
        [DefaultString("NewNumericOptions")]
        NewNumericOptions,
        [DefaultString("NewDateTimeOptions")]
        NewDateTimeOptions,
        [DefaultString("NewLineStyle")]
        NewLineStyle,
        [DefaultString("NewTitle")]
        NewTitle,
        /// <summary>
        /// The scale option texts ("ScaleOptionsAutomatic" and the rest) repeat their member names
        /// exactly.
        /// </summary>
        [DefaultString("ScaleOptionsAutomatic")]
        ScaleOptionsAutomatic,
        [DefaultString("ScaleOptionsManual")]
        ScaleOptionsManual,
        [DefaultString("ScaleOptionsContinuous")]
        ScaleOptionsContinuous,
        [DefaultString("NewResolveOverlappingOptions")]
        NewResolveOverlappingOptions,
        [DefaultString("NewScrollBarOptions")]
        NewScrollBarOptions,
        [DefaultString("NewSeriesBorder")]
        NewSeriesBorder,
        /// <summary>
        /// Default names for newly created indicator objects, matching the display names declared
        /// later (SimpleMovingAverage and so on) but without spaces.
        /// </summary>
        [DefaultString("NewSimpleMovingAverage")]
        NewSimpleMovingAverage,
        [DefaultString("NewWeightedMovingAverage")]
        NewWeightedMovingAverage,
        [DefaultString("NewExponentialMovingAverage")]
        NewExponentialMovingAverage,
        [DefaultString("NewTriangularMovingAverage")]
        NewTriangularMovingAverage,
        [DefaultString("NewRegressionLine")]
        NewRegressionLine,
        [DefaultString("NewTrendLine")]
        NewTrendLine,
        [DefaultString("NewFibonacciRetracement")]
        NewFibonacciRetracement,
        [DefaultString("NewFibonacciFans")]
        NewFibonacciFans,
        [DefaultString("NewFibonacciArcs")]
        NewFibonacciArcs,
        [DefaultString("NewReductionStockOptions")]
        NewReductionStockOptions,
        [DefaultString("NewToolTipFreePosition")]
        NewToolTipFreePosition,
        [DefaultString("NewToolTipMousePosition")]
        NewToolTipMousePosition,
        [DefaultString("NewToolTipRelativePosition")]
        NewToolTipRelativePosition,
        [DefaultString("NewToolTipOptions")]
        NewToolTipOptions,
        [DefaultString("NewChartToolTipController")]
        NewChartToolTipController,
        [DefaultString("NewCrosshairFreePosition")]
        NewCrosshairFreePosition,
        [DefaultString("NewCrosshairMousePosition")]
        NewCrosshairMousePosition,
        [DefaultString("NewCrosshairOptions")]
        NewCrosshairOptions,
        [DefaultString("NewCrosshairAxisLabelOptions")]
        NewCrosshairAxisLabelOptions,
        /// <summary>
        /// Colorizer and colorizer key default names, again identical to their member names.
        /// </summary>
        [DefaultString("ColorObjectColorizer")]
        ColorObjectColorizer,
        [DefaultString("KeyColorColorizer")]
        KeyColorColorizer,
        [DefaultString("RangeColorizer")]
        RangeColorizer,
        [DefaultString("ColorizerKeyString")]
        ColorizerKeyString,
        [DefaultString("ColorizerKeyInt")]
        ColorizerKeyInt,
        [DefaultString("ColorizerKeyDouble")]
        ColorizerKeyDouble,

        /// <summary>
        /// ComplexTitleContent is a composite format string with three placeholders and literal
        /// &lt;br/&gt; markup. For example, String.Format with "Bar", "Series 1" and "Pane" gives
        /// "New Bar&lt;br/&gt;Series 1&lt;br/&gt;(Pane)". A translation must keep {0}, {1} and {2},
        /// and literal braces would have to be doubled.
        /// </summary>
        [DefaultString("New {0}<br/>{1}<br/>({2})")]
        ComplexTitleContent,
        /// <summary>
        /// DefaultConstantLineTitle has a space ("New ConstantLine") while DefaultStripLegendText
        /// ("NewStrip") does not. Each string is used exactly as written.
        /// </summary>
        [DefaultString("New ConstantLine")]
        DefaultConstantLineTitle,
        [DefaultString("NewStrip")]
        DefaultStripLegendText,
        [DefaultString("NewTitle")]
        DefaultChartTitleContent,
        /// <summary>
        /// The primary axis names are fixed texts. The secondary axis members below take a {0}
        /// placeholder instead.
        /// </summary>
        [DefaultString("NewPrimaryAxisX")]
        PrimaryAxisXName,
        [DefaultString("NewPrimaryAxisY")]
        PrimaryAxisYName,
        /// <summary>
        /// SecondaryAxisXPrefix is a format string with one placeholder. For example, formatting it
        /// with the number 2 yields "NewSecondaryAxisX2", and SecondaryAxisYPrefix with 2 yields
        /// "NewSecondaryAxisY2".
        /// </summary>
        [DefaultString("NewSecondaryAxisX{0}")]
        SecondaryAxisXPrefix,
        [DefaultString("NewSecondaryAxisY{0}")]
        SecondaryAxisYPrefix,
        #endregion
        #region Actions
        /// <summary>
        /// Redo and Undo, like ThicknessNone and Auto after them, have no DefaultString attribute
        /// in this enum. They still occupy consecutive values after SecondaryAxisYPrefix.
        /// </summary>
        Redo,
        Undo,
        #endregion
        ThicknessNone,
        Auto,
        /// <summary>
        /// DefaultSeriesNamePrefix is "NewSeries" with no placeholder, unlike the secondary axis
        /// prefixes.
        /// </summary>
        [DefaultString("NewSeries")]
        DefaultSeriesNamePrefix,
        [DefaultString("New Axis")]
        DefaultAxisTitleText,
        /// <summary>
        /// The window title and axis caption for the dialog that adds constant line options.
        /// </summary>
        [DefaultString("Add Constant Line Options")]
        Window_AddConstantLineOptionsTitle,
        [DefaultString("Axis")]
        Window_AddConstantLineOptions_Axis,
        /// <summary>
        /// Display names of the indicator types: regression line, trend line, the three Fibonacci
        /// indicators and the four moving averages.
        /// </summary>
        [DefaultString("Regression Line")]
        RegressionLine,
        [DefaultString("Trend Line")]
        TrendLine,
        [DefaultString("Fibonacci Arcs")]
        FibonacciArcs,
        [DefaultString("Fibonacci Fans")]
        FibonacciFans,
        [DefaultString("Fibonacci Retracement")]
        FibonacciRetracement,
        [DefaultString("Simple Moving Average")]
        SimpleMovingAverage,
        [DefaultString("Weighted Moving Average")]
        WeightedMovingAverage,
        [DefaultString("Exponential Moving Average")]
        ExponentialMovingAverage,
        [DefaultString("Triangular Moving Average")]
        TriangularMovingAverage,

        /// <summary>
        /// The indicator ribbon: page and category titles, the presentation group (color,
        /// thickness, legend text) and the advanced and general groups.
        /// </summary>
        [DefaultString("Indicators")]
        IndicatorCategoryTitle,
        [DefaultString("Indicator")]
        Indicator_IndicatorPageTitle,
        [DefaultString("PRESENTATION")]
        Indicator_PresentationGroupCaption,
        [DefaultString("Color")]
        Indicator_Color,
        [DefaultString("Thickness")]
        Indicator_Thickness,
        [DefaultString("Legend Text")]
        Inicator_LegendText,
        [DefaultString("ADVANCED")]
        Indicator_AdvancedGroupCaption,
        /// <summary>
        /// Value level captions. The regression line has its own "Value Level" member alongside the
        /// plain "Level" one.
        /// </summary>
        [DefaultString("Level")]
        Indicator_VlaueLevel,
        [DefaultString("Value Level")]
        Indicator_VlaueLevelForRegressionLine,
        [DefaultString("Argument 1")]
        Indicator_Argument1,
        [DefaultString("Argument 2")]
        Indicator_Argument2,
        /// <summary>
        /// Long and short headers for the two argument/value levels. The long forms ("Arg1/Val1
        /// Level 1") and the abbreviated forms ("A1/V1 Level 1") are separate members.
        /// </summary>
        [DefaultString("Arg1/Val1 Level 1")]
        Indicator_VlaueLevel1,
        [DefaultString("Arg2/Val2 Level 2")]
        Indicator_ValueLevel2,
        [DefaultString("A2/V2 Level 2")]
        Indicator_Arg2ValLevel2Header,
        [DefaultString("A1/V1 Level 1")]
        Indicator_Arg1ValLevel1Header,
        [DefaultString("GENERAL")]
        Indicator_GeneralGroupCaption,
        [DefaultString("Extrapolate to Infinity")]
        Indicator_TrenlineExtrapolateToInfinity,
        /// <summary>
        /// Fibonacci level toggles name the levels 23.6, 76.4, 0 and 100. The dot in 23.6 is part
        /// of the text and stays a dot whatever the display culture.
        /// </summary>
        [DefaultString("Level 23.6")]
        Indicator_FibonacciIndicatorShowLevel23_6,
        [DefaultString("Level 76.4")]
        Indicator_FibonacciIndicatorShowLevel76_4,
        [DefaultString("Additional Levels")]
        Indicator_FibonacciRetracementShowAdditionalLevels,
        [DefaultString("Level 0")]
        Indicator_FibonacciFansShowLevel0,
        [DefaultString("Level 100")]
        Indicator_FibonacciArcsShowLevel100,
        /// <summary>
        /// Moving average settings: envelope percent, points count and kind.
        /// </summary>
        [DefaultString("Envelope")]
        Indicator_MovingAverageEnvelopePercent,
        [DefaultString("Points Count")]
        Indicator_MovingAveragePointsCount,
        [DefaultString("Kind")]
        Indicator_MovingAverageKind,
        /// <summary>
        /// The \n escape puts a real newline in this text, so "Moving Average" and " and Envelope"
        /// appear on two lines where the display honours newlines. The second line starts with a
        /// space.
        /// </summary>
        [DefaultString("Moving Average\n and Envelope")]
        Indicators_MovingAverageKind_MovingAverageAndEnvelope,
        [DefaultString("Moving Average")]
        Indicators_MovingAverageKind_MovingAverage,
        [DefaultString("Envelope")]
        Indicators_MovingAverageKind_Envelope,
        /// <summary>
        /// The three kind descriptions explain which of the moving average and envelope lines will
        /// be visible for each kind.
        /// </summary>
        [DefaultString("Point is not included in calculation. Only envelope the indicator will be visible.")]
        Indicators_MovingAverageKind_EnvelopeDescription,
        [DefaultString("Envelope is not visible. Only moving average indicator will be visible.")]
        Indicators_MovingAverageKind_MovingAverageDescription,
        [DefaultString("Moving average and envelope indicators will be visible.")]
        Indicators_MovingAverageKind_MovingAverageAndEnvelopeDescription,

        /// <summary>
        /// Data editor column headers use abbreviated forms such as "Arg" and "Val". The brush
        /// column uses "Brush", the same text as Strip_Brush.
        /// </summary>
        [DefaultString("Arg")]
        DataEditor_ArgumentColumnHeader,
        [DefaultString("Val")]
        DataEditor_ValueColumnHeader,
        [DefaultString("Open")]
        DataEditor_OpenValueColumnHeader,
        [DefaultString("Close")]
        DataEditor_CloseValueColumnHeader,
        [DefaultString("Low")]
        DataEditor_LowValueColumnHeader,
        [DefaultString("Val2")]
        DataEditor_Value2ColumnHeader,
        [DefaultString("Weight")]
        DataEditor_WeightValueColumnHeader,
        [DefaultString("High")]
        DataEditor_HighValueColumnHeader,
        [DefaultString("Brush")]
        DataEditor_BrushColumnHeader,

        /// <summary>
        /// ValueLevel_ members name the price and value levels an indicator can use.
        /// ValueLevel_Value2 is the last member and has no trailing comma, so a member appended
        /// after it needs a comma added. Appending here is the one place where no existing value
        /// changes.
        /// </summary>
        [DefaultString("Close")]
        ValueLevel_Close,
        [DefaultString("High")]
        ValueLevel_High,
        [DefaultString("Low")]
        ValueLeel_Low,
        [DefaultString("Open")]
        ValueLevel_Open,
        [DefaultString("Value")]
        ValueLevel_Value,
        [DefaultString("Value 2")]
        ValueLevel_Value2
    }
}
