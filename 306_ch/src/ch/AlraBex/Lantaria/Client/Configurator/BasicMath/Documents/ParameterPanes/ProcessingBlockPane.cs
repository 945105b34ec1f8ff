/*
 * Edits a server processing block's name, description, state and update rate, binding each
 * designer control to a block property by name through ControlsManager. The constructor fills the
 * update-rate combo with the block type's supported rates; RegisterControls then maps each control
 * to its property.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using System;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Extension;
using Hardware = ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    public partial class ProcessingBlockPane : ParameterBasePane
    {
        public ProcessingBlockPane() : base()
        {
            InitializeComponent();

            // Each TimeSpan item is shown through ToLocalizedString.
            m_cbxUpdateRate.Initialize<TimeSpan>(timeSpan => timeSpan.ToLocalizedString());
            m_cbxUpdateRate.SetItems(Hardware.ServerProcessingBlock.SupportedUpdateRates);
        }

        #region overrides

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, nameof(Hardware.ServerProcessingBlock.Name));
            ControlsManager.RegisterControl(m_txtDescription, nameof(Hardware.ServerProcessingBlock.Description));
            // The state combo binds to IsDisabled; this call and the next pass the Admin and
            // Service roles along with the control.
            ControlsManager.RegisterControl(m_cbxState, nameof(Hardware.ServerProcessingBlock.IsDisabled), LantariaRole.Admin, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxUpdateRate, nameof(Hardware.ServerProcessingBlock.UpdateRate), LantariaRole.Admin, LantariaRole.Service);
        }

        #endregion overrides
    }
}
