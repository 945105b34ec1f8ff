/*
 * Empty subclass of CustomModelControlTriggerExtension. It declares no properties, so everything a
 * trigger can set through it is inherited.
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
    public class CustomPie2DModelControlTriggerExtension : CustomModelControlTriggerExtension {
    }
}
