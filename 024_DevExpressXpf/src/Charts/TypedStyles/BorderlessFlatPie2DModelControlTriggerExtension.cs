/*
 * Empty subclass of PredefinedPie2DModelControlTriggerExtension. It adds no properties, so a
 * trigger written with it can set only what the pie trigger base class already exposes.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Core.Serialization.TypeConverters;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.Windows.Threading;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class BorderlessFlatPie2DModelControlTriggerExtension : PredefinedPie2DModelControlTriggerExtension {
    }
}
