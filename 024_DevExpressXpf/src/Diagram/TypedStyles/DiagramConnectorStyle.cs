/*
 * Gives a strongly typed style for DiagramConnector in which each connector setting is a CLR
 * property. Each getter calls the inherited GetValue<T> with the matching DiagramConnector
 * dependency property and typeof(DiagramConnector), and each setter calls SetValue with that same
 * property. Every typed setting is paired with a _Source property of type MarkupExtension that
 * goes through GetSource_ and SetSource on the same dependency property, so a setting can be
 * written either as a literal or as a markup extension. The class declares no fields, so all
 * storage sits behind those base methods. GetTargetType returns DiagramConnector as the target
 * type.
 */
namespace DevExpress.Xpf.Diagram.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Media;
	using System.ComponentModel;
	using System.Windows.Markup;
	using DevExpress.Xpf.TypedStyles;
	using DevExpress.Diagram.Core;
	public class DiagramConnectorStyle : DiagramItemStyle {
		/// <summary>
		/// Returns DiagramConnector. MasterDetailDiagramConnectorStyle overrides this to return its
		/// own connector type and keeps every accessor below as it is.
		/// </summary>
		protected override System.Type GetTargetType() { return typeof(DiagramConnector); }
		/// <summary>
		/// Category puts the property in the Appearance group of a designer's property grid.
		/// DXTypedStyleDescription links it to DiagramConnector.BeginArrow through nameof, so
		/// renaming that member breaks the build instead of leaving a stale string behind.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginArrow))]
		public DevExpress.Diagram.Core.ArrowDescription BeginArrow { get { return GetValue<DevExpress.Diagram.Core.ArrowDescription>(DiagramConnector.BeginArrowProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginArrowProperty, value); } }
		/// <summary>
		/// The _Source partner of BeginArrow. Both address DiagramConnector.BeginArrowProperty, so
		/// a markup extension set here and a literal set on BeginArrow target one and the same
		/// dependency property.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginArrow))]
		public System.Windows.Markup.MarkupExtension BeginArrow_Source { get { return GetSource_(DiagramConnector.BeginArrowProperty); } set { SetSource(DiagramConnector.BeginArrowProperty, value); } }
		/// <summary>
		/// Example: setting BeginArrowSize to new Size(10, 10) calls
		/// SetValue(DiagramConnector.BeginArrowSizeProperty, that size). Reading it back calls
		/// GetValue&lt;Size&gt; with the same property and typeof(DiagramConnector).
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginArrowSize))]
		public System.Windows.Size BeginArrowSize { get { return GetValue<System.Windows.Size>(DiagramConnector.BeginArrowSizeProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginArrowSizeProperty, value); } }
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginArrowSize))]
		public System.Windows.Markup.MarkupExtension BeginArrowSize_Source { get { return GetSource_(DiagramConnector.BeginArrowSizeProperty); } set { SetSource(DiagramConnector.BeginArrowSizeProperty, value); } }
		/// <summary>
		/// Takes an IDiagramItem, which is a reference type. Unlike the Size and Point settings,
		/// this setter can therefore be given null, and it passes whatever it receives straight to
		/// SetValue.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginItem))]
		public DevExpress.Diagram.Core.IDiagramItem BeginItem { get { return GetValue<DevExpress.Diagram.Core.IDiagramItem>(DiagramConnector.BeginItemProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginItemProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginItem))]
		public System.Windows.Markup.MarkupExtension BeginItem_Source { get { return GetSource_(DiagramConnector.BeginItemProperty); } set { SetSource(DiagramConnector.BeginItemProperty, value); } }
		/// <summary>
		/// This accessor does no range check on the index. The int goes to SetValue exactly as it
		/// was assigned.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginItemPointIndex))]
		public int BeginItemPointIndex { get { return GetValue<int>(DiagramConnector.BeginItemPointIndexProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginItemPointIndexProperty, value); } }
		/// <summary>
		/// Lets the index come from a markup extension through SetSource. GetSource_ hands back a
		/// MarkupExtension, not the int that BeginItemPointIndex returns.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginItemPointIndex))]
		public System.Windows.Markup.MarkupExtension BeginItemPointIndex_Source { get { return GetSource_(DiagramConnector.BeginItemPointIndexProperty); } set { SetSource(DiagramConnector.BeginItemPointIndexProperty, value); } }
		/// <summary>
		/// Point is a value type, so unlike BeginItem this setter cannot be passed null.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginPoint))]
		public System.Windows.Point BeginPoint { get { return GetValue<System.Windows.Point>(DiagramConnector.BeginPointProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginPointProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginPoint))]
		public System.Windows.Markup.MarkupExtension BeginPoint_Source { get { return GetSource_(DiagramConnector.BeginPointProperty); } set { SetSource(DiagramConnector.BeginPointProperty, value); } }
		/// <summary>
		/// Grouped under Behavior together with the CanDrag and CanChangeRoute flags. The
		/// restrictions value is forwarded to SetValue unchanged.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginPointRestrictions))]
		public DevExpress.Diagram.Core.ConnectorPointRestrictions BeginPointRestrictions { get { return GetValue<DevExpress.Diagram.Core.ConnectorPointRestrictions>(DiagramConnector.BeginPointRestrictionsProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginPointRestrictionsProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginPointRestrictions))]
		public System.Windows.Markup.MarkupExtension BeginPointRestrictions_Source { get { return GetSource_(DiagramConnector.BeginPointRestrictionsProperty); } set { SetSource(DiagramConnector.BeginPointRestrictionsProperty, value); } }
		/// <summary>
		/// Each bool setting passes its value to SetValue as given, and its getter asks GetValue
		/// for a bool using the same dependency property.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanChangeRoute))]
		public bool CanChangeRoute { get { return GetValue<bool>(DiagramConnector.CanChangeRouteProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.CanChangeRouteProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanChangeRoute))]
		public System.Windows.Markup.MarkupExtension CanChangeRoute_Source { get { return GetSource_(DiagramConnector.CanChangeRouteProperty); } set { SetSource(DiagramConnector.CanChangeRouteProperty, value); } }
		/// <summary>
		/// The begin-side and end-side settings mirror each other one for one. A change to the
		/// accessor pattern here should be repeated on its counterpart, CanDragEndPoint.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanDragBeginPoint))]
		public bool CanDragBeginPoint { get { return GetValue<bool>(DiagramConnector.CanDragBeginPointProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.CanDragBeginPointProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanDragBeginPoint))]
		public System.Windows.Markup.MarkupExtension CanDragBeginPoint_Source { get { return GetSource_(DiagramConnector.CanDragBeginPointProperty); } set { SetSource(DiagramConnector.CanDragBeginPointProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanDragEndPoint))]
		public bool CanDragEndPoint { get { return GetValue<bool>(DiagramConnector.CanDragEndPointProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.CanDragEndPointProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanDragEndPoint))]
		public System.Windows.Markup.MarkupExtension CanDragEndPoint_Source { get { return GetSource_(DiagramConnector.CanDragEndPointProperty); } set { SetSource(DiagramConnector.CanDragEndPointProperty, value); } }
		/// <summary>
		/// The only setting in the Common category. It is typed as string, so a style can assign
		/// connector text, or null, through ContentProperty.
		/// </summary>
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Content))]
		public string Content { get { return GetValue<string>(DiagramConnector.ContentProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.ContentProperty, value); } }
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Content))]
		public System.Windows.Markup.MarkupExtension Content_Source { get { return GetSource_(DiagramConnector.ContentProperty); } set { SetSource(DiagramConnector.ContentProperty, value); } }
		/// <summary>
		/// Takes a Brush, and the setter passes that very reference to SetValue, so a shared brush
		/// object is handed on as it is.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.ContentBackground))]
		public System.Windows.Media.Brush ContentBackground { get { return GetValue<System.Windows.Media.Brush>(DiagramConnector.ContentBackgroundProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.ContentBackgroundProperty, value); } }
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.ContentBackground))]
		public System.Windows.Markup.MarkupExtension ContentBackground_Source { get { return GetSource_(DiagramConnector.ContentBackgroundProperty); } set { SetSource(DiagramConnector.ContentBackgroundProperty, value); } }
		/// <summary>
		/// The end-side counterpart of BeginArrow, keyed on EndArrowProperty. Because each side has
		/// its own dependency property, the begin arrow and the end arrow can be styled
		/// differently.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndArrow))]
		public DevExpress.Diagram.Core.ArrowDescription EndArrow { get { return GetValue<DevExpress.Diagram.Core.ArrowDescription>(DiagramConnector.EndArrowProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndArrowProperty, value); } }
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndArrow))]
		public System.Windows.Markup.MarkupExtension EndArrow_Source { get { return GetSource_(DiagramConnector.EndArrowProperty); } set { SetSource(DiagramConnector.EndArrowProperty, value); } }
		/// <summary>
		/// Sized independently of BeginArrowSize, through EndArrowSizeProperty.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndArrowSize))]
		public System.Windows.Size EndArrowSize { get { return GetValue<System.Windows.Size>(DiagramConnector.EndArrowSizeProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndArrowSizeProperty, value); } }
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndArrowSize))]
		public System.Windows.Markup.MarkupExtension EndArrowSize_Source { get { return GetSource_(DiagramConnector.EndArrowSizeProperty); } set { SetSource(DiagramConnector.EndArrowSizeProperty, value); } }
		/// <summary>
		/// Like BeginItem, this takes an IDiagramItem reference that may be null. It is grouped
		/// under Layout with the point and index settings.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndItem))]
		public DevExpress.Diagram.Core.IDiagramItem EndItem { get { return GetValue<DevExpress.Diagram.Core.IDiagramItem>(DiagramConnector.EndItemProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndItemProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndItem))]
		public System.Windows.Markup.MarkupExtension EndItem_Source { get { return GetSource_(DiagramConnector.EndItemProperty); } set { SetSource(DiagramConnector.EndItemProperty, value); } }
		/// <summary>
		/// Like BeginItemPointIndex, this has no range check in the accessor and passes the int
		/// straight to SetValue.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndItemPointIndex))]
		public int EndItemPointIndex { get { return GetValue<int>(DiagramConnector.EndItemPointIndexProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndItemPointIndexProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndItemPointIndex))]
		public System.Windows.Markup.MarkupExtension EndItemPointIndex_Source { get { return GetSource_(DiagramConnector.EndItemPointIndexProperty); } set { SetSource(DiagramConnector.EndItemPointIndexProperty, value); } }
		/// <summary>
		/// The end-side Point, stored through EndPointProperty, which is separate from
		/// BeginPointProperty.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndPoint))]
		public System.Windows.Point EndPoint { get { return GetValue<System.Windows.Point>(DiagramConnector.EndPointProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndPointProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndPoint))]
		public System.Windows.Markup.MarkupExtension EndPoint_Source { get { return GetSource_(DiagramConnector.EndPointProperty); } set { SetSource(DiagramConnector.EndPointProperty, value); } }
		/// <summary>
		/// The end-side counterpart of BeginPointRestrictions, so each end of the connector can be
		/// restricted on its own.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndPointRestrictions))]
		public DevExpress.Diagram.Core.ConnectorPointRestrictions EndPointRestrictions { get { return GetValue<DevExpress.Diagram.Core.ConnectorPointRestrictions>(DiagramConnector.EndPointRestrictionsProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndPointRestrictionsProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndPointRestrictions))]
		public System.Windows.Markup.MarkupExtension EndPointRestrictions_Source { get { return GetSource_(DiagramConnector.EndPointRestrictionsProperty); } set { SetSource(DiagramConnector.EndPointRestrictionsProperty, value); } }
		/// <summary>
		/// Browsable(false) hides this collection from a designer's property grid but leaves its
		/// public setter usable from code and XAML. It still carries DXTypedStyleDescription like
		/// the visible settings.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Points))]
		public DevExpress.Diagram.Core.DiagramPointCollection Points { get { return GetValue<DevExpress.Diagram.Core.DiagramPointCollection>(DiagramConnector.PointsProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.PointsProperty, value); } }
		/// <summary>
		/// Also marked Browsable(false) to match Points, so neither property of the pair appears in
		/// the grid.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Points))]
		public System.Windows.Markup.MarkupExtension Points_Source { get { return GetSource_(DiagramConnector.PointsProperty); } set { SetSource(DiagramConnector.PointsProperty, value); } }
		/// <summary>
		/// The connector type setting, placed in the Layout group with the points and the attached
		/// items, and keyed on TypeProperty.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Type))]
		public DevExpress.Diagram.Core.ConnectorType Type { get { return GetValue<DevExpress.Diagram.Core.ConnectorType>(DiagramConnector.TypeProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.TypeProperty, value); } }
		/// <summary>
		/// The last _Source partner. Every typed setting in this class has one, while
		/// DiagramConnectorTriggerExtension has none.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Type))]
		public System.Windows.Markup.MarkupExtension Type_Source { get { return GetSource_(DiagramConnector.TypeProperty); } set { SetSource(DiagramConnector.TypeProperty, value); } }
	}
}
