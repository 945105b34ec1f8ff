/*
 * Connects an XmcFullSpectrumDataEntity to the pane's controls. BindParameters fills the X and Y
 * spectrum combo boxes from the entity's two processing blocks, binds the two block names, runs
 * the base binding, and then binds the output id box by hand. UnbindParameters undoes these steps
 * in reverse order and empties the combos. RegisterControls maps each control to an entity
 * property and the roles allowed to edit it.
 */
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    public partial class FullSpectrumPane : ParameterBasePane
    {
        public FullSpectrumPane()
        {
            InitializeComponent();
        }

        protected override void BindParameters()
        {
            var entity = GetObject<XmcFullSpectrumDataEntity>();
            // Both lists are filled before base.BindParameters runs. UnbindParameters clears them
            // again, after the base unbinding.
            PopulateSpectrumDataEntities(m_cbXSpectrum, entity.DualShaftRelativeProcessingBlock.XProcessingBlock);
            PopulateSpectrumDataEntities(m_cbYSpectrum, entity.DualShaftRelativeProcessingBlock.YProcessingBlock);
            // The path resolves to "DualShaftRelativeProcessingBlock.XProcessingBlock.Name". The
            // last segment comes from the Name member, so renaming that member changes the path
            // string.
            m_dpsProcessingBlockSetup.BindProcessingBlock1Name(entity, $"{nameof(XmcFullSpectrumDataEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.Name)}");
            m_dpsProcessingBlockSetup.BindProcessingBlock2Name(entity, $"{nameof(XmcFullSpectrumDataEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.Name)}");
            base.BindParameters();

            // UseAutoUserId drives the box's enabled flag. AutoUserId goes to the box's
            // disabled-state text, and CustomUserId goes to its enabled-state text.
            Binder.Bind(entity, nameof(XmcFullSpectrumDataEntity.UseAutoUserId), m_txtOutputId.EnabledBindableObj);
            Binder.Bind(entity, nameof(XmcFullSpectrumDataEntity.AutoUserId), m_txtOutputId.DisabledTextBindableObj, true);
            Binder.Bind(entity, nameof(XmcFullSpectrumDataEntity.CustomUserId), m_txtOutputId.EnabledTextBindableObj);
        }

        protected override void UnbindParameters()
        {
            var entity = GetObject<XmcFullSpectrumDataEntity>();
            // The steps run in the opposite order to BindParameters: the output id first, then the
            // base, then the block names.
            Binder.Unbind(entity, nameof(XmcFullSpectrumDataEntity.UseAutoUserId), m_txtOutputId.EnabledBindableObj);
            Binder.Unbind(entity, nameof(XmcFullSpectrumDataEntity.AutoUserId), m_txtOutputId.DisabledTextBindableObj);
            Binder.Unbind(entity, nameof(XmcFullSpectrumDataEntity.CustomUserId), m_txtOutputId.EnabledTextBindableObj);

            base.UnbindParameters();
            m_dpsProcessingBlockSetup.UnbindProcessingBlock1Name(entity, $"{nameof(XmcFullSpectrumDataEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.XProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.Name)}");
            m_dpsProcessingBlockSetup.UnbindProcessingBlock2Name(entity, $"{nameof(XmcFullSpectrumDataEntity.DualShaftRelativeProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.YProcessingBlock)}.{nameof(XmcDualShaftRelativeProcessingBlock.Name)}");

            // Both combos stay empty until the next BindParameters repopulates them.
            m_cbXSpectrum.ListBoxItems.Clear();
            m_cbYSpectrum.ListBoxItems.Clear();
        }

        protected override void RegisterControls()
        {
            var entityType = typeof(XmcFullSpectrumDataEntity);

            ControlsManager.RegisterControl(m_txtOutputName, nameof(XmcFullSpectrumDataEntity.Name), entityType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_txtDescription, nameof(XmcFullSpectrumDataEntity.Description), entityType, BindingType.ReadWrite, LantariaRole.Installer);
            // The state box is the only control that lists both the Installer and Configurator
            // roles. Every other control lists Installer alone.
            ControlsManager.RegisterControl(m_edbState, nameof(XmcFullSpectrumDataEntity.IsDisabled), entityType, BindingType.ReadWrite, LantariaRole.Installer, LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbXSpectrum, nameof(XmcFullSpectrumDataEntity.XSpectrum), entityType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_cbYSpectrum, nameof(XmcFullSpectrumDataEntity.YSpectrum), entityType, BindingType.ReadWrite, LantariaRole.Installer);
            // The output id box is registered with BindingType.None. Its three entity properties
            // are bound directly through Binder in BindParameters instead.
            ControlsManager.RegisterControl(m_txtOutputId, nameof(XmcFullSpectrumDataEntity.CustomUserId), entityType, BindingType.None, LantariaRole.Installer);
        }

        /// <summary>
        /// Replaces a combo's items with the spectrum entities of one processing block whose
        /// MeasurementMode is Principal. A null block leaves the combo empty.
        /// </summary>
        static void PopulateSpectrumDataEntities(LantariaComboBox comboBox, ProcessingBlock processingBlock)
        {
            comboBox.ListBoxItems.Clear();
            if (processingBlock != null)
            {
                var spectrumEntities = from d in processingBlock.GetEntities<XmcSpectrumDataEntity>().Values where d.MeasurementMode == XmcMeasurementMode.Principal select d;
                foreach (XmcSpectrumDataEntity m in spectrumEntities)
                {
                    // Tag keeps the entity itself while Text shows only its name. Two entities
                    // with the same name therefore stay distinct items.
                    var item = new Nevron.UI.WinForm.Controls.NListBoxItem { Text = m.Name, Tag = m };
                    comboBox.ListBoxItems.Add(item);
                }
            }
        }
    }
}
