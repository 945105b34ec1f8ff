namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    using System.Linq;

    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

    /// <summary>
    /// A panel displaying the Scalar Data Entity parameters.
    /// </summary>
    public class DmsXtranScalarDataEntityPane : DmsXtranStaticDataEntityPane
    {
        #region Methods 

        /// <summary>
        /// Registers the controls for the binding management.
        /// </summary>
        protected override void RegisterControls()
        {
            base.RegisterControls();

            ControlsManager.RegisterControl(m_cbxOutput, "outputChannelNo");
        }

        /// <summary>
        /// Binds the controls of the pane to their corresponding parameters of the underlying configuration.
        /// </summary>
        protected override void BindParameters()
        {
            // The list is filled before the base binding runs, so the owner's free output numbers
            // are already in place when the combo box receives its bound value.
            InitializeOutputs(GetObject<DmsXtranScalarDataEntity>());
            base.BindParameters();
        }

        /// <summary>
        /// Detaches the controls from their corresponding parameters.
        /// </summary>
        protected override void UnbindParameters()
        {
            // The controls are detached first and only then is the list emptied, so the list is
            // not cleared while still bound.
            base.UnbindParameters();
            InitializeOutputs(null);
        }

        /// <summary>
        /// Fills the output selection with the outputs available at the owner of the given entity.
        /// </summary>
        private void InitializeOutputs(DmsXtranScalarDataEntity entity)
        {
            if (entity != null)
            {
                IDmsXtranDataEntityOwner owner = entity.EntityOwner;
                if (owner != null)
                {
                    // The owner supplies the display text for each number.
                    m_cbxOutput.Initialize<int>(owner.GetOutputNumberText);
                    m_cbxOutput.SetItems<int>(owner.GetCurrentlyAvailableOutputNumbers());
                    return;
                }
            }

            // With no entity or no owner, numbers show as plain digits and the list is empty.
            m_cbxOutput.Initialize<int>(i => i.ToString());
            m_cbxOutput.SetItems<int>(new int[0]);
        }

        #endregion
    }
}
