using System;
using System.ComponentModel;
using System.Diagnostics;

using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Represents a text editor that displays an icon beside its text.
    /// </summary>
    public class IconTextEdit : TextEdit
    {
        /// <summary>
        /// Gets the repository item which specifies the editors settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemIconTextEdit Properties
        {
            get
            {
                // This is null when the editor holds a repository item of another type.
                return base.Properties as RepositoryItemIconTextEdit;
            }
        }
        #region EditorTypeName

        /// <summary>
        /// Gets a type name of the editor's repository item.
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                // The DevExpress editor registry matches an editor to its repository item by this
                // name.
                return "IconTextEdit";
            }
        }
        #endregion

        /// <summary>
        /// ctor
        /// </summary>
        static IconTextEdit()
        {
            // The static constructor runs once, before the first instance, so the type is
            // registered before any IconTextEdit is created.
            RepositoryItemIconTextEdit.RegisterIconTextEdit();
        }
    }

    /// <summary>
    /// The painter of the Icon Text Edit.
    /// </summary>
    public class IconTextEditPainter : DevExpress.XtraEditors.Drawing.TextEditPainter
    {
        #region Protected Methods

        /// <summary>
        /// Draws the specified object content within the passed Graphics object.
        /// </summary>
        /// <param name="info">An object that stores information required to paint an object.</param>
        protected override void DrawContent(
            DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs info)
        {
            base.DrawContent(info);

            // The icon is drawn after the base content, so it paints over whatever the base drew
            // in the icon area.
            DrawIcon(info);
        }

        /// <summary>
        /// Draws the icon of the Icon Text Edit.
        /// </summary>
        /// <param name="info">An object that stores information required to paint an object.</param>
        protected virtual void DrawIcon(
            DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs info)
        {
            IconTextEditViewInfo viewInfo = info.ViewInfo as IconTextEditViewInfo;

            Debug.Assert(viewInfo != null);
            // Debug.Assert only acts in debug builds. In release builds a view info of another
            // type draws no icon.
            if (viewInfo == null)
            {
                return;
            }

            IconSelectionEventArgs iconEA = new IconSelectionEventArgs(viewInfo.ImageList, viewInfo.ImageIndex);

            // Handlers may change ImageIndex before drawing. ImageList cannot be replaced because
            // its setter is private.
            viewInfo.Item.NotifyIconSelection(iconEA);

            // An index of -1 or a null list means there is no icon. The icon area is then filled
            // white, so it is still painted.
            if (iconEA.ImageList != null && iconEA.ImageIndex != -1)
            {
                info.Cache.Paint.DrawImage(info.Cache, iconEA.ImageList, iconEA.ImageIndex, viewInfo.IconRect, true);
            }
            else
            {
                info.Graphics.FillRectangle(info.Cache.GetSolidBrush(System.Drawing.Color.White), viewInfo.IconRect);
            }
        }
        #endregion
    }

    /// <summary>
    /// A IconSelectionEventArgs, containing the index of the icon, as well as the object by which the icon is stored.
    /// </summary>
    public class IconSelectionEventArgs : EventArgs
    {
        #region ImageIndex

        /// <summary>
        /// Gets or sets the index of the image being specified. 
        /// It should be any valid index in the ImageList,
        /// </summary>
        public virtual int ImageIndex { get; set; }
        #endregion

        #region ImageList

        /// <summary>
        /// Gets the object by which images will be retrieved.
        /// </summary>
        public virtual object ImageList { get; private set; }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iconCollection">The object by which images will be retrieved.</param>
        /// <param name="iconIndex">A index of the image being specified.</param>
        public IconSelectionEventArgs(object iconCollection, int iconIndex)
        {
            ImageList = iconCollection;
            // The index is not range-checked here. Keeping it valid within ImageList is left to
            // the caller and the handlers.
            ImageIndex = iconIndex;
        }
    }
}
