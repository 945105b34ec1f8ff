using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Define a new simple button view info.
    /// </summary>
    public class SimpleButtonViewInfoDescendant : SimpleButtonViewInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        public SimpleButtonViewInfoDescendant(SimpleButton owner) : base(owner)
        {
        }

        /// <summary>
        /// Returns a button painter object required to paint the edit.
        /// </summary>
        /// <returns></returns>
        protected override EditorButtonPainter GetButtonPainter()
        {
            // Every button drawn through this view info uses the descendant painter, so its
            // caption size is recalculated on each draw.
            return new SkinEditorButtonPainterDescendant(LookAndFeel);
        }
    }

    /// <summary>
    /// Define a new editor button painter.
    /// </summary>
    public class SkinEditorButtonPainterDescendant : SkinEditorButtonPainter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="provider"></param>
        public SkinEditorButtonPainterDescendant(DevExpress.Skins.ISkinProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Draws the object content.
        /// </summary>
        /// <param name="e"></param>
        protected override void DrawContent(ObjectInfoArgs e)
        {
            EditorButtonObjectInfoArgs args = e as EditorButtonObjectInfoArgs;

            // The caption size is recomputed just before the base drawing, so the caption is laid
            // out from the current arguments rather than an earlier measurement.
            CalcCaptionSize(args);
            base.DrawContent(e);
        }
    }
}
