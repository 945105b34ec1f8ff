/*
 * Base WinForms user control for analysis parameter item editors. It holds the active
 * configuration and the accepted parameter definitions, exposes itself as the control to host, and
 * declares the configure and read-back members that subclasses override. Every virtual member here
 * throws NotImplementedException, so a subclass must override each one that callers use.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

    public class Editor : UserControl, global::Lantaria.AnalysisParameter.Editors.IAnalysisParameterItemEditor
    {
        private readonly LantariaConfiguration m_activeConfiguration;

        private IContainer components;

        public LantariaConfiguration ActiveConfiguration
        {
            get { return m_activeConfiguration; }
        }

        /// <summary>
        /// Set once by the protected constructor and not checked for null; subclasses use it to
        /// filter the entities they create items for.
        /// </summary>
        public IEnumerable<AnalysisParameterDefinition> AcceptedParameters { get; private set; }

        /// <summary>
        /// Returns the editor itself, so callers working through the interface can place it in a
        /// form.
        /// </summary>
        public UserControl Control
        {
            get { return this; }
        }

        public virtual string EditorName
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Leaves ActiveConfiguration and AcceptedParameters null and does not call
        /// InitializeComponent, so components stays null.
        /// </summary>
        public Editor()
        {
        }

        /// <summary>
        /// activeConfiguration is required and is checked before anything is stored.
        /// </summary>
        protected Editor(LantariaConfiguration activeConfiguration, IEnumerable<AnalysisParameterDefinition> acceptedParameters)
        {
            if (activeConfiguration == null)
            {
                throw new ArgumentNullException("activeConfiguration");
            }

            m_activeConfiguration = activeConfiguration;

            AcceptedParameters = acceptedParameters;

            InitializeComponent();
        }

        public virtual void ConfigureForItemsModification(IEnumerable<IAnalysisParameterItem> items)
        {
            throw new System.NotImplementedException();
        }

        public virtual IEnumerable<IAnalysisParameterItem> GetModifiedItems()
        {
            throw new System.NotImplementedException();
        }

        public virtual void ConfigureForItemsCreation(IEnumerable<IAnalysisParameterEntity> entities)
        {
            throw new System.NotImplementedException();
        }

        public virtual IEnumerable<IAnalysisParameterItem> GetCreatedItems()
        {
            throw new System.NotImplementedException();
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable Members

        #region Component Designer generated code

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            //
            // Editor
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion Component Designer generated code
    }
}
