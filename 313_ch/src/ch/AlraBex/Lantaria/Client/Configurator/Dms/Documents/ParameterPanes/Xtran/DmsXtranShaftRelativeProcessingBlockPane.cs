/*
 * Edits one DmsXtranShaftRelativeProcessingBlock in a pane with a Main Path tab and a Secondary
 * Path tab. The constructor sets how each list shows its items and gives the shared setup controls
 * their choices and labels. BindParameters then fetches the block and fills the input channel
 * list, the speed reference candidates and the low-pass frequencies. It hides the secondary tab
 * for a DmsXstatModule and calls the base binding last, so the lists are filled first.
 * RegisterControls links each editor to a property path, dotted for secondary path members.
 */
using System.ComponentModel;
using System.Linq;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Forms;
using PublicResources = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    [ToolboxItem(false)]
    public partial class DmsXtranShaftRelativeProcessingBlockPane : ParameterBasePane
    {
        
        #region readonly Fields

        /// <summary>
        /// Built once in the constructor and reused on every bind. PopulateSelectionTreeListDialog
        /// casts its Model back to
        /// ConfigurationSelectionTreeListModel&lt;DmsXtranScalarDataEntity&gt;, so
        /// BuildSelectionTreeListDialog must keep that model type or the cast throws.
        /// </summary>
        private readonly SelectionTreeListDialog m_speedReferenceSelectionTreeListDialog;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor de <see cref="DmsXtranShaftRelativeProcessingBlockPane"/>
        /// </summary>
        public DmsXtranShaftRelativeProcessingBlockPane()
        {
            InitializeComponent();

            // Channels are shown by their Name; the items themselves are set later, per block, in
            // PopulateCbxInputChannel.
            m_cbxInputChannel.Initialize<DmsXtranDynamicInputChannel>(c => c.Name);
            m_speedReferenceSelectionTreeListDialog = BuildSelectionTreeListDialog();
            m_speedReferenceSelectionTreeListDialog.Text = PublicResources.ProcessingBlockPane_SpeedReferenceSelectionBoxTitle;

            //Configuration SelectionTreeListBox
            m_lantariaSelectionTreeListBoxSpeedReference.Initialize<IDataEntity>(ed => ed == null ? PublicResources.ProcessingBlockPane_None
                : ed.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null));
            // The box and the field hold the same dialog instance, so the items that
            // PopulateSelectionTreeListDialog writes into the field's model are the ones this box
            // offers.
            m_lantariaSelectionTreeListBoxSpeedReference.Properties.Dialog = m_speedReferenceSelectionTreeListDialog;

            m_bandFilteringSetupMainPath.Initialize(DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation, 
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_LowPassFilterFrequency_Group, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_HighPassFilterFrequency_Group
                , global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_FilterFrequencyConstraint_Group, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_LowPassFilterFrequency_Label
                , global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_LowPassFilterCutOffAttenuation_Label, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_LowPassFilterState_Label
                , global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_HighPassFilterFrequency_Label, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_HighPassFilterState_Label);

            // Only the display text is set here; the choices are filled at bind time.
            m_cbxSecondaryPathLowPassFilterFrequency.Initialize<PhysicalValue>(v => v.ToString());
            
            // The waveform and spectrum setups both receive the same PossibleFftLineCount choices
            // and the same path, "SecondaryPath.FftLineCount".
            m_waveformDataEntitySetupSecondaryPath.Initialize(DmsXtranShaftRelativeProcessingBlockSecondaryPath.PossibleFftLineCount,
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.WaveformSetup_Waveform_Label, nameof(DmsXtranShaftRelativeProcessingBlock.SecondaryPath) + "." + nameof(DmsXtranShaftRelativeProcessingBlockSecondaryPath.FftLineCount),
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.WaveformSetup_FftLineCount_Label);

            m_spectrumDataEntitySetupSecondaryPath.Initialize(DmsXtranShaftRelativeProcessingBlockSecondaryPath.PossibleFftLineCount,
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.SpectrumSetup_Spectrum_Label, nameof(DmsXtranShaftRelativeProcessingBlock.SecondaryPath) + "." + nameof(DmsXtranShaftRelativeProcessingBlockSecondaryPath.FftLineCount),
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.SpectrumSetup_Format_Label, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.SpectrumSetup_FrequencyRange_Label, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.SpectrumSetup_Frequency_Label);

        }
        #endregion

        #region Inherited Methods

        protected override void BindParameters()
        {
            DmsXtranShaftRelativeProcessingBlock processingBlock = GetObject<DmsXtranShaftRelativeProcessingBlock>();

            PopulateCbxInputChannel(processingBlock);
            PopulateSelectionTreeListDialog(processingBlock);
            PopulateCbxSecondaryPathLowPassFilterFrequency();

            // A DmsXstatModule hides the secondary tab; any other module type shows it. Its
            // controls stay registered in RegisterControls either way.
            bool isOriginalModule = processingBlock.Module is DmsXstatModule;


            m_tabpageSecondaryPath.PageVisible = !isOriginalModule;

            base.BindParameters();
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, nameof(DmsXtranShaftRelativeProcessingBlock.Name));
            ControlsManager.RegisterControl(m_txtDescription, nameof(DmsXtranShaftRelativeProcessingBlock.Description));
            // This and the secondary path state box are the only registrations that pass role
            // arguments.
            ControlsManager.RegisterControl(m_edbState, nameof(DmsXtranShaftRelativeProcessingBlock.IsDisabled), LantariaRole.Any, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxInputChannel, nameof(DmsXtranShaftRelativeProcessingBlock.InputChannel));
            ControlsManager.RegisterControl(m_lantariaSelectionTreeListBoxSpeedReference, nameof(DmsXtranShaftRelativeProcessingBlock.SpeedReference));
            // The band filtering control registers its own inner editors, so its property paths
            // are not listed here.
            m_bandFilteringSetupMainPath.RegisterControls(ControlsManager);
            // The nameof pieces join to "SecondaryPath.LowPassFilterFrequency", a dotted path into
            // the nested secondary path object; renaming either property updates the string.
            ControlsManager.RegisterControl(m_cbxSecondaryPathLowPassFilterFrequency, nameof(DmsXtranShaftRelativeProcessingBlock.SecondaryPath) + "." + nameof(DmsXtranShaftRelativeProcessingBlockSecondaryPath.LowPassFilterFrequency));
            ControlsManager.RegisterControl(m_edbSecondaryPathState, nameof(DmsXtranShaftRelativeProcessingBlock.SecondaryPath) + "." + nameof(DmsXtranShaftRelativeProcessingBlockSecondaryPath.IsDisabled), LantariaRole.Any, LantariaRole.Admin);
            m_spectrumDataEntitySetupSecondaryPath.RegisterControls(ControlsManager);
            m_waveformDataEntitySetupSecondaryPath.RegisterControls(ControlsManager);
        }
        #endregion

        #region PopulateMethods

        private void PopulateCbxInputChannel(DmsXtranShaftRelativeProcessingBlock processingBlock)
        {
            // Only channels of the block's own Module are listed, and Module is used without a
            // null check.
            var items = processingBlock.Module.InputChannels.AsReadOnly();
            m_cbxInputChannel.SetItems(items);
        }

        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var dialog = new SelectionTreeListDialog();
            // Single selection with no check boxes, limited to DmsXtranScalarDataEntity items in
            // the Hardware view. The method is static and reads no pane state.
            dialog.Model = new ConfigurationSelectionTreeListModel<DmsXtranScalarDataEntity>(dialog, ConfigurationView.Hardware)
            {
                MultiSelect = false,
                ShowCheckBoxes = false
            };

            return dialog;
        }

        /// <summary>
        /// Only Module is read, so the base type is enough. For example, tacho block A extracts
        /// scalars s1 and s2, and tacho block B extracts s2 and a non-scalar w. The query gives
        /// [null, s1, s2]: w is removed by OfType and the second s2 by Union.
        /// </summary>
        private void PopulateSelectionTreeListDialog(DmsXtranProcessingBlock processingBlock)
        {
            // The leading null entry lets the user pick no speed reference; the None label in the
            // constructor renders it. Union also drops duplicate data entities, and the inner
            // OfType keeps only scalar entities from the tacho blocks' extractions.
            var items =  new DmsXtranScalarDataEntity[] { null }.Union(processingBlock.Module.ProcessingBlocks.OfType<DmsXtranTachoProcessingBlock>().SelectMany(pb => pb.Extraction.DataEntities).OfType<DmsXtranScalarDataEntity>()).ToArray();

            ((ConfigurationSelectionTreeListModel<DmsXtranScalarDataEntity>)m_speedReferenceSelectionTreeListDialog.Model).Items = items;
        }

        private void PopulateCbxSecondaryPathLowPassFilterFrequency()
        {
            // The choices come from a static list on the secondary path type, so every bind offers
            // the same frequencies whatever the block.
            m_cbxSecondaryPathLowPassFilterFrequency.SetItems(DmsXtranShaftRelativeProcessingBlockSecondaryPath.PossibleLowPassFilterFrequencies);
        }

        #endregion
    }
}
