/*
 * Exposes PivotGridControl's field, focus, layout, filter, OLAP and editor events as events of the
 * typed style, so handlers can be attached through a style rather than a control instance. None of
 * the events has a backing delegate field. Instead, the add and remove accessors pass the delegate
 * to the inherited AddHandler and RemoveHandler, along with the matching static event identifier
 * from PivotGridControl. Every member also carries Category("Events") for designer grouping and a
 * DXTypedStyleDescription naming PivotGridControl and the event's own name.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.ComponentModel;
using System.Windows.Controls.TypedStyles;
using System.Windows;
using DevExpress.Xpf.PivotGrid;
using DevExpress.Xpf.Grid.TypedStyles;
using DevExpress.PivotGrid;



namespace DevExpress.Xpf.PivotGrid.TypedStyles
{
    public partial class PivotGridControlStyle : ControlStyle
    {
        /// <summary>
        /// The add and remove accessors must use the same identifier, here
        /// FieldValueNotExpandedEvent, or a handler added through this event could not be removed
        /// through it; the same pairing holds for every event below.
        /// </summary>
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueNotExpanded")]
        public event PivotFieldValueEventHandler FieldValueNotExpanded { add { AddHandler(PivotGridControl.FieldValueNotExpandedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldValueNotExpandedEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldVisibleChanged")]
        public event PivotFieldEventHandler FieldVisibleChanged { add { AddHandler(PivotGridControl.FieldVisibleChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FieldVisibleChangedEvent, value); } }
        /// <summary>
        /// FocusedCellChanged is declared with the plain RoutedEventHandler, so its handlers take
        /// the base RoutedEventArgs rather than pivot-specific arguments; GridLayout,
        /// HiddenFieldList, OlapDataLoaded, OlapQueryTimeout, PrefilterCriteriaChanged and
        /// ShownFieldList are declared the same way.
        /// </summary>
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FocusedCellChanged")]
        public event RoutedEventHandler FocusedCellChanged { add { AddHandler(PivotGridControl.FocusedCellChangedEvent, value); } remove { RemoveHandler(PivotGridControl.FocusedCellChangedEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "GridLayout")]
        public event RoutedEventHandler GridLayout { add { AddHandler(PivotGridControl.GridLayoutEvent, value); } remove { RemoveHandler(PivotGridControl.GridLayoutEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "GroupFilterChanged")]
        public event PivotGroupEventHandler GroupFilterChanged { add { AddHandler(PivotGridControl.GroupFilterChangedEvent, value); } remove { RemoveHandler(PivotGridControl.GroupFilterChangedEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "HiddenFieldList")]
        public event RoutedEventHandler HiddenFieldList { add { AddHandler(PivotGridControl.HiddenFieldListEvent, value); } remove { RemoveHandler(PivotGridControl.HiddenFieldListEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "LayoutUpgrade")]
        public event PivotLayoutUpgradeEventHandler LayoutUpgrade { add { AddHandler(PivotGridControl.LayoutUpgradeEvent, value); } remove { RemoveHandler(PivotGridControl.LayoutUpgradeEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapDataLoaded")]
        public event RoutedEventHandler OlapDataLoaded { add { AddHandler(PivotGridControl.OlapDataLoadedEvent, value); } remove { RemoveHandler(PivotGridControl.OlapDataLoadedEvent, value); } }
        /// <summary>
        /// Obsolete with false produces a compiler warning rather than an error,
        /// EditorBrowsable(Never) hides the event from code completion and Browsable(false) hides
        /// it from property grids; the accessors still forward to OlapExceptionEvent, so existing
        /// subscriptions keep compiling and attaching.
        /// </summary>
        [Obsolete("The OlapException event is obsolete now. Use the QueryException event instead.", false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapException")]
        public event PivotOlapExceptionEventHandler OlapException { add { AddHandler(PivotGridControl.OlapExceptionEvent, value); } remove { RemoveHandler(PivotGridControl.OlapExceptionEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapQueryTimeout")]
        public event RoutedEventHandler OlapQueryTimeout { add { AddHandler(PivotGridControl.OlapQueryTimeoutEvent, value); } remove { RemoveHandler(PivotGridControl.OlapQueryTimeoutEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PopupMenuShowing")]
        public event PopupMenuShowingEventHandler PopupMenuShowing { add { AddHandler(PivotGridControl.PopupMenuShowingEvent, value); } remove { RemoveHandler(PivotGridControl.PopupMenuShowingEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterCriteriaChanged")]
        public event RoutedEventHandler PrefilterCriteriaChanged { add { AddHandler(PivotGridControl.PrefilterCriteriaChangedEvent, value); } remove { RemoveHandler(PivotGridControl.PrefilterCriteriaChangedEvent, value); } }
        /// <summary>
        /// PrefilterEditorCreated and PrefilterEditorHiding share the PivotFilterEditorEventHandler
        /// delegate type but forward to two distinct identifiers, so one handler method can be
        /// subscribed to both and still be told apart only by which event it was attached to.
        /// </summary>
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterEditorCreated")]
        public event PivotFilterEditorEventHandler PrefilterEditorCreated { add { AddHandler(PivotGridControl.PrefilterEditorCreatedEvent, value); } remove { RemoveHandler(PivotGridControl.PrefilterEditorCreatedEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterEditorHiding")]
        public event PivotFilterEditorEventHandler PrefilterEditorHiding { add { AddHandler(PivotGridControl.PrefilterEditorHidingEvent, value); } remove { RemoveHandler(PivotGridControl.PrefilterEditorHidingEvent, value); } }
        /// <summary>
        /// Its delegate type is PivotPropertyChangedEventHandler, not the
        /// PropertyChangedEventHandler from System.ComponentModel, so handlers attached here must
        /// match the pivot signature.
        /// </summary>
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PropertyChanged")]
        public event PivotPropertyChangedEventHandler PropertyChanged { add { AddHandler(PivotGridControl.PropertyChangedEvent, value); } remove { RemoveHandler(PivotGridControl.PropertyChangedEvent, value); } }
        /// <summary>
        /// QueryException is the replacement named in OlapException's obsolete message; it has its
        /// own PivotQueryExceptionEventHandler type and QueryExceptionEvent identifier, so a
        /// handler attached to one of the two events is not passed to AddHandler under the other's
        /// key.
        /// </summary>
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "QueryException")]
        public event PivotQueryExceptionEventHandler QueryException { add { AddHandler(PivotGridControl.QueryExceptionEvent, value); } remove { RemoveHandler(PivotGridControl.QueryExceptionEvent, value); } }
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShownFieldList")]
        public event RoutedEventHandler ShownFieldList { add { AddHandler(PivotGridControl.ShownFieldListEvent, value); } remove { RemoveHandler(PivotGridControl.ShownFieldListEvent, value); } }
        /// <summary>
        /// As with every event here, the declared delegate type,
        /// PivotUnboundExpressionEditorEventHandler, is checked by the compiler when a handler is
        /// attached, so a method with a mismatched signature fails to build.
        /// </summary>
        [Category("Events")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "UnboundExpressionEditorCreated")]
        public event PivotUnboundExpressionEditorEventHandler UnboundExpressionEditorCreated { add { AddHandler(PivotGridControl.UnboundExpressionEditorCreatedEvent, value); } remove { RemoveHandler(PivotGridControl.UnboundExpressionEditorCreatedEvent, value); } }
    }
}
