/*
 * Style layer for DiagramContainerBase that adds typed setters for two behavior properties on top
 * of the base-container style. Each property comes as a pair: the plain member reads and writes a
 * literal value through GetValue and SetValue on a dependency property, and its _Source twin
 * passes a MarkupExtension through SetSource and reads it back through GetSource_. Derived styles
 * override GetTargetType again, so the members declared here stay usable while the target control
 * narrows.
 */
namespace DevExpress.Xpf.Diagram.TypedStyles {
    using System;
    using DevExpress.Xpf;
    using System.Windows;
    using System.Windows.Markup;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.Diagram.Core;
    public class DiagramContainerBaseStyle : BaseDiagramContainerStyle {
        /// <summary>
        /// Replaces BaseDiagramContainer as the target; a further override in DiagramContainerStyle
        /// replaces it once more.
        /// </summary>
        protected override Type GetTargetType() { return typeof(DiagramContainerBase); }
        [
        DXTypedStyleDescription(typeof(DiagramContainerBase), "AdjustBoundsBehavior"),
        System.ComponentModel.Category("Behavior")
        ]
        public AdjustBoundaryBehavior AdjustBoundsBehavior {
            // The second argument is DiagramContainerBase, the class that declares the property,
            // not the style's target type. This argument stays the same in every derived style.
            get { return GetValue<AdjustBoundaryBehavior>(DiagramContainerBase.AdjustBoundsBehaviorProperty, typeof(DiagramContainerBase)); }
            set { SetValue(DiagramContainerBase.AdjustBoundsBehaviorProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainerBase), "AdjustBoundsBehavior"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension AdjustBoundsBehavior_Source {
            // Addresses the same dependency property as AdjustBoundsBehavior; only the kind of
            // value passed differs, SetSource taking an extension where SetValue takes a literal.
            get { return GetSource_(DiagramContainerBase.AdjustBoundsBehaviorProperty); }
            set { SetSource(DiagramContainerBase.AdjustBoundsBehaviorProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainerBase), "IsSnapScope"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool IsSnapScope {
            // Works like AdjustBoundsBehavior: it is keyed by its own dependency property and read
            // through the declaring type DiagramContainerBase.
            get { return GetValue<bool>(DiagramContainerBase.IsSnapScopeProperty, typeof(DiagramContainerBase)); }
            set { SetValue(DiagramContainerBase.IsSnapScopeProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainerBase), "IsSnapScope"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension IsSnapScope_Source {
            get { return GetSource_(DiagramContainerBase.IsSnapScopeProperty); }
            set { SetSource(DiagramContainerBase.IsSnapScopeProperty, value); }
        }
    }
}
