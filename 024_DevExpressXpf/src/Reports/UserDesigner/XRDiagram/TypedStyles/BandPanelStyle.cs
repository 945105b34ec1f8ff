/*
 * Exposes five BandPanel dependency properties as typed members of a PanelStyle, with
 * GetTargetType returning BandPanel. Each value property reads through GetValue with BandPanel as
 * the owner type and writes through SetValue. Each one also has a _Source twin that takes a
 * MarkupExtension for the same property.
 */
using System;
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.TypedStyles {
    public class BandPanelStyle : PanelStyle {
        protected override Type GetTargetType() { return typeof(BandPanel); }

        /// <summary>
        /// Read as int through GetValue&lt;int&gt;; no range check is made here before SetValue.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "BandNestingLevel")]
		public int BandNestingLevel {
			get { return GetValue<int>(BandPanel.BandNestingLevelProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.BandNestingLevelProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(BandPanel), "BandNestingLevel")]
		public MarkupExtension BandNestingLevel_Source {
			get { return GetSource_(BandPanel.BandNestingLevelProperty); }
			set { SetSource(BandPanel.BandNestingLevelProperty, value); }
		}
		
        /// <summary>
        /// Double value for BandPanelGapProperty, passed to SetValue unchanged.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "BandPanelGap")]
		public double BandPanelGap {
			get { return GetValue<double>(BandPanel.BandPanelGapProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.BandPanelGapProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(BandPanel), "BandPanelGap")]
		public MarkupExtension BandPanelGap_Source {
			get { return GetSource_(BandPanel.BandPanelGapProperty); }
			set { SetSource(BandPanel.BandPanelGapProperty, value); }
		}
		
        /// <summary>
        /// Double value for HeaderLevelWidthProperty, passed to SetValue unchanged.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "HeaderLevelWidth")]
		public double HeaderLevelWidth {
			get { return GetValue<double>(BandPanel.HeaderLevelWidthProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.HeaderLevelWidthProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(BandPanel), "HeaderLevelWidth")]
		public MarkupExtension HeaderLevelWidth_Source {
			get { return GetSource_(BandPanel.HeaderLevelWidthProperty); }
			set { SetSource(BandPanel.HeaderLevelWidthProperty, value); }
		}
		
        /// <summary>
        /// Int value for MaxBandNestingLevelProperty; nothing here checks it against
        /// BandNestingLevel.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "MaxBandNestingLevel")]
		public int MaxBandNestingLevel {
			get { return GetValue<int>(BandPanel.MaxBandNestingLevelProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.MaxBandNestingLevelProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(BandPanel), "MaxBandNestingLevel")]
		public MarkupExtension MaxBandNestingLevel_Source {
			get { return GetSource_(BandPanel.MaxBandNestingLevelProperty); }
			set { SetSource(BandPanel.MaxBandNestingLevelProperty, value); }
		}
		
        /// <summary>
        /// Boolean flag for IsBandPanelOwnerProperty, read through GetValue&lt;bool&gt;.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "IsBandPanelOwner")]
		public bool IsBandPanelOwner {
			get { return GetValue<bool>(BandPanel.IsBandPanelOwnerProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.IsBandPanelOwnerProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(BandPanel), "IsBandPanelOwner")]
		public MarkupExtension IsBandPanelOwner_Source {
			get { return GetSource_(BandPanel.IsBandPanelOwnerProperty); }
			set { SetSource(BandPanel.IsBandPanelOwnerProperty, value); }
		}
    }
}
