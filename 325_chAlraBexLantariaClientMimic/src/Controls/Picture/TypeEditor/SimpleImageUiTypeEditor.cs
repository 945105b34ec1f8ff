/*
 * Lets the user pick a picture file in a modal dialog. It returns the loaded image as the
 * property's new value and records the file's name on the picture control.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.Picture.TypeEditor
{
    public class SimpleImageUiTypeEditor : UITypeEditor
    {
        /// <summary>
        /// Modal makes the grid show a button that opens EditValue; without a context the base
        /// style is used.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if ((context == null) || (provider == null))
            {
                return base.EditValue(context, provider, value);
            }

            // Without the editor service the value is returned unchanged and no dialog opens.
            var edSvc = (IWindowsFormsEditorService) provider.GetService(typeof (IWindowsFormsEditorService));

            if (edSvc == null)
            {
                return value;
            }

            object result;

            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Properties.Resources.MimicPictureControl_AllImageFiles +
                                    Properties.Resources.MimicPictureControl_SelectFileType;

            // If the dialog is cancelled, the old value is kept.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return value;
            }

            // Path.GetFileName drops the directory, so only a name such as "logo.png" is stored.
            var descriptor = context.Instance as MimicPictureTypeDescriptor;
            if (descriptor != null)
            {
                ((MimicPictureControl) descriptor.Component).InternalImageName = Path.GetFileName(
                    openFileDialog.FileName);
            }

            // Any load failure becomes an ApplicationException carrying the resource message, and
            // the original exception is not attached.
            try
            {
                result = System.Drawing.Image.FromFile(openFileDialog.FileName);
            }
            catch (Exception)
            {
                throw new ApplicationException(Properties.Resources.UnableToOpenCorruptedImage);
            }

            return result;
        }
    }
}
