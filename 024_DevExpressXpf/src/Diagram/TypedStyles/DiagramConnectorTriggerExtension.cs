/*
 * Provides typed setters for DiagramConnector dependency properties inside a trigger. It uses the
 * same GetValue<T> and SetValue pattern, the same categories and the same DXTypedStyleDescription
 * links as DiagramConnectorStyle. Unlike that style it has no _Source properties, so each setting
 * here takes only a literal value of the property's type. It adds TextPosition, which the style
 * class does not expose, and it declares no GetTargetType override.
 */
namespace DevExpress.Xpf.Diagram.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Media;
	using System.ComponentModel;
	using DevExpress.Xpf.TypedStyles;
	using DevExpress.Diagram.Core;
	using System.Windows.Markup;
	public class DiagramConnectorTriggerExtension : DiagramItemTriggerExtension {
		/// <summary>
		/// Reads and writes DiagramConnector.BeginArrowProperty, the same key that
		/// DiagramConnectorStyle.BeginArrow uses, so a trigger setting and a style setting for the
		/// arrow address one dependency property.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginArrow))]
		public DevExpress.Diagram.Core.ArrowDescription BeginArrow { get { return GetValue<DevExpress.Diagram.Core.ArrowDescription>(DiagramConnector.BeginArrowProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginArrowProperty, value); } }
		/// <summary>
		/// Example: a trigger value of new Size(8, 8) goes to
		/// SetValue(DiagramConnector.BeginArrowSizeProperty, that size). This class offers no
		/// _Source alternative for supplying the size through a markup extension.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginArrowSize))]
		public System.Windows.Size BeginArrowSize { get { return GetValue<System.Windows.Size>(DiagramConnector.BeginArrowSizeProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginArrowSizeProperty, value); } }
		/// <summary>
		/// Accepts an IDiagramItem reference or null, and the setter forwards it without any check.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginItem))]
		public DevExpress.Diagram.Core.IDiagramItem BeginItem { get { return GetValue<DevExpress.Diagram.Core.IDiagramItem>(DiagramConnector.BeginItemProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginItemProperty, value); } }
		/// <summary>
		/// An int with no range check here; the value passes straight to SetValue.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginItemPointIndex))]
		public int BeginItemPointIndex { get { return GetValue<int>(DiagramConnector.BeginItemPointIndexProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginItemPointIndexProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginPoint))]
		public System.Windows.Point BeginPoint { get { return GetValue<System.Windows.Point>(DiagramConnector.BeginPointProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginPointProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.BeginPointRestrictions))]
		public DevExpress.Diagram.Core.ConnectorPointRestrictions BeginPointRestrictions { get { return GetValue<DevExpress.Diagram.Core.ConnectorPointRestrictions>(DiagramConnector.BeginPointRestrictionsProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.BeginPointRestrictionsProperty, value); } }
		/// <summary>
		/// Behavior flags such as this take plain bool values in a trigger, because there is no
		/// markup extension partner.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanChangeRoute))]
		public bool CanChangeRoute { get { return GetValue<bool>(DiagramConnector.CanChangeRouteProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.CanChangeRouteProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanDragBeginPoint))]
		public bool CanDragBeginPoint { get { return GetValue<bool>(DiagramConnector.CanDragBeginPointProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.CanDragBeginPointProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.CanDragEndPoint))]
		public bool CanDragEndPoint { get { return GetValue<bool>(DiagramConnector.CanDragEndPointProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.CanDragEndPointProperty, value); } }
		/// <summary>
		/// A string in the Common category; null is an allowed argument for this setter.
		/// </summary>
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Content))]
		public string Content { get { return GetValue<string>(DiagramConnector.ContentProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.ContentProperty, value); } }
		/// <summary>
		/// The Brush reference itself is passed to SetValue, exactly as in the style class.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.ContentBackground))]
		public System.Windows.Media.Brush ContentBackground { get { return GetValue<System.Windows.Media.Brush>(DiagramConnector.ContentBackgroundProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.ContentBackgroundProperty, value); } }
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndArrow))]
		public DevExpress.Diagram.Core.ArrowDescription EndArrow { get { return GetValue<DevExpress.Diagram.Core.ArrowDescription>(DiagramConnector.EndArrowProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndArrowProperty, value); } }
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndArrowSize))]
		public System.Windows.Size EndArrowSize { get { return GetValue<System.Windows.Size>(DiagramConnector.EndArrowSizeProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndArrowSizeProperty, value); } }
		/// <summary>
		/// The end-side item reference, which may be null like BeginItem, keyed on EndItemProperty.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndItem))]
		public DevExpress.Diagram.Core.IDiagramItem EndItem { get { return GetValue<DevExpress.Diagram.Core.IDiagramItem>(DiagramConnector.EndItemProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndItemProperty, value); } }
		/// <summary>
		/// The end-side index, forwarded unchecked through EndItemPointIndexProperty.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndItemPointIndex))]
		public int EndItemPointIndex { get { return GetValue<int>(DiagramConnector.EndItemPointIndexProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndItemPointIndexProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndPoint))]
		public System.Windows.Point EndPoint { get { return GetValue<System.Windows.Point>(DiagramConnector.EndPointProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndPointProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.EndPointRestrictions))]
		public DevExpress.Diagram.Core.ConnectorPointRestrictions EndPointRestrictions { get { return GetValue<DevExpress.Diagram.Core.ConnectorPointRestrictions>(DiagramConnector.EndPointRestrictionsProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.EndPointRestrictionsProperty, value); } }
		/// <summary>
		/// Hidden from a property grid by Browsable(false), as in the style class, but still public
		/// for code and XAML.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Points))]
		public DevExpress.Diagram.Core.DiagramPointCollection Points { get { return GetValue<DevExpress.Diagram.Core.DiagramPointCollection>(DiagramConnector.PointsProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.PointsProperty, value); } }
		/// <summary>
		/// Sets the connector type through TypeProperty, the same key that
		/// DiagramConnectorStyle.Type uses.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.Type))]
		public DevExpress.Diagram.Core.ConnectorType Type { get { return GetValue<DevExpress.Diagram.Core.ConnectorType>(DiagramConnector.TypeProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.TypeProperty, value); } }
		/// <summary>
		/// The only member here without a Category attribute, and it has no counterpart in
		/// DiagramConnectorStyle. It writes a Point through TextPositionProperty, and a property
		/// grid will list it outside the named groups.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramConnector), nameof(DiagramConnector.TextPosition))]
		public System.Windows.Point TextPosition { get { return GetValue<System.Windows.Point>(DiagramConnector.TextPositionProperty, typeof(DiagramConnector)); } set { SetValue(DiagramConnector.TextPositionProperty, value); } }
	}
}
