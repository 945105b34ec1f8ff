#pragma warning disable 1591


namespace DevExpress.Xpf.Reports.UserDesigner.Editors.TypedStyles {
    using System.Windows;
    using System.Windows.Controls;
    using system = System;
    using System.Drawing;
    using System.Windows.Media;
    using DevExpress.XtraPrinting.Drawing;
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using System.Windows.Controls.TypedStyles;

    
    /// <summary>
    /// Adds no fields or logic of its own. Every member relies on the GetValue/SetValue pair
    /// inherited from ControlTriggerExtension, and each member is distinguished only by the
    /// WatermarkUITypeEditor field it passes.
    /// </summary>
    public class WatermarkUITypeEditorTriggerExtension : ControlTriggerExtension {
        /// <summary>
        /// The description attribute ties the property to WatermarkUITypeEditor by a string literal
        /// that matches the property name. Renaming the property does not update the string, so
        /// keep the name, the string and the ImageHorizontalAlignmentProperty field in step.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageHorizontalAlignment")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public HorizontalAlignment ImageHorizontalAlignment {
            get {
                // Passes two arguments: the field and typeof(WatermarkUITypeEditor). Every getter
                // below uses the same call, changing only the field and the type argument.
                return GetValue<HorizontalAlignment>(WatermarkUITypeEditor.ImageHorizontalAlignmentProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                // Unlike the getter, the setter passes only the field. Because it is the same
                // field the getter reads, a value written here is the one the getter looks up.
                SetValue(WatermarkUITypeEditor.ImageHorizontalAlignmentProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageIsTiled")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ImageIsTiled {
            get {
                return GetValue<bool>(WatermarkUITypeEditor.ImageIsTiledProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ImageIsTiledProperty, value);
            }
        }
        
        /// <summary>
        /// Neither accessor validates or clamps the value. Any double, whether negative, above one
        /// or NaN, goes to SetValue unchanged, and the same is true of TextTransparency.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageTransparency")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double ImageTransparency {
            get {
                return GetValue<double>(WatermarkUITypeEditor.ImageTransparencyProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ImageTransparencyProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageVerticalAlignment")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public VerticalAlignment ImageVerticalAlignment {
            get {
                return GetValue<VerticalAlignment>(WatermarkUITypeEditor.ImageVerticalAlignmentProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ImageVerticalAlignmentProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageViewMode")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ImageViewMode ImageViewMode {
            get {
                return GetValue<ImageViewMode>(WatermarkUITypeEditor.ImageViewModeProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ImageViewModeProperty, value);
            }
        }
        
        /// <summary>
        /// IsPageRange and PageRange are separate entries. Setting one here leaves the other
        /// untouched, so a trigger that needs a page range must set both.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "IsPageRange")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsPageRange {
            get {
                return GetValue<bool>(WatermarkUITypeEditor.IsPageRangeProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.IsPageRangeProperty, value);
            }
        }
        
        /// <summary>
        /// Unlike the hidden watermark settings, this property has no Browsable or EditorBrowsable
        /// attribute, so it appears in property grids and completion lists. The same holds for
        /// OpenFileDialogServiceTemplate, Report, ReportModel, Image, ImageFileName and
        /// WatermarkPreview.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "MessageBoxServiceTemplate")]
        public DataTemplate MessageBoxServiceTemplate {
            get {
                return GetValue<DataTemplate>(WatermarkUITypeEditor.MessageBoxServiceTemplateProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.MessageBoxServiceTemplateProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "OpenFileDialogServiceTemplate")]
        public DataTemplate OpenFileDialogServiceTemplate {
            get {
                return GetValue<DataTemplate>(WatermarkUITypeEditor.OpenFileDialogServiceTemplateProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.OpenFileDialogServiceTemplateProperty, value);
            }
        }
        
        /// <summary>
        /// No accessor in this class checks a string, so null, empty or unparsed text goes to
        /// SetValue as given. This also applies to Text, TextFontFamily and PageRangePlaceholder.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "PageRange")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string PageRange {
            get {
                return GetValue<string>(WatermarkUITypeEditor.PageRangeProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.PageRangeProperty, value);
            }
        }
        
        /// <summary>
        /// Report takes an XtraReport and ReportModel takes an XtraReportDiagramItem. Both are
        /// reference values written through SetValue without a null check.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "Report")]
        public XtraReport Report {
            get {
                return GetValue<XtraReport>(WatermarkUITypeEditor.ReportProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ReportProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ReportModel")]
        public DevExpress.Xpf.Reports.UserDesigner.XRDiagram.XtraReportDiagramItem ReportModel {
            get {
                return GetValue<DevExpress.Xpf.Reports.UserDesigner.XRDiagram.XtraReportDiagramItem>(WatermarkUITypeEditor.ReportModelProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ReportModelProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ShowBehind")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowBehind {
            get {
                return GetValue<bool>(WatermarkUITypeEditor.ShowBehindProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ShowBehindProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "Text")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Text {
            get {
                return GetValue<string>(WatermarkUITypeEditor.TextProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.TextProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextDirection")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DirectionMode TextDirection {
            get {
                return GetValue<DirectionMode>(WatermarkUITypeEditor.TextDirectionProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.TextDirectionProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextFontFamily")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string TextFontFamily {
            get {
                return GetValue<string>(WatermarkUITypeEditor.TextFontFamilyProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.TextFontFamilyProperty, value);
            }
        }
        
        /// <summary>
        /// Declared as an int, so any whole number, including zero or a negative size, is accepted
        /// here without checking.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextFontSize")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int TextFontSize {
            get {
                return GetValue<int>(WatermarkUITypeEditor.TextFontSizeProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.TextFontSizeProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextForeground")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Windows.Media.Color TextForeground {
            get {
                return GetValue<System.Windows.Media.Color>(WatermarkUITypeEditor.TextForegroundProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.TextForegroundProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextIsBold")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool TextIsBold {
            get {
                return GetValue<bool>(WatermarkUITypeEditor.TextIsBoldProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.TextIsBoldProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextIsItalic")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool TextIsItalic {
            get {
                return GetValue<bool>(WatermarkUITypeEditor.TextIsItalicProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.TextIsItalicProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "TextTransparency")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double TextTransparency {
            get {
                return GetValue<double>(WatermarkUITypeEditor.TextTransparencyProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.TextTransparencyProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "Image")]
        public global::System.Drawing.Image Image {
            get {
                return GetValue<global::System.Drawing.Image>(WatermarkUITypeEditor.ImageProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ImageProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "ImageFileName")]
        public string ImageFileName {
            get {
                return GetValue<string>(WatermarkUITypeEditor.ImageFileNameProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.ImageFileNameProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "PageRangePlaceholder")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string PageRangePlaceholder {
            get {
                return GetValue<string>(WatermarkUITypeEditor.PageRangePlaceholderProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.PageRangePlaceholderProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(WatermarkUITypeEditor), "WatermarkPreview")]
        public FrameworkElement WatermarkPreview {
            get {
                return GetValue<FrameworkElement>(WatermarkUITypeEditor.WatermarkPreviewProperty, typeof(WatermarkUITypeEditor));
            }
            set {
                SetValue(WatermarkUITypeEditor.WatermarkPreviewProperty, value);
            }
        }
        
    }
}

#pragma warning restore 1591
