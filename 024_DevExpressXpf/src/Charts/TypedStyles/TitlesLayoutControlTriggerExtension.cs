/*
 * The trigger form of TitlesLayoutControlStyle. It keeps only the typed MasterElement and Titles
 * members, with no _Source members. Each reads through GetValue<T> and writes through SetValue
 * with the matching TitlesLayoutControl dependency property.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Xaml;
using DevExpress.Xpf.Charts;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.ExpressionEditor;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class TitlesLayoutControlTriggerExtension : ChartItemsControlTriggerExtension {
        [DXTypedStyleDescription(typeof(TitlesLayoutControl), "MasterElement"), Category("Common")]
        public FrameworkElement MasterElement { get { return GetValue<FrameworkElement>(TitlesLayoutControl.MasterElementProperty, typeof(TitlesLayoutControl)); } set { SetValue(TitlesLayoutControl.MasterElementProperty, value); } }
        /// <summary>
        /// Titles is a TitleCollection, so a trigger assigns a whole collection here rather than
        /// individual titles.
        /// </summary>
        [DXTypedStyleDescription(typeof(TitlesLayoutControl), "Titles"), Category("Common")]
        public TitleCollection Titles { get { return GetValue<TitleCollection>(TitlesLayoutControl.TitlesProperty, typeof(TitlesLayoutControl)); } set { SetValue(TitlesLayoutControl.TitlesProperty, value); } }
    }
}
