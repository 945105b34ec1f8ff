/*
 * Supplies a typed style for BarCheckItem that adds four property wrappers and one event wrapper
 * on top of BarButtonItemStyle. Each property comes as a pair: a typed member such as GroupIndex
 * takes a literal value, and a companion ending in _Source takes a MarkupExtension for the same
 * dependency property through SetSource and GetSource_. Both members of a pair use the same
 * property identifier, so they address one setting, not two. The event wrapper forwards
 * subscriptions as routed-event handlers rather than storing delegates.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using DevExpress.Utils;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.LayoutControl;
    using System.Windows.Media.Animation;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Core.Internal;
    using DevExpress.Xpf.Core.ConditionalFormatting;
    using DevExpress.Xpf.TypedStyles;

    
    /// <summary>Provides a typed style for the <see cref="BarCheckItem"/> class.</summary>
    public class BarCheckItemStyle : BarButtonItemStyle {
        /// <summary>
        /// Returns BarCheckItem in place of the parent's target. The wrappers below also name
        /// BarCheckItem as owner, so the two agree.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(DevExpress.Xpf.Bars.BarCheckItem);
        }

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "AllowUncheckInGroup")]
        public bool AllowUncheckInGroup {
            get { return GetValue<bool>(BarCheckItem.AllowUncheckInGroupProperty, typeof(DevExpress.Xpf.Bars.BarCheckItem)); }
            set { SetValue(BarCheckItem.AllowUncheckInGroupProperty, value); }
        }
        /// <summary>
        /// Setting both AllowUncheckInGroup and this companion writes to the same property
        /// identifier. Which one takes effect is decided inside the base SetValue and SetSource,
        /// not here.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "AllowUncheckInGroup")]
        public System.Windows.Markup.MarkupExtension AllowUncheckInGroup_Source {
            get { return GetSource_(BarCheckItem.AllowUncheckInGroupProperty); }
            set { SetSource(BarCheckItem.AllowUncheckInGroupProperty, value); }
        }

        /// <summary>
        /// GroupIndex is a plain int with no range check in this wrapper. Any value, negative
        /// included, reaches SetValue unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "GroupIndex")]
        public int GroupIndex {
            get { return GetValue<int>(BarCheckItem.GroupIndexProperty, typeof(DevExpress.Xpf.Bars.BarCheckItem)); }
            set { SetValue(BarCheckItem.GroupIndexProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "GroupIndex")]
        public System.Windows.Markup.MarkupExtension GroupIndex_Source {
            get { return GetSource_(BarCheckItem.GroupIndexProperty); }
            set { SetSource(BarCheckItem.GroupIndexProperty, value); }
        }

        /// <summary>
        /// bool? lets a style give IsChecked null as a third value distinct from false.
        /// IsThreeState, wrapped below, is a separate property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "IsChecked")]
        public System.Nullable<bool> IsChecked {
            get { return GetValue<System.Nullable<bool>>(BarCheckItem.IsCheckedProperty, typeof(DevExpress.Xpf.Bars.BarCheckItem)); }
            set { SetValue(BarCheckItem.IsCheckedProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "IsChecked")]
        public System.Windows.Markup.MarkupExtension IsChecked_Source {
            get { return GetSource_(BarCheckItem.IsCheckedProperty); }
            set { SetSource(BarCheckItem.IsCheckedProperty, value); }
        }

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "IsThreeState")]
        public bool IsThreeState {
            get { return GetValue<bool>(BarCheckItem.IsThreeStateProperty, typeof(DevExpress.Xpf.Bars.BarCheckItem)); }
            set { SetValue(BarCheckItem.IsThreeStateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "IsThreeState")]
        public System.Windows.Markup.MarkupExtension IsThreeState_Source {
            get { return GetSource_(BarCheckItem.IsThreeStateProperty); }
            set { SetSource(BarCheckItem.IsThreeStateProperty, value); }
        }

        /// <summary>
        /// The delegate type is ItemClickEventHandler, not a handler specific to checking, so
        /// subscribers need that signature. Add and remove go straight to AddHandler and
        /// RemoveHandler with BarCheckItem.CheckedChangedEvent.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "CheckedChanged")]
        public event ItemClickEventHandler CheckedChanged {
            add { AddHandler(BarCheckItem.CheckedChangedEvent, value); }
            remove { RemoveHandler(BarCheckItem.CheckedChangedEvent, value); }
        }
    }
}
