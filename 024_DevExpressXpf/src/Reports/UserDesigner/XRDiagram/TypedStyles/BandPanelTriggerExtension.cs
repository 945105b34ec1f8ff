/*
 * Exposes the same five BandPanel dependency properties as BandPanelStyle, as typed members of a
 * PanelTriggerExtension. Reads pass BandPanel as the owner type to GetValue, and writes go to
 * SetValue. There are no MarkupExtension _Source members.
 */
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.TypedStyles {
    public class BandPanelTriggerExtension : PanelTriggerExtension {

        /// <summary>
        /// Int value for BandNestingLevelProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "BandNestingLevel")]
		public int BandNestingLevel {
			get { return GetValue<int>(BandPanel.BandNestingLevelProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.BandNestingLevelProperty, value); }
		}
		
        /// <summary>
        /// Double values for the gap and header width properties follow.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "BandPanelGap")]
		public double BandPanelGap {
			get { return GetValue<double>(BandPanel.BandPanelGapProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.BandPanelGapProperty, value); }
		}
		
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "HeaderLevelWidth")]
		public double HeaderLevelWidth {
			get { return GetValue<double>(BandPanel.HeaderLevelWidthProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.HeaderLevelWidthProperty, value); }
		}
		
        /// <summary>
        /// Int value for MaxBandNestingLevelProperty, with no check against BandNestingLevel.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "MaxBandNestingLevel")]
		public int MaxBandNestingLevel {
			get { return GetValue<int>(BandPanel.MaxBandNestingLevelProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.MaxBandNestingLevelProperty, value); }
		}
		
        /// <summary>
        /// Boolean flag for IsBandPanelOwnerProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(BandPanel), "IsBandPanelOwner")]
		public bool IsBandPanelOwner {
			get { return GetValue<bool>(BandPanel.IsBandPanelOwnerProperty, typeof(BandPanel)); }
			set { SetValue(BandPanel.IsBandPanelOwnerProperty, value); }
		}
    }
}
