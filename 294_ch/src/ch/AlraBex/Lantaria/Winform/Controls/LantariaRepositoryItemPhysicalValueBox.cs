/*
 * DevExpress repository item for the LantariaPhysicalValueBox editor. Its static constructor
 * registers the editor under that name together with this item, the view info and the painter, and
 * EditorTypeName returns the same name so the registration can be found. The PhysicalQuantity
 * setting is kept in a field, or forwarded to the source item after Assign with another item of
 * this type. That source's PropertiesChanged events are relayed. PhysicalValue edit values are
 * displayed through their own ToString.
 */
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    [UserRepositoryItem("RegisterCustomEdit")]
    public class LantariaRepositoryItemPhysicalValueBox : RepositoryItemTextEdit
    {
        #region Fields

        /// <summary>
        /// Same text as the literals in EditorTypeName and RegisterCustomEdit; all three must stay
        /// equal.
        /// </summary>
        public const string CUSTOM_LANTARIA_EDIT_NAME = "LantariaPhysicalValueBox";

        private PhysicalQuantity m_physicalQuantity;
        /// <summary>
        /// Item last passed to Assign when it has this type; null means PhysicalQuantity lives in
        /// m_physicalQuantity.
        /// </summary>
        private LantariaRepositoryItemPhysicalValueBox m_source;
        private IContainer components = null;

        #endregion

        #region Constructor

        public LantariaRepositoryItemPhysicalValueBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once before the type is first used, so registration happens before any editor of
        /// this kind is created.
        /// </summary>
        static LantariaRepositoryItemPhysicalValueBox()
        {
            LantariaRepositoryItemPhysicalValueBox.RegisterCustomEdit();
        }

        #endregion

        #region Properties

        public override string EditorTypeName
        {
            get { return "LantariaPhysicalValueBox"; }
        }

        /// <summary>
        /// Hidden from the property grid and not serialized by the designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PhysicalQuantity PhysicalQuantity
        {
            get
            {
                if (m_source != null)
                    return m_source.PhysicalQuantity;
                else
                    return m_physicalQuantity;
            }
            set
            {
                if (m_source != null)
                    m_source.PhysicalQuantity = value;
                else
                    m_physicalQuantity = value;

                // Raised after every set; when the value went to the source, that item raises its
                // own notice too, which OnSourcePropertiesChanged relays here as a second one.
                RaisePropertiesChanged(
                    EventArgs.Empty
                );
            }
        }

        #endregion

        public override BaseEdit CreateEditor()
        {
            BaseEdit baseEdit = base.CreateEditor();

            // Copies this item's settings to the new editor; if its Properties is of this type,
            // the Assign override below also makes this item its source.
            baseEdit.Properties.Assign(this);

            return baseEdit;
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            PhysicalValue physicalValue = editValue as PhysicalValue;

            // A PhysicalValue uses its own ToString, and format is not applied to it.
            if (physicalValue != null)
                return physicalValue.ToString();

            return base.GetDisplayText(format, editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);

            // Unsubscribes from the previous source first so only the current one is relayed; an
            // item of another type sets m_source to null.
            if (m_source != null)
                m_source.PropertiesChanged -= OnSourcePropertiesChanged;

            m_source = item as LantariaRepositoryItemPhysicalValueBox;

            if (m_source != null)
                m_source.PropertiesChanged += OnSourcePropertiesChanged;
        }

        public static void RegisterCustomEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(
                    "LantariaPhysicalValueBox",
                    typeof(LantariaPhysicalValueBox),
                    typeof(LantariaRepositoryItemPhysicalValueBox),
                    typeof(LantariaPhysicalValueBoxViewInfo),
                    new LantariaPhysicalValueBoxEditPainter(),
                    true
                )
            );
        }

        #region Event Handlers

        private void OnSourcePropertiesChanged(object sender, EventArgs e)
        {
            RaisePropertiesChanged(e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases the designer container before the base item is disposed.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
