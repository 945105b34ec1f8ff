/*
 * Exposes the dependency properties of WatermarkUITypeEditor as strongly typed members of a style
 * object. Each editor property appears twice: a typed property and a matching _Source property.
 * The typed property reads through the inherited GetValue, passing the editor type, and writes a
 * literal through SetValue. The _Source property takes a MarkupExtension instead, through
 * GetSource_ and SetSource on the same static Property key. This class declares no fields, so all
 * values go through the ControlStyle base members. Sixteen of the twenty pairs are hidden from
 * property grids and IntelliSense, while the two service templates, Report and ReportModel stay
 * visible.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Editors.TypedStyles {
    using DevExpress.Xpf.Reports.UserDesigner.Editors;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.XtraPrinting.Drawing;
    using DevExpress.XtraReports.UI;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.TypedStyles;
    using System.Windows.Markup;
    using System.Windows.Media;

    public partial class WatermarkUITypeEditorStyle : ControlStyle {
        /// <summary>
        /// Typed view of the editor's horizontal image alignment, using the WPF HorizontalAlignment
        /// enum from System.Windows. The getter reads through the inherited GetValue keyed by
        /// ImageHorizontalAlignmentProperty, and the setter hands the literal to SetValue.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageHorizontalAlignment")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public HorizontalAlignment ImageHorizontalAlignment {
            // GetValue receives typeof(WatermarkUITypeEditor), the same type GetTargetType
            // returns, and every typed getter in this class passes that same owner.
            get { return GetValue<HorizontalAlignment>(WatermarkUITypeEditor.ImageHorizontalAlignmentProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.ImageHorizontalAlignmentProperty, value); }
        }
        /// <summary>
        /// Accepts a MarkupExtension, such as a Binding or a resource reference, in place of a
        /// literal. It uses the same ImageHorizontalAlignmentProperty key as the typed member
        /// above, so both address one dependency property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageHorizontalAlignment")]
        public MarkupExtension ImageHorizontalAlignment_Source {
            // GetSource_ takes only the dependency property, without the owner type that the typed
            // getter passes.
            get { return GetSource_(WatermarkUITypeEditor.ImageHorizontalAlignmentProperty); }
            set { SetSource(WatermarkUITypeEditor.ImageHorizontalAlignmentProperty, value); }
        }
        /// <summary>
        /// Boolean tiling flag. A literal set here can only be true or false, so anything computed
        /// has to go through ImageIsTiled_Source instead.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageIsTiled")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ImageIsTiled {
            get { return GetValue<bool>(WatermarkUITypeEditor.ImageIsTiledProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.ImageIsTiledProperty, value); }
        }
        /// <summary>
        /// Uses the same key as ImageIsTiled, so a literal and a source set on one style address
        /// the same dependency property.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageIsTiled")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension ImageIsTiled_Source {
            get { return GetSource_(WatermarkUITypeEditor.ImageIsTiledProperty); }
            set { SetSource(WatermarkUITypeEditor.ImageIsTiledProperty, value); }
        }
        /// <summary>
        /// Image transparency as a double. This accessor does no clamping or range check, and the
        /// value reaches SetValue unchanged.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageTransparency")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public double ImageTransparency {
            get { return GetValue<double>(WatermarkUITypeEditor.ImageTransparencyProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.ImageTransparencyProperty, value); }
        }
        /// <summary>
        /// Reads back through GetSource_ rather than GetValue, so it returns the MarkupExtension
        /// itself, not a double.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageTransparency")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension ImageTransparency_Source {
            get { return GetSource_(WatermarkUITypeEditor.ImageTransparencyProperty); }
            set { SetSource(WatermarkUITypeEditor.ImageTransparencyProperty, value); }
        }
        /// <summary>
        /// Vertical counterpart of ImageHorizontalAlignment, typed with the WPF VerticalAlignment
        /// enum.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageVerticalAlignment")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public VerticalAlignment ImageVerticalAlignment {
            get { return GetValue<VerticalAlignment>(WatermarkUITypeEditor.ImageVerticalAlignmentProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.ImageVerticalAlignmentProperty, value); }
        }
        /// <summary>
        /// Markup source for ImageVerticalAlignmentProperty, sharing its key with the typed member
        /// above.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageVerticalAlignment")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension ImageVerticalAlignment_Source {
            get { return GetSource_(WatermarkUITypeEditor.ImageVerticalAlignmentProperty); }
            set { SetSource(WatermarkUITypeEditor.ImageVerticalAlignmentProperty, value); }
        }
        /// <summary>
        /// The property has the same name as its type, ImageViewMode. C# allows this, so the
        /// generic argument in the getter still names the type.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageViewMode")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ImageViewMode ImageViewMode {
            get { return GetValue<ImageViewMode>(WatermarkUITypeEditor.ImageViewModeProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.ImageViewModeProperty, value); }
        }
        /// <summary>
        /// Markup source for ImageViewModeProperty, returned as the extension rather than the enum.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageViewMode")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension ImageViewMode_Source {
            get { return GetSource_(WatermarkUITypeEditor.ImageViewModeProperty); }
            set { SetSource(WatermarkUITypeEditor.ImageViewModeProperty, value); }
        }
        /// <summary>
        /// Boolean flag stored independently of PageRange below. These accessors make no check
        /// between the two.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "IsPageRange")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool IsPageRange {
            get { return GetValue<bool>(WatermarkUITypeEditor.IsPageRangeProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.IsPageRangeProperty, value); }
        }
        /// <summary>
        /// Markup source for IsPageRangeProperty.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "IsPageRange")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension IsPageRange_Source {
            get { return GetSource_(WatermarkUITypeEditor.IsPageRangeProperty); }
            set { SetSource(WatermarkUITypeEditor.IsPageRangeProperty, value); }
        }
        /// <summary>
        /// Unlike the image and text pairs, this pair has no Browsable or EditorBrowsable
        /// attributes, so it stays visible in property grids and IntelliSense. It holds a
        /// DataTemplate for MessageBoxServiceTemplateProperty.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "MessageBoxServiceTemplate")]
        public DataTemplate MessageBoxServiceTemplate {
            get { return GetValue<DataTemplate>(WatermarkUITypeEditor.MessageBoxServiceTemplateProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.MessageBoxServiceTemplateProperty, value); }
        }
        /// <summary>
        /// Visible markup source for the same template key, for example a resource reference to a
        /// shared DataTemplate.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "MessageBoxServiceTemplate")]
        public MarkupExtension MessageBoxServiceTemplate_Source {
            get { return GetSource_(WatermarkUITypeEditor.MessageBoxServiceTemplateProperty); }
            set { SetSource(WatermarkUITypeEditor.MessageBoxServiceTemplateProperty, value); }
        }
        /// <summary>
        /// Visible DataTemplate pair like MessageBoxServiceTemplate, keyed by
        /// OpenFileDialogServiceTemplateProperty.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "OpenFileDialogServiceTemplate")]
        public DataTemplate OpenFileDialogServiceTemplate {
            get { return GetValue<DataTemplate>(WatermarkUITypeEditor.OpenFileDialogServiceTemplateProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.OpenFileDialogServiceTemplateProperty, value); }
        }
        /// <summary>
        /// Markup source for OpenFileDialogServiceTemplateProperty, also left visible.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "OpenFileDialogServiceTemplate")]
        public MarkupExtension OpenFileDialogServiceTemplate_Source {
            get { return GetSource_(WatermarkUITypeEditor.OpenFileDialogServiceTemplateProperty); }
            set { SetSource(WatermarkUITypeEditor.OpenFileDialogServiceTemplateProperty, value); }
        }
        /// <summary>
        /// Page range as a string. The accessor does no parsing or validation, so null or any text
        /// goes to SetValue as is.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "PageRange")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string PageRange {
            get { return GetValue<string>(WatermarkUITypeEditor.PageRangeProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.PageRangeProperty, value); }
        }
        /// <summary>
        /// Markup source for PageRangeProperty, hidden like the typed member.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "PageRange")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension PageRange_Source {
            get { return GetSource_(WatermarkUITypeEditor.PageRangeProperty); }
            set { SetSource(WatermarkUITypeEditor.PageRangeProperty, value); }
        }
        /// <summary>
        /// Visible pair typed as XtraReport and keyed by ReportProperty. The getter returns
        /// whatever reference was last stored for that key.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "Report")]
        public XtraReport Report {
            get { return GetValue<XtraReport>(WatermarkUITypeEditor.ReportProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.ReportProperty, value); }
        }
        /// <summary>
        /// Visible markup source for ReportProperty, letting the report come from a binding instead
        /// of a fixed instance.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "Report")]
        public MarkupExtension Report_Source {
            get { return GetSource_(WatermarkUITypeEditor.ReportProperty); }
            set { SetSource(WatermarkUITypeEditor.ReportProperty, value); }
        }
        /// <summary>
        /// Visible pair typed as XtraReportDiagramItem. It is separate from Report above, and this
        /// style does not keep the two in step.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ReportModel")]
        public XtraReportDiagramItem ReportModel {
            get { return GetValue<XtraReportDiagramItem>(WatermarkUITypeEditor.ReportModelProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.ReportModelProperty, value); }
        }
        /// <summary>
        /// Markup source for ReportModelProperty.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ReportModel")]
        public MarkupExtension ReportModel_Source {
            get { return GetSource_(WatermarkUITypeEditor.ReportModelProperty); }
            set { SetSource(WatermarkUITypeEditor.ReportModelProperty, value); }
        }
        /// <summary>
        /// Boolean for ShowBehindProperty, stored as a literal through SetValue.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ShowBehind")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShowBehind {
            get { return GetValue<bool>(WatermarkUITypeEditor.ShowBehindProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.ShowBehindProperty, value); }
        }
        /// <summary>
        /// Markup source for ShowBehindProperty.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ShowBehind")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension ShowBehind_Source {
            get { return GetSource_(WatermarkUITypeEditor.ShowBehindProperty); }
            set { SetSource(WatermarkUITypeEditor.ShowBehindProperty, value); }
        }
        /// <summary>
        /// Watermark text as a string, passed unchanged to SetValue, null included.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "Text")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string Text {
            get { return GetValue<string>(WatermarkUITypeEditor.TextProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.TextProperty, value); }
        }
        /// <summary>
        /// Markup source for TextProperty, hidden like the other text members.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "Text")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension Text_Source {
            get { return GetSource_(WatermarkUITypeEditor.TextProperty); }
            set { SetSource(WatermarkUITypeEditor.TextProperty, value); }
        }
        /// <summary>
        /// Typed with DirectionMode, the enum this editor's TextDirectionProperty uses.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextDirection")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public DirectionMode TextDirection {
            get { return GetValue<DirectionMode>(WatermarkUITypeEditor.TextDirectionProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.TextDirectionProperty, value); }
        }
        /// <summary>
        /// Markup source for TextDirectionProperty.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextDirection")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension TextDirection_Source {
            get { return GetSource_(WatermarkUITypeEditor.TextDirectionProperty); }
            set { SetSource(WatermarkUITypeEditor.TextDirectionProperty, value); }
        }
        /// <summary>
        /// Font family given by name as a string, not a WPF FontFamily object. The accessor passes
        /// the name through unchanged.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextFontFamily")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string TextFontFamily {
            get { return GetValue<string>(WatermarkUITypeEditor.TextFontFamilyProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.TextFontFamilyProperty, value); }
        }
        /// <summary>
        /// Markup source for TextFontFamilyProperty.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextFontFamily")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension TextFontFamily_Source {
            get { return GetSource_(WatermarkUITypeEditor.TextFontFamilyProperty); }
            set { SetSource(WatermarkUITypeEditor.TextFontFamilyProperty, value); }
        }
        /// <summary>
        /// Font size as an int, so a fractional size such as 10.5 cannot be written through this
        /// typed member.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextFontSize")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public int TextFontSize {
            get { return GetValue<int>(WatermarkUITypeEditor.TextFontSizeProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.TextFontSizeProperty, value); }
        }
        /// <summary>
        /// Markup source for TextFontSizeProperty, which can supply a size from a binding.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextFontSize")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension TextFontSize_Source {
            get { return GetSource_(WatermarkUITypeEditor.TextFontSizeProperty); }
            set { SetSource(WatermarkUITypeEditor.TextFontSizeProperty, value); }
        }
        /// <summary>
        /// Colour as a System.Windows.Media.Color struct, not a Brush. The attributes on this
        /// member are listed in a different order from its neighbours, which has no effect in C#.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextForeground")]
        public Color TextForeground {
            get { return GetValue<Color>(WatermarkUITypeEditor.TextForegroundProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.TextForegroundProperty, value); }
        }
        /// <summary>
        /// Markup source for TextForegroundProperty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextForeground")]
        [Browsable(false)]
        public MarkupExtension TextForeground_Source {
            get { return GetSource_(WatermarkUITypeEditor.TextForegroundProperty); }
            set { SetSource(WatermarkUITypeEditor.TextForegroundProperty, value); }
        }
        /// <summary>
        /// Bold flag for TextIsBoldProperty, independent of TextIsItalic below, so both can be true
        /// at once.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextIsBold")]
        public bool TextIsBold {
            get { return GetValue<bool>(WatermarkUITypeEditor.TextIsBoldProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.TextIsBoldProperty, value); }
        }
        /// <summary>
        /// Markup source for TextIsBoldProperty.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextIsBold")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension TextIsBold_Source {
            get { return GetSource_(WatermarkUITypeEditor.TextIsBoldProperty); }
            set { SetSource(WatermarkUITypeEditor.TextIsBoldProperty, value); }
        }
        /// <summary>
        /// Italic flag for TextIsItalicProperty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextIsItalic")]
        [Browsable(false)]
        public bool TextIsItalic {
            get { return GetValue<bool>(WatermarkUITypeEditor.TextIsItalicProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.TextIsItalicProperty, value); }
        }
        /// <summary>
        /// Markup source for TextIsItalicProperty. It carries the same three attributes as the
        /// others, only listed in another order.
        /// </summary>
        [Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextIsItalic")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MarkupExtension TextIsItalic_Source {
            get { return GetSource_(WatermarkUITypeEditor.TextIsItalicProperty); }
            set { SetSource(WatermarkUITypeEditor.TextIsItalicProperty, value); }
        }
        /// <summary>
        /// Text transparency as a double, the same type as ImageTransparency. The two use separate
        /// keys and are set independently.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextTransparency")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public double TextTransparency {
            get { return GetValue<double>(WatermarkUITypeEditor.TextTransparencyProperty, typeof(WatermarkUITypeEditor)); }
            set { SetValue(WatermarkUITypeEditor.TextTransparencyProperty, value); }
        }
        /// <summary>
        /// Markup source for TextTransparencyProperty, the last of the hidden pairs.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextTransparency")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension TextTransparency_Source {
            get { return GetSource_(WatermarkUITypeEditor.TextTransparencyProperty); }
            set { SetSource(WatermarkUITypeEditor.TextTransparencyProperty, value); }
        }
    }
}
