/*
 * Wraps a LantariaFloatTextEdit in a BaseEdit so it can be used as an editor of its own. The inner
 * editor fills the container and holds the value: EditValue reads and writes it directly, and any
 * change to it marks the container as modified. The static constructor registers the repository
 * item for the editor type before the first instance is created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
    public class LantariaFloatTextEditContainer : BaseEdit
    {
        public const string EDITOR_TYPE_NAME = "LantariaFloatTextEditContainer";

        private IContainer components;
        private LantariaFloatTextEdit m_floatTextEdit;

        #region LantariaFloatTextEditContainer

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new LantariaRepositoryItemFloatTextEdit Properties => base.Properties as LantariaRepositoryItemFloatTextEdit;

        /// <summary>
        /// Gets a type name of the editor's repository item.
        /// </summary>
        public override string EditorTypeName => EDITOR_TYPE_NAME;

        /// <summary>
        /// Gets or sets a value, that represents a value stored within the current edit.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override object EditValue
        {
            // The container stores no value of its own, so this needs m_floatTextEdit, which
            // InitializeComponent creates from the constructor.
            get => m_floatTextEdit.EditValue;
            set => m_floatTextEdit.EditValue = value;
        }
        #endregion

        /// <summary>
        /// ctor
        /// </summary>
        static LantariaFloatTextEditContainer()
        {
            // The static constructor runs once per type, before any instance or static member is
            // used, so registration happens only once.
            LantariaRepositoryItemFloatTextEdit.RegisterCustomEdit();
        }
        
        public LantariaFloatTextEditContainer()
        {
            InitializeComponent();

            // The handler is attached after InitializeComponent because the inner editor does not
            // exist before then. From this point, every change in the inner editor sets IsModified
            // on the container.
            m_floatTextEdit.EditValueChanged += OnTextEditEditValueChanged;
        }

        #region Private Methods

        void OnTextEditEditValueChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_floatTextEdit = new LantariaFloatTextEdit();
            ((ISupportInitialize)m_floatTextEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_floatTextEdit
            // 
            m_floatTextEdit.Dock = DockStyle.Fill;
            m_floatTextEdit.Location = new Point(0, 0);
            m_floatTextEdit.Name = "m_floatTextEdit";
            m_floatTextEdit.Size = new Size(100, 20);
            m_floatTextEdit.TabIndex = 0;
            // 
            // LantariaFloatTextEditContainer
            // 
            Controls.Add(m_floatTextEdit);
            ((ISupportInitialize)m_floatTextEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
