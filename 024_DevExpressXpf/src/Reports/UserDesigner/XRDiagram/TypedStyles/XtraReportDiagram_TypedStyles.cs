/*
 * Declares the typed style and trigger-extension classes for report designer diagram items and for
 * the band header adorner. The item styles only override GetTargetType to name a concrete diagram
 * item, and they take all their typed properties from a base style; the matching trigger
 * extensions are empty subclasses. BandHeaderAdornerStyle is the one class here that declares
 * members: each is a typed value plus a MarkupExtension _Source twin.
 * BandHeaderAdornerTriggerExtension repeats only the typed values. All reads and writes go through
 * the inherited GetValue<T>, SetValue, GetSource_ and SetSource, keyed by the adorner's
 * dependency-property fields.
 */
#pragma warning disable 1591


namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.TypedStyles {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using system = System;
    using DevExpress.XtraPrinting.Drawing;
    using DevExpress.XtraReports.UI;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using System.Windows.Controls.TypedStyles;

    
    /// <summary>
    /// Derives from the 2D XY diagram style and changes only the target type, so every property
    /// that base style defines applies unchanged to ChartXYDiagramDiagramItem.
    /// </summary>
    public class ChartXYDiagramDiagramItemStyle : ChartXYDiagram2DDiagramItemStyle {
        protected override Type GetTargetType() {
            return typeof(ChartXYDiagramDiagramItem);
        }
    }
    
    
    
    /// <summary>
    /// The body is empty, so this trigger extension exposes exactly what
    /// ChartXYDiagram2DDiagramItemTriggerExtension exposes, under its own type name.
    /// </summary>
    public class ChartXYDiagramDiagramItemTriggerExtension : ChartXYDiagram2DDiagramItemTriggerExtension {
    }

    
    /// <summary>
    /// Each band style below has the same shape: it inherits BandDiagramItemStyle and overrides
    /// GetTargetType to return one specific band item type. A new band kind needs one such style
    /// plus an empty trigger extension.
    /// </summary>
    public class ReportHeaderBandDiagramItemStyle : BandDiagramItemStyle {
        protected override Type GetTargetType() {
            return typeof(ReportHeaderBandDiagramItem);
        }
    }
    
    
    
    /// <summary>
    /// Empty, like every band trigger extension here. All members come from
    /// BandDiagramItemTriggerExtension.
    /// </summary>
    public class ReportHeaderBandDiagramItemTriggerExtension : BandDiagramItemTriggerExtension {
    }

    
    public class PageHeaderBandDiagramItemStyle : BandDiagramItemStyle {
        protected override Type GetTargetType() {
            return typeof(PageHeaderBandDiagramItem);
        }
    }
    
    
    
    public class PageHeaderBandDiagramItemTriggerExtension : BandDiagramItemTriggerExtension {
    }

    
    public class GroupHeaderBandDiagramItemStyle : BandDiagramItemStyle {
        protected override Type GetTargetType() {
            return typeof(GroupHeaderBandDiagramItem);
        }
    }
    
    
    
    public class GroupHeaderBandDiagramItemTriggerExtension : BandDiagramItemTriggerExtension {
    }
    
    
    public class DetailBandDiagramItemStyle : BandDiagramItemStyle {
        protected override Type GetTargetType() {
            return typeof(DetailBandDiagramItem);
        }
    }
    
    
    
    public class DetailBandDiagramItemTriggerExtension : BandDiagramItemTriggerExtension {
    }
    
    
    public class GroupFooterBandDiagramItemStyle : BandDiagramItemStyle {
        protected override Type GetTargetType() {
            return typeof(GroupFooterBandDiagramItem);
        }
    }
    
    
    
    public class GroupFooterBandDiagramItemTriggerExtension : BandDiagramItemTriggerExtension {
    }
    
    
    public class ReportFooterBandDiagramItemStyle : BandDiagramItemStyle {
        protected override Type GetTargetType() {
            return typeof(ReportFooterBandDiagramItem);
        }
    }
    
    
    
    public class ReportFooterBandDiagramItemTriggerExtension : BandDiagramItemTriggerExtension {
    }
    
    
    /// <summary>
    /// Derives from PageHeaderBandDiagramItemStyle rather than BandDiagramItemStyle, so any member
    /// added to the page header style also reaches this class. Its own override replaces the page
    /// header target with PageFooterBandDiagramItem.
    /// </summary>
    public class PageFooterBandDiagramItemStyle : PageHeaderBandDiagramItemStyle {
        protected override Type GetTargetType() {
            return typeof(PageFooterBandDiagramItem);
        }
    }
    
    
    
    /// <summary>
    /// Mirrors the style's inheritance chain. Its base, PageHeaderBandDiagramItemTriggerExtension,
    /// adds nothing to BandDiagramItemTriggerExtension.
    /// </summary>
    public class PageFooterBandDiagramItemTriggerExtension : PageHeaderBandDiagramItemTriggerExtension {
    }
    
    
    /// <summary>
    /// Built on RulerScaleBaseStyle from the diagram typed styles, so this style carries that
    /// base's members plus the band-specific members declared below.
    /// </summary>
    public class BandHeaderAdornerStyle : DevExpress.Xpf.Diagram.TypedStyles.RulerScaleBaseStyle {
        protected override Type GetTargetType() {
            return typeof(BandHeaderAdorner);
        }
        
        /// <summary>
        /// Spelled with its full namespace even though DevExpress.XtraReports.UI is imported; both
        /// spellings name the same BandKind type.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandKind")]
        public DevExpress.XtraReports.UI.BandKind BandKind {
            get {
                return GetValue<DevExpress.XtraReports.UI.BandKind>(BandHeaderAdorner.BandKindProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.BandKindProperty, value);
            }
        }

        /// <summary>
        /// Each _Source member shares its typed twin's description name and field, so the two
        /// members address one dependency property. This class does nothing to decide between a
        /// value and a source set for the same field.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandKind")]
        public System.Windows.Markup.MarkupExtension BandKind_Source
        {
            get
            {
                return GetSource_(BandHeaderAdorner.BandKindProperty);
            }
            set {
                SetSource(BandHeaderAdorner.BandKindProperty, value);
            }
        }
        
        /// <summary>
        /// Any string, including null or empty, goes to SetValue unchanged; the getter returns
        /// whatever GetValue yields.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandName")]
        public string BandName {
            get {
                return GetValue<string>(BandHeaderAdorner.BandNameProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.BandNameProperty, value);
            }
        }

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandName")]
        public System.Windows.Markup.MarkupExtension BandName_Source
        {
            get
            {
                return GetSource_(BandHeaderAdorner.BandNameProperty);
            }
            set {
                SetSource(BandHeaderAdorner.BandNameProperty, value);
            }
        }
        
        /// <summary>
        /// BandNestingLevel and MaxBandNestingLevel are independent entries. Nothing here keeps the
        /// level non-negative or at or below the maximum.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandNestingLevel")]
        public int BandNestingLevel {
            get {
                return GetValue<int>(BandHeaderAdorner.BandNestingLevelProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.BandNestingLevelProperty, value);
            }
        }

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandNestingLevel")]
        public System.Windows.Markup.MarkupExtension BandNestingLevel_Source
        {
            get
            {
                return GetSource_(BandHeaderAdorner.BandNestingLevelProperty);
            }
            set {
                SetSource(BandHeaderAdorner.BandNestingLevelProperty, value);
            }
        }
        
        /// <summary>
        /// A plain double with no clamping, so a negative or NaN gap goes to SetValue as given.
        /// HeaderLevelWidth behaves the same way.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandPanelGap")]
        public double BandPanelGap {
            get {
                return GetValue<double>(BandHeaderAdorner.BandPanelGapProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.BandPanelGapProperty, value);
            }
        }

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandPanelGap")]
        public System.Windows.Markup.MarkupExtension BandPanelGap_Source
        {
            get
            {
                return GetSource_(BandHeaderAdorner.BandPanelGapProperty);
            }
            set {
                SetSource(BandHeaderAdorner.BandPanelGapProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "DiagramItem")]
        public BandDiagramItemBase DiagramItem {
            get {
                return GetValue<BandDiagramItemBase>(BandHeaderAdorner.DiagramItemProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.DiagramItemProperty, value);
            }
        }

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "DiagramItem")]
        public System.Windows.Markup.MarkupExtension DiagramItem_Source
        {
            get
            {
                return GetSource_(BandHeaderAdorner.DiagramItemProperty);
            }
            set {
                SetSource(BandHeaderAdorner.DiagramItemProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "HeaderLevelWidth")]
        public double HeaderLevelWidth {
            get {
                return GetValue<double>(BandHeaderAdorner.HeaderLevelWidthProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.HeaderLevelWidthProperty, value);
            }
        }

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "HeaderLevelWidth")]
        public System.Windows.Markup.MarkupExtension HeaderLevelWidth_Source
        {
            get
            {
                return GetSource_(BandHeaderAdorner.HeaderLevelWidthProperty);
            }
            set {
                SetSource(BandHeaderAdorner.HeaderLevelWidthProperty, value);
            }
        }
        
        /// <summary>
        /// A bool read and written like the other members. Its _Source twin can supply the value
        /// through a markup extension instead.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "IsBandSelected")]
        public bool IsBandSelected {
            get {
                return GetValue<bool>(BandHeaderAdorner.IsBandSelectedProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.IsBandSelectedProperty, value);
            }
        }

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "IsBandSelected")]
        public System.Windows.Markup.MarkupExtension IsBandSelected_Source
        {
            get
            {
                return GetSource_(BandHeaderAdorner.IsBandSelectedProperty);
            }
            set {
                SetSource(BandHeaderAdorner.IsBandSelectedProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "MaxBandNestingLevel")]
        public int MaxBandNestingLevel {
            get {
                return GetValue<int>(BandHeaderAdorner.MaxBandNestingLevelProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.MaxBandNestingLevelProperty, value);
            }
        }

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "MaxBandNestingLevel")]
        public System.Windows.Markup.MarkupExtension MaxBandNestingLevel_Source
        {
            get
            {
                return GetSource_(BandHeaderAdorner.MaxBandNestingLevelProperty);
            }
            set {
                SetSource(BandHeaderAdorner.MaxBandNestingLevelProperty, value);
            }
        }
    }

    /// <summary>
    /// The trigger counterpart of the adorner style, built on RulerScaleBaseTriggerExtension. It
    /// repeats the eight typed members without _Source twins, so triggers set these adorner
    /// properties only as literal typed values through these members.
    /// </summary>
    public class BandHeaderAdornerTriggerExtension : DevExpress.Xpf.Diagram.TypedStyles.RulerScaleBaseTriggerExtension {
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandKind")]
        public DevExpress.XtraReports.UI.BandKind BandKind {
            get {
                return GetValue<DevExpress.XtraReports.UI.BandKind>(BandHeaderAdorner.BandKindProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.BandKindProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandName")]
        public string BandName {
            get {
                return GetValue<string>(BandHeaderAdorner.BandNameProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.BandNameProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandNestingLevel")]
        public int BandNestingLevel {
            get {
                return GetValue<int>(BandHeaderAdorner.BandNestingLevelProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.BandNestingLevelProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "BandPanelGap")]
        public double BandPanelGap {
            get {
                return GetValue<double>(BandHeaderAdorner.BandPanelGapProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.BandPanelGapProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "DiagramItem")]
        public BandDiagramItemBase DiagramItem {
            get {
                return GetValue<BandDiagramItemBase>(BandHeaderAdorner.DiagramItemProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.DiagramItemProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "HeaderLevelWidth")]
        public double HeaderLevelWidth {
            get {
                return GetValue<double>(BandHeaderAdorner.HeaderLevelWidthProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.HeaderLevelWidthProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "IsBandSelected")]
        public bool IsBandSelected {
            get {
                return GetValue<bool>(BandHeaderAdorner.IsBandSelectedProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.IsBandSelectedProperty, value);
            }
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(BandHeaderAdorner), "MaxBandNestingLevel")]
        public int MaxBandNestingLevel {
            get {
                return GetValue<int>(BandHeaderAdorner.MaxBandNestingLevelProperty, typeof(BandHeaderAdorner));
            }
            set {
                SetValue(BandHeaderAdorner.MaxBandNestingLevelProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
