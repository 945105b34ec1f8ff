/*
 * Provides modal property grid editors for map file locations and folders. MapUrlEditor subclasses
 * differ only in the file dialog filter they pass to DesignHelper.SelectFileUri.
 * DirectoryUrlEditor opens a folder browser instead.
 */
namespace DevExpress.XtraMap.Design {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public abstract class MapUrlEditor : System.Drawing.Design.UITypeEditor {
        /// <summary>
        /// Filter text for the file dialog, written in its description|pattern form, with one
        /// filter per subclass.
        /// </summary>
        protected abstract string FileDialogFilter { get; }
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object objValue) {
            // A current value that is not a Uri is passed on as null. The returned object comes
            // straight from DesignHelper.SelectFileUri.
            return DesignHelper.SelectFileUri(objValue as Uri, FileDialogFilter);
        }
    }
    public class ShapefileUrlEditor : MapUrlEditor {
        protected override string FileDialogFilter {
            get { return "Shapefiles (*.shp) |*.shp"; }
        }
    }
    public class KmlFileUrlEditor : MapUrlEditor {
        protected override string FileDialogFilter {
            get { return "KML files (*.kml) |*.kml"; }
        }
    }
    public class SvgFileUrlEditor : MapUrlEditor {
        protected override string FileDialogFilter {
            get { return "SVG files (*.svg) |*.svg"; }
        }
    }

    public class DirectoryUrlEditor : System.Drawing.Design.UITypeEditor {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object objValue) {
            // The dialog is disposed when EditValue returns, whichever branch is taken.
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog()) {
                // A cancelled dialog keeps the incoming objValue, and a chosen folder is returned as
                // a plain path string, not a Uri.
                return (folderBrowserDialog.ShowDialog() == DialogResult.OK) ? folderBrowserDialog.SelectedPath : objValue;
            }
        }
    }
}
