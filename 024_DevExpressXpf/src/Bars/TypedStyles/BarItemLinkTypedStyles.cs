/*
 * Exposes dependency properties of bar item links and link controls as typed CLR properties for
 * use in styles and triggers. Every getter calls the inherited GetValue with the dependency
 * property and the type that declares it, and every setter passes the property and value to
 * SetValue. Style classes override GetTargetType so each level reports its own target type, and
 * they pair each property with a _Source twin that passes a MarkupExtension through GetSource_ and
 * SetSource. Trigger extensions follow a parallel inheritance chain with the same properties, no
 * twins, and extra Actual and Has properties that the style classes here leave out.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Automation;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using System.Windows.TypedStyles;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.TypedStyles;
	using System.ComponentModel;
	
	/// <summary>
	/// Trigger-side members for BarItemLinkBase. Each property passes typeof(BarItemLinkBase) as
	/// the owner to GetValue, and none has a MarkupExtension twin, unlike the style classes further
	/// down. Members declared here are inherited by BarItemLinkTriggerExtension and
	/// BarButtonItemLinkTriggerExtension.
	/// </summary>
	public class BarItemLinkBaseTriggerExtension : FrameworkContentElementTriggerExtension {
		/// <summary>
		/// The attribute repeats the property name as a string beside the owner type. The string is
		/// not derived from the CLR name, so renaming a property means updating the string as well.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "Alignment")]
		public BarItemAlignment Alignment { get { return GetValue<BarItemAlignment>(BarItemLinkBase.AlignmentProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.AlignmentProperty, value); } }
		/// <summary>
		/// EditorBrowsable(Never) and Browsable(false) hide Altitude from IntelliSense and property
		/// grids. It stays public, so XAML or code can still read and set it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DXTypedStyleDescription(typeof(BarItemLinkBase), "Altitude")]
		public int Altitude { get { return GetValue<int>(BarItemLinkBase.AltitudeProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.AltitudeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "CustomResources")]
		public ResourceDictionary CustomResources { get { return GetValue<ResourceDictionary>(BarItemLinkBase.CustomResourcesProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.CustomResourcesProperty, value); } }
		/// <summary>
		/// Nullable, so a trigger value can be null as well as true or false. Reading it yields
		/// bool? and needs HasValue or a cast before use as a plain bool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DXTypedStyleDescription(typeof(BarItemLinkBase), "HoldersIsVisible")]
		public System.Nullable<bool> HoldersIsVisible { get { return GetValue<System.Nullable<bool>>(BarItemLinkBase.HoldersIsVisibleProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.HoldersIsVisibleProperty, value); } }
		/// <summary>
		/// Hidden from editors in the same way as Altitude. It is read and written as an int
		/// through IndexProperty.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DXTypedStyleDescription(typeof(BarItemLinkBase), "Index")]
		public int Index { get { return GetValue<int>(BarItemLinkBase.IndexProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.IndexProperty, value); } }
		/// <summary>
		/// Hidden from editors like Altitude and Index. It maps to IsRemovedProperty.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DXTypedStyleDescription(typeof(BarItemLinkBase), "IsRemoved")]
		public bool IsRemoved { get { return GetValue<bool>(BarItemLinkBase.IsRemovedProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.IsRemovedProperty, value); } }
		/// <summary>
		/// IsVisible and ActualIsVisible, at the end of this class, are separate dependency
		/// properties. A trigger can test either one independently.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "IsVisible")]
		public bool IsVisible { get { return GetValue<bool>(BarItemLinkBase.IsVisibleProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.IsVisibleProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "MergeOrder")]
		public int MergeOrder { get { return GetValue<int>(BarItemLinkBase.MergeOrderProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.MergeOrderProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "MergeType")]
		public BarItemMergeType MergeType { get { return GetValue<BarItemMergeType>(BarItemLinkBase.MergeTypeProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.MergeTypeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "OverrideItemDataContext")]
		public bool OverrideItemDataContext { get { return GetValue<bool>(BarItemLinkBase.OverrideItemDataContextProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.OverrideItemDataContextProperty, value); } }
		/// <summary>
		/// SectorIndex is an int like Index, but it reads SectorIndexProperty and stays visible to
		/// editors.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "SectorIndex")]
		public int SectorIndex { get { return GetValue<int>(BarItemLinkBase.SectorIndexProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.SectorIndexProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "VerticalAlignment")]
		public VerticalAlignment VerticalAlignment { get { return GetValue<VerticalAlignment>(BarItemLinkBase.VerticalAlignmentProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.VerticalAlignmentProperty, value); } }
		/// <summary>
		/// Unlike the other members of this class, ActualIsVisible also has a setter that forwards
		/// to SetValue. It reads its own ActualIsVisibleProperty rather than IsVisibleProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLinkBase), "ActualIsVisible")]
		public bool ActualIsVisible { get { return GetValue<bool>(BarItemLinkBase.ActualIsVisibleProperty, typeof(BarItemLinkBase)); } set { SetValue(BarItemLinkBase.ActualIsVisibleProperty, value); } }
	}
	/// <summary>
	/// Style for BarItemLink. Base-link properties come from BarItemLinkBaseStyle, and this class
	/// adds the BarItemLink ones, each as a value property and a _Source twin.
	/// </summary>
	public class BarItemLinkStyle : BarItemLinkBaseStyle {
		/// <summary>
		/// BarButtonItemLinkStyle overrides this again, so a style reports the most derived link
		/// type in its chain.
		/// </summary>
		protected override System.Type GetTargetType() {
			return typeof(BarItemLink);
		}
		
		/// <summary>
		/// This property and BarItemDisplayMode_Source below both address
		/// BarItemDisplayModeProperty. A plain value goes to SetValue, and a MarkupExtension goes
		/// to SetSource.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "BarItemDisplayMode")]
		public BarItemDisplayMode BarItemDisplayMode { get { return GetValue<BarItemDisplayMode>(BarItemLink.BarItemDisplayModeProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.BarItemDisplayModeProperty, value); } }
		/// <summary>
		/// GetSource_ and SetSource take only the dependency property. GetValue also takes the
		/// owner type.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "BarItemDisplayMode")]
		public System.Windows.Markup.MarkupExtension BarItemDisplayMode_Source { get { return GetSource_(BarItemLink.BarItemDisplayModeProperty); } set { SetSource(BarItemLink.BarItemDisplayModeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "BarItemName")]
		public string BarItemName { get { return GetValue<string>(BarItemLink.BarItemNameProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.BarItemNameProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "BarItemName")]
		public System.Windows.Markup.MarkupExtension BarItemName_Source { get { return GetSource_(BarItemLink.BarItemNameProperty); } set { SetSource(BarItemLink.BarItemNameProperty, value); } }
		/// <summary>
		/// Size is a struct. Changing Width or Height means assigning a whole new Size, because
		/// assigning to a field of the getter's result does not compile.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "CustomGlyphSize")]
		public System.Windows.Size CustomGlyphSize { get { return GetValue<System.Windows.Size>(BarItemLink.CustomGlyphSizeProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.CustomGlyphSizeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "CustomGlyphSize")]
		public System.Windows.Markup.MarkupExtension CustomGlyphSize_Source { get { return GetSource_(BarItemLink.CustomGlyphSizeProperty); } set { SetSource(BarItemLink.CustomGlyphSizeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "KeyTip")]
		public string KeyTip { get { return GetValue<string>(BarItemLink.KeyTipProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.KeyTipProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "KeyTip")]
		public System.Windows.Markup.MarkupExtension KeyTip_Source { get { return GetSource_(BarItemLink.KeyTipProperty); } set { SetSource(BarItemLink.KeyTipProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "KeyTipDropDown")]
		public string KeyTipDropDown { get { return GetValue<string>(BarItemLink.KeyTipDropDownProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.KeyTipDropDownProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "KeyTipDropDown")]
		public System.Windows.Markup.MarkupExtension KeyTipDropDown_Source { get { return GetSource_(BarItemLink.KeyTipDropDownProperty); } set { SetSource(BarItemLink.KeyTipDropDownProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "RibbonStyle")]
		public RibbonItemStyles RibbonStyle { get { return GetValue<RibbonItemStyles>(BarItemLink.RibbonStyleProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.RibbonStyleProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "RibbonStyle")]
		public System.Windows.Markup.MarkupExtension RibbonStyle_Source { get { return GetSource_(BarItemLink.RibbonStyleProperty); } set { SetSource(BarItemLink.RibbonStyleProperty, value); } }
		/// <summary>
		/// ShowKeyGesture is bool?, so a style can hold null in addition to true and false.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "ShowKeyGesture")]
		public System.Nullable<bool> ShowKeyGesture { get { return GetValue<System.Nullable<bool>>(BarItemLink.ShowKeyGestureProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ShowKeyGestureProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "ShowKeyGesture")]
		public System.Windows.Markup.MarkupExtension ShowKeyGesture_Source { get { return GetSource_(BarItemLink.ShowKeyGestureProperty); } set { SetSource(BarItemLink.ShowKeyGestureProperty, value); } }
		/// <summary>
		/// ShowScreenTip uses DevExpress.Utils.DefaultBoolean, not the Nullable&lt;bool&gt; used by
		/// ShowKeyGesture. The two types are not interchangeable in assignments.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "ShowScreenTip")]
		public DevExpress.Utils.DefaultBoolean ShowScreenTip { get { return GetValue<DevExpress.Utils.DefaultBoolean>(BarItemLink.ShowScreenTipProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ShowScreenTipProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "ShowScreenTip")]
		public System.Windows.Markup.MarkupExtension ShowScreenTip_Source { get { return GetSource_(BarItemLink.ShowScreenTipProperty); } set { SetSource(BarItemLink.ShowScreenTipProperty, value); } }
		/// <summary>
		/// Typed object, so GetValue&lt;object&gt; returns whatever is stored and SetValue receives
		/// any value unchanged. No compile-time check restricts what content can be assigned.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "UserContent")]
		public object UserContent { get { return GetValue<object>(BarItemLink.UserContentProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.UserContentProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "UserContent")]
		public System.Windows.Markup.MarkupExtension UserContent_Source { get { return GetSource_(BarItemLink.UserContentProperty); } set { SetSource(BarItemLink.UserContentProperty, value); } }
		/// <summary>
		/// Dock? lets a style hold null here in addition to a Dock side.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "UserGlyphAlignment")]
		public System.Nullable<System.Windows.Controls.Dock> UserGlyphAlignment { get { return GetValue<System.Nullable<System.Windows.Controls.Dock>>(BarItemLink.UserGlyphAlignmentProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.UserGlyphAlignmentProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "UserGlyphAlignment")]
		public System.Windows.Markup.MarkupExtension UserGlyphAlignment_Source { get { return GetSource_(BarItemLink.UserGlyphAlignmentProperty); } set { SetSource(BarItemLink.UserGlyphAlignmentProperty, value); } }
		/// <summary>
		/// GlyphSize is a separate enum-like type from the CustomGlyphSize Size above. Both are
		/// exposed and map to different dependency properties.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "UserGlyphSize")]
		public GlyphSize UserGlyphSize { get { return GetValue<GlyphSize>(BarItemLink.UserGlyphSizeProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.UserGlyphSizeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "UserGlyphSize")]
		public System.Windows.Markup.MarkupExtension UserGlyphSize_Source { get { return GetSource_(BarItemLink.UserGlyphSizeProperty); } set { SetSource(BarItemLink.UserGlyphSizeProperty, value); } }
	}
	/// <summary>
	/// Trigger-side members for BarItemLink. They add to the BarItemLinkBase members inherited from
	/// the parent class. The list mirrors BarItemLinkStyle without _Source twins, then adds the
	/// Actual, Has and KeyGestureText properties that BarItemLinkStyle does not expose.
	/// </summary>
	public class BarItemLinkTriggerExtension : BarItemLinkBaseTriggerExtension {
		/// <summary>
		/// The owner type passed here is BarItemLink, while inherited members pass BarItemLinkBase.
		/// Each property passes the type whose dependency property it uses.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "BarItemDisplayMode")]
		public BarItemDisplayMode BarItemDisplayMode { get { return GetValue<BarItemDisplayMode>(BarItemLink.BarItemDisplayModeProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.BarItemDisplayModeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "BarItemName")]
		public string BarItemName { get { return GetValue<string>(BarItemLink.BarItemNameProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.BarItemNameProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "CustomGlyphSize")]
		public System.Windows.Size CustomGlyphSize { get { return GetValue<System.Windows.Size>(BarItemLink.CustomGlyphSizeProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.CustomGlyphSizeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "KeyTip")]
		public string KeyTip { get { return GetValue<string>(BarItemLink.KeyTipProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.KeyTipProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "KeyTipDropDown")]
		public string KeyTipDropDown { get { return GetValue<string>(BarItemLink.KeyTipDropDownProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.KeyTipDropDownProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "RibbonStyle")]
		public RibbonItemStyles RibbonStyle { get { return GetValue<RibbonItemStyles>(BarItemLink.RibbonStyleProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.RibbonStyleProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "ShowKeyGesture")]
		public System.Nullable<bool> ShowKeyGesture { get { return GetValue<System.Nullable<bool>>(BarItemLink.ShowKeyGestureProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ShowKeyGestureProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "ShowScreenTip")]
		public DevExpress.Utils.DefaultBoolean ShowScreenTip { get { return GetValue<DevExpress.Utils.DefaultBoolean>(BarItemLink.ShowScreenTipProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ShowScreenTipProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "UserContent")]
		public object UserContent { get { return GetValue<object>(BarItemLink.UserContentProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.UserContentProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "UserGlyphAlignment")]
		public System.Nullable<System.Windows.Controls.Dock> UserGlyphAlignment { get { return GetValue<System.Nullable<System.Windows.Controls.Dock>>(BarItemLink.UserGlyphAlignmentProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.UserGlyphAlignmentProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "UserGlyphSize")]
		public GlyphSize UserGlyphSize { get { return GetValue<GlyphSize>(BarItemLink.UserGlyphSizeProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.UserGlyphSizeProperty, value); } }
		/// <summary>
		/// From here on, properties such as ActualContent and HasHint appear only on the trigger
		/// side. Each one has a setter that forwards to SetValue like every other member.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "ActualContent")]
		public object ActualContent { get { return GetValue<object>(BarItemLink.ActualContentProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ActualContentProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "ActualContentTemplate")]
		public System.Windows.DataTemplate ActualContentTemplate { get { return GetValue<System.Windows.DataTemplate>(BarItemLink.ActualContentTemplateProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ActualContentTemplateProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "ActualDescription")]
		public string ActualDescription { get { return GetValue<string>(BarItemLink.ActualDescriptionProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ActualDescriptionProperty, value); } }
		/// <summary>
		/// ActualHint is typed object, while ActualDescription above is a string. A trigger
		/// comparing ActualHint compares object values.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "ActualHint")]
		public object ActualHint { get { return GetValue<object>(BarItemLink.ActualHintProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ActualHintProperty, value); } }
		/// <summary>
		/// ActualSuperTip is typed DevExpress.Xpf.Core.SuperTip. It is the only property in this
		/// file typed from that namespace.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "ActualSuperTip")]
		public DevExpress.Xpf.Core.SuperTip ActualSuperTip { get { return GetValue<DevExpress.Xpf.Core.SuperTip>(BarItemLink.ActualSuperTipProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.ActualSuperTipProperty, value); } }
		/// <summary>
		/// HasHint and HasKeyGesture are plain bools. They read their own dependency properties,
		/// separate from ActualHint and KeyGestureText.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLink), "HasHint")]
		public bool HasHint { get { return GetValue<bool>(BarItemLink.HasHintProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.HasHintProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "HasKeyGesture")]
		public bool HasKeyGesture { get { return GetValue<bool>(BarItemLink.HasKeyGestureProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.HasKeyGestureProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLink), "KeyGestureText")]
		public string KeyGestureText { get { return GetValue<string>(BarItemLink.KeyGestureTextProperty, typeof(BarItemLink)); } set { SetValue(BarItemLink.KeyGestureTextProperty, value); } }
	}
	/// <summary>
	/// Style for BarButtonItemLink. Only the target type changes, and every property comes from
	/// BarItemLinkStyle and BarItemLinkBaseStyle.
	/// </summary>
	public class BarButtonItemLinkStyle : BarItemLinkStyle {
		/// <summary>
		/// Overrides BarItemLinkStyle's result, so styles of this class report BarButtonItemLink as
		/// their target.
		/// </summary>
		protected override System.Type GetTargetType() {
			return typeof(BarButtonItemLink);
		}
		
	}
	/// <summary>
	/// Declares no members. Triggers of this type expose exactly the properties of
	/// BarItemLinkTriggerExtension and its base.
	/// </summary>
	public class BarButtonItemLinkTriggerExtension : BarItemLinkTriggerExtension {
	}
}


namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Automation;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using System.Windows.TypedStyles;
	using System.Windows.Controls.TypedStyles;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.TypedStyles;
	
	/// <summary>
	/// Root of the link-control style chain in this file. It derives from ControlStyle and adds no
	/// properties, and only changes the reported target type to SLBarItemLinkControlBase.
	/// </summary>
	public class SLBarItemLinkControlBaseStyle : ControlStyle {
		protected override System.Type GetTargetType() {
			return typeof(SLBarItemLinkControlBase);
		}
		
	}
	/// <summary>
	/// Declares no members, so it offers only what ControlTriggerExtension provides.
	/// BarItemLinkControlBaseTriggerExtension builds on it.
	/// </summary>
	public class SLBarItemLinkControlBaseTriggerExtension : ControlTriggerExtension {
	}
	
	/// <summary>
	/// Style for BarItemLinkControlBase. It overrides the target type from
	/// SLBarItemLinkControlBaseStyle and adds ContainerType and SpacingMode, each with a _Source
	/// twin.
	/// </summary>
	public class BarItemLinkControlBaseStyle : SLBarItemLinkControlBaseStyle {
		protected override System.Type GetTargetType() {
			return typeof(BarItemLinkControlBase);
		}
		
		/// <summary>
		/// ContainerType and ContainerType_Source below both address ContainerTypeProperty, one
		/// taking a LinkContainerType value and the other a MarkupExtension.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLinkControlBase), "ContainerType")]
		public LinkContainerType ContainerType { get { return GetValue<LinkContainerType>(BarItemLinkControlBase.ContainerTypeProperty, typeof(BarItemLinkControlBase)); } set { SetValue(BarItemLinkControlBase.ContainerTypeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLinkControlBase), "ContainerType")]
		public System.Windows.Markup.MarkupExtension ContainerType_Source { get { return GetSource_(BarItemLinkControlBase.ContainerTypeProperty); } set { SetSource(BarItemLinkControlBase.ContainerTypeProperty, value); } }
		/// <summary>
		/// SpacingMode follows the same pairing with SpacingModeProperty. Its owner type is
		/// BarItemLinkControlBase, the same owner as ContainerType.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLinkControlBase), "SpacingMode")]
		public SpacingMode SpacingMode { get { return GetValue<SpacingMode>(BarItemLinkControlBase.SpacingModeProperty, typeof(BarItemLinkControlBase)); } set { SetValue(BarItemLinkControlBase.SpacingModeProperty, value); } }
		[DXTypedStyleDescription(typeof(BarItemLinkControlBase), "SpacingMode")]
		public System.Windows.Markup.MarkupExtension SpacingMode_Source { get { return GetSource_(BarItemLinkControlBase.SpacingModeProperty); } set { SetSource(BarItemLinkControlBase.SpacingModeProperty, value); } }
	}
	/// <summary>
	/// Trigger-side counterpart of BarItemLinkControlBaseStyle. It has the same two properties with
	/// BarItemLinkControlBase as owner type and no MarkupExtension twins.
	/// </summary>
	public class BarItemLinkControlBaseTriggerExtension : SLBarItemLinkControlBaseTriggerExtension {
		[DXTypedStyleDescription(typeof(BarItemLinkControlBase), "ContainerType")]
		public LinkContainerType ContainerType { get { return GetValue<LinkContainerType>(BarItemLinkControlBase.ContainerTypeProperty, typeof(BarItemLinkControlBase)); } set { SetValue(BarItemLinkControlBase.ContainerTypeProperty, value); } }
		/// <summary>
		/// Reads and writes SpacingModeProperty, the same dependency property that the style
		/// class's SpacingMode uses.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarItemLinkControlBase), "SpacingMode")]
		public SpacingMode SpacingMode { get { return GetValue<SpacingMode>(BarItemLinkControlBase.SpacingModeProperty, typeof(BarItemLinkControlBase)); } set { SetValue(BarItemLinkControlBase.SpacingModeProperty, value); } }
	}
}
