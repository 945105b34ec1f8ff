/*
 * Defines a DevExpress repository item registered under the name "FloatTextEdit" that pairs
 * LantariaFloatTextEditContainer with the standard text-edit view info and painter. The static
 * constructor registers it the first time the type is used. Editors created from an item copy its
 * settings, and an item assigned from another instance re-raises that source's property changes.
 */
using ch.AlraBex.Lantaria.Controls;
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    [UserRepositoryItem("RegisterCustomEdit")]
    public class LantariaRepositoryItemFloatTextEdit : RepositoryItemTextEdit
    {
        private LantariaRepositoryItemFloatTextEdit m_source;
        private IContainer components = null;

        public override string EditorTypeName { get { return "FloatTextEdit"; } }

        public LantariaRepositoryItemFloatTextEdit()
        {
            InitializeComponent();
        }

        static LantariaRepositoryItemFloatTextEdit()
        {
            RegisterCustomEdit();
        }
        /// <summary>
        /// Copies this item's settings into the new editor's properties.
        /// </summary>
        public override DevExpress.XtraEditors.BaseEdit CreateEditor()
        {
            var editor = base.CreateEditor();
            editor.Properties.Assign(this);
            return editor;
        }
        /// <summary>
        /// Float values bypass the format and use their own ToString.
        /// </summary>
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue is float)
            {
                return editValue.ToString();
            }
            return base.GetDisplayText(format, editValue);
        }
        /// <summary>
        /// Unhooks the previous source before hooking the new one, so only one source forwards
        /// PropertiesChanged; a source of another type hooks nothing.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (m_source != null)
            {
                m_source.PropertiesChanged -= OnSourcePropertiesChanged;
            }
            m_source = item as LantariaRepositoryItemFloatTextEdit;
            if (m_source != null)
            {
                m_source.PropertiesChanged += OnSourcePropertiesChanged;
            }
        }

        public static void RegisterCustomEdit()
        {
            var @class = new DevExpress.XtraEditors.Registrator.EditorClassInfo(
                "FloatTextEdit",
                typeof(LantariaFloatTextEditContainer),
                typeof(LantariaRepositoryItemFloatTextEdit),
                typeof(DevExpress.XtraEditors.ViewInfo.TextEditViewInfo),
                new DevExpress.XtraEditors.Drawing.TextEditPainter(), true);
            // Adds the editor to the default DevExpress registry, which makes "FloatTextEdit"
            // available to repository-based editors.
            EditorRegistrationInfo.Default.Editors.Add(@class);
        }

        private void OnSourcePropertiesChanged(object sender, EventArgs e)
        {
            RaisePropertiesChanged(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
