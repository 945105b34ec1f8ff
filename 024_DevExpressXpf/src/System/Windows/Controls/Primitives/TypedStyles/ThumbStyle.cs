/*
 * A typed style for WPF's Thumb, and the base of AnnotationThumbStyle. GetTargetType returns
 * Thumb. DragStarted, DragDelta and DragCompleted are exposed as C# events. Their add and remove
 * accessors forward straight to the style's AddHandler and RemoveHandler with Thumb's routed event
 * identifiers. The class has no delegate field, so every subscription goes through those base
 * methods.
 */
using System;
using System.Windows.Controls.TypedStyles;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls.Primitives.TypedStyles {
    public class ThumbStyle : ControlStyle {
        #region dxtpl:
        protected override Type GetTargetType() {
            return typeof(Thumb);
        }
        #endregion dxtpl:
        /// <summary>
        /// The add and remove accessors pass the same routed event, which a handler needs in order
        /// to be detached again; keep them paired when editing.
        /// </summary>
        [System.ComponentModel.Description("Occurs when the \"System.Windows.Controls.Primitives.Thumb\"  control loses mouse capture."), System.ComponentModel.Category("Behavior")]
        public event DragCompletedEventHandler DragCompleted { add { AddHandler(Thumb.DragCompletedEvent, value); } remove { RemoveHandler(Thumb.DragCompletedEvent, value); } }
        [System.ComponentModel.Description("Occurs one or more times as the mouse changes position when a \"System.Windows.Controls.Primitives.Thumb\"  control has logical focus and mouse capture. "), System.ComponentModel.Category("Behavior")]
        public event DragDeltaEventHandler DragDelta { add { AddHandler(Thumb.DragDeltaEvent, value); } remove { RemoveHandler(Thumb.DragDeltaEvent, value); } }
        [System.ComponentModel.Description("Occurs when a \"System.Windows.Controls.Primitives.Thumb\"  control receives logical focus and mouse capture."), System.ComponentModel.Category("Behavior")]
        public event DragStartedEventHandler DragStarted { add { AddHandler(Thumb.DragStartedEvent, value); } remove { RemoveHandler(Thumb.DragStartedEvent, value); } }
    }
}
