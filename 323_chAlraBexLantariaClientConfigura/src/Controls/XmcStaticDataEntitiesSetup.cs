/*
 * A WinForms control that shows each static data entity of an XmcExtractionProcessing as a tab and
 * edits the selected entity in one embedded XmcStaticDataEntitySetup. A trailing untitled tab
 * creates a new entity when clicked. Setting ExtractionProcessing removes the old entity tabs and
 * builds one tab per entity; selecting a tab rebinds the editor to the entity stored in that tab's
 * Tag. The control also acts as the editor's context: UpdateDataEntity may replace the current
 * entity with an object of another class and rewire its inputs. Model writes go through
 * check-and-set helpers that set Helper.HasChanges only when a value differs. Adding and closing
 * tabs depend on the configurator role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    public class XmcStaticDataEntitiesSetup : UserControl, IXmcStaticDataEntitySetupContext
    {
        #region Types

        /// <summary>
        /// Factory that CheckAndChangeType calls only when the current entity is not already of the
        /// wanted class; the out variance lets a lambda that builds a concrete entity be passed
        /// directly.
        /// </summary>
        private delegate TEntity EntityCreator<out TEntity>()
            where TEntity : XmcMachineStaticDataEntity;

        #endregion

        #region Fields

        /// <summary>
        /// The add tab is created once and compared by reference. It has no Tag, which is how
        /// UnbindControl and OnCloseTabClick tell it apart from entity tabs.
        /// </summary>
        private readonly LantariaTab m_addTab;
        /// <summary>
        /// Model being edited; while it is null, BindControl adds no entity tabs and clicks on the
        /// add tab are ignored.
        /// </summary>
        private XmcExtractionProcessing m_extractionProcessing;
        /// <summary>
        /// Entity currently bound to the embedded editor; set by Bind, cleared by Unbind, and
        /// swapped for a new object when CheckAndChangeType changes its class.
        /// </summary>
        private XmcMachineStaticDataEntity m_currentEntity;
        /// <summary>
        /// Cached result of the role check in UpdateIsAddOrDeleteAllowed; RefreshPaneVisibility
        /// reads it to decide whether the close button is enabled.
        /// </summary>
        private bool m_isAddOrDeleteAllowed = true;

        private System.ComponentModel.IContainer components;
        private LantariaTabStrip m_tabStrip;
        private Panel m_pnlMain;
        private XmcStaticDataEntitySetup m_staticDataEntitySetup;

        #endregion//Fields

        #region Constructors

        /// <summary>
        ///     Default constructor.
        /// </summary>
        public XmcStaticDataEntitiesSetup()
        {
            this.InitializeComponent();

            m_addTab = new LantariaTab(string.Empty, null, 0);
            m_tabStrip.Tabs.Add(m_addTab);

            // Both assignments are static, so they apply to every EnumerationItem of these two
            // enum types in the process, not only to this control.
            var resourceManager = new System.Resources.ResourceManager(typeof(Properties.Resources));

            EnumerationItem<DataAndOutputType>.ResourceManager = resourceManager;
            EnumerationItem<AveragingType>.ResourceManager = resourceManager;
        }
        #endregion

        #region Properties
        #endregion //Properties

        #region Overrides
        #endregion //Overrides

        #region Methods

        #region Interface IXmcStaticDataEntitySetupContext 

        /// <summary>
        /// The valid types depend on m_extractionProcessing, so the list reflects whichever model
        /// was assigned last.
        /// </summary>
        public List<EnumerationItem<DataAndOutputType>> GetAvailableDataAndOutputTypes()
        {
            return XmcHelper.GetValidDataAndOutputTypes(m_extractionProcessing);
        }

        /// <summary>
        /// The as cast turns any entity that is not a machine entity into null before it reaches
        /// the helper.
        /// </summary>
        public DataAndOutputType GetDataAndOutputType(XmcStaticDataEntity entity)
        {
            return XmcHelper.GetDataAndOutputType(entity as XmcMachineStaticDataEntity);
        }

        public IEnumerable<AveragingType> GetValidAveragingTypes(DataAndOutputType dataAndOutputType, bool isFrequencyDomainExtraction)
        {
            return XmcHelper.GetValidAveragingTypes(dataAndOutputType, isFrequencyDomainExtraction);
        }

        public AveragingType GetAveragingType(XmcStaticDataEntity entity)
        {
            return XmcHelper.GetAveragingType(entity as XmcMachineStaticDataEntity);
        }

        /// <summary>
        /// Brings a scalar entity's magnitude input, phase input and output data type into line
        /// with its extraction. Vector, frequency line and phasor entities are accepted unchanged;
        /// any other type throws NotSupportedException. For frequency domain extractions, a missing
        /// magnitude input marks a phase-only scalar, and a magnitude input equal to
        /// OutputFrequency marks a frequency scalar.
        /// </summary>
        public void CheckAndUpdateEntity(XmcStaticDataEntity entity)
        {
            if (entity is XmcMachineScalarDataEntity scalarEntity)
            {
                if (scalarEntity.Extraction is XmcFrequencyDomainExtraction frequencyDomainExtraction)
                {
                    if (scalarEntity.MagnitudeInput == null)
                    {
                        CheckAndSetMagnitudeInput(scalarEntity, null);
                        CheckAndSetPhaseInput(scalarEntity, frequencyDomainExtraction.OutputPhase);
                        CheckAndSetOutputDataType(scalarEntity, XmcStaticDataEntityOutputDataType.Phase);
                    }
                    else if (scalarEntity.MagnitudeInput.Equals(frequencyDomainExtraction.OutputFrequency))
                    {
                        CheckAndSetPhaseInput(scalarEntity, null);
                        CheckAndSetOutputDataType(scalarEntity, XmcStaticDataEntityOutputDataType.Magnitude);
                    }
                    else
                    {
                        // A set phase input forces it to OutputPhase. A magnitude input pointing
                        // at the phase output is then cleared, and the output type follows what
                        // remains. Example: magnitude = OutputPhase gives magnitude null and
                        // output Phase; magnitude = OutputAmplitude gives output Magnitude.
                        if (scalarEntity.PhaseInput != null)
                        {
                            CheckAndSetPhaseInput(scalarEntity, frequencyDomainExtraction.OutputPhase);

                            if (scalarEntity.MagnitudeInput.Equals(frequencyDomainExtraction.OutputPhase))
                            {
                                scalarEntity.MagnitudeInput = null;
                                Helper.HasChanges = true;
                            }

                            if (scalarEntity.MagnitudeInput != null && scalarEntity.MagnitudeInput.Equals(frequencyDomainExtraction.OutputAmplitude) && scalarEntity.OutputDataType != XmcStaticDataEntityOutputDataType.Magnitude)
                            {
                                scalarEntity.OutputDataType = XmcStaticDataEntityOutputDataType.Magnitude;
                                Helper.HasChanges = true;
                            }

                            if (scalarEntity.MagnitudeInput == null && scalarEntity.OutputDataType != XmcStaticDataEntityOutputDataType.Phase)
                            {
                                scalarEntity.OutputDataType = XmcStaticDataEntityOutputDataType.Phase;
                                Helper.HasChanges = true;
                            }
                        }
                        else
                        {
                            // Without a phase input, the entity is treated as a plain amplitude
                            // scalar.
                            CheckAndSetMagnitudeInput(scalarEntity, frequencyDomainExtraction.OutputAmplitude);
                            CheckAndSetOutputDataType(scalarEntity, XmcStaticDataEntityOutputDataType.Magnitude);
                        }
                    }
                }
                else
                {
                    // Extractions that are not frequency domain feed the magnitude from their
                    // first output, so Outputs needs at least one element here.
                    CheckAndSetMagnitudeInput(scalarEntity, scalarEntity.Extraction.Outputs[0]);
                    CheckAndSetPhaseInput(scalarEntity, null);
                    CheckAndSetOutputDataType(scalarEntity, XmcStaticDataEntityOutputDataType.Magnitude);
                }
            }
            else if (!(entity is XmcMachineVectorDataEntity
                || entity is XmcMachineFrequencyLineDataEntity
                || entity is XmcMachinePhasorDataEntity))
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Applies the chosen data/output type and averaging type to m_currentEntity. The switch
        /// runs only when either value differs from what XmcHelper derives from the entity. Each
        /// branch first ensures the right entity class through CheckAndChangeType, which can
        /// replace m_currentEntity, and then sets its inputs. Unlisted combinations throw
        /// NotSupportedException. AveragingEnabled is synchronised afterwards in every case.
        /// </summary>
        public void UpdateDataEntity(DataAndOutputType dataAndOutputType, AveragingType averagingType)
        {
            // The extraction is read from the entity as it was before any replacement, and that
            // extraction drives all input choices below.
            var extraction = m_currentEntity.Extraction;
            if (m_currentEntity == null
                || XmcHelper.GetDataAndOutputType(m_currentEntity) != dataAndOutputType
                || XmcHelper.GetAveragingType(m_currentEntity) != averagingType)
            {
                switch (dataAndOutputType)
                {
                    case DataAndOutputType.ScalarAmplitude:
                    case DataAndOutputType.ScalarPhase:
                    case DataAndOutputType.ScalarFrequency:
                    {
                        // The lambda runs only when the current entity is not already a scalar
                        // entity.
                        var entity = CheckAndChangeType(ref m_currentEntity, () => new XmcMachineScalarDataEntity());

                        if (extraction is XmcFrequencyDomainExtraction frequencyDomainExtraction)
                        {
                            // Amplitude reads OutputAmplitude, and with complex averaging it also
                            // reads OutputPhase. Phase reads OutputPhase, and with complex
                            // averaging it also reads OutputAmplitude. Example: ScalarPhase with
                            // Complex yields phase = OutputPhase, magnitude = OutputAmplitude and
                            // output type Phase.
                            switch (dataAndOutputType)
                            {
                                case DataAndOutputType.ScalarAmplitude:
                                    CheckAndSetMagnitudeInput(entity, frequencyDomainExtraction.OutputAmplitude);
                                    CheckAndSetOutputDataType(entity, XmcStaticDataEntityOutputDataType.Magnitude);

                                    switch (averagingType)
                                    {
                                        case AveragingType.None:
                                        case AveragingType.Algebraic:
                                            CheckAndSetPhaseInput(entity, null);
                                            break;
                                        case AveragingType.Complex:
                                            CheckAndSetPhaseInput(entity, frequencyDomainExtraction.OutputPhase);
                                            break;
                                        default:
                                            throw new NotSupportedException();
                                    }
                                    break;
                                case DataAndOutputType.ScalarPhase:
                                    CheckAndSetPhaseInput(entity, frequencyDomainExtraction.OutputPhase);
                                    CheckAndSetOutputDataType(entity, XmcStaticDataEntityOutputDataType.Phase);

                                    switch (averagingType)
                                    {
                                        case AveragingType.None:
                                        case AveragingType.Algebraic:
                                            CheckAndSetMagnitudeInput(entity, null);
                                            break;
                                        case AveragingType.Complex:
                                            CheckAndSetMagnitudeInput(entity, frequencyDomainExtraction.OutputAmplitude);
                                            break;
                                        default:
                                            throw new NotSupportedException();
                                    }
                                    break;
                                default:
                                    // Reached only for ScalarFrequency, which reads
                                    // OutputFrequency and accepts only None or Algebraic
                                    // averaging.
                                    CheckAndSetMagnitudeInput(entity, frequencyDomainExtraction.OutputFrequency);
                                    CheckAndSetOutputDataType(entity, XmcStaticDataEntityOutputDataType.Magnitude);

                                    switch (averagingType)
                                    {
                                        case AveragingType.Algebraic:
                                        case AveragingType.None:
                                            CheckAndSetPhaseInput(entity, null);
                                            break;
                                        default:
                                            throw new NotSupportedException();
                                    }
                                    break;
                            }
                        }
                        else if (dataAndOutputType == DataAndOutputType.ScalarAmplitude
                            && (averagingType == AveragingType.None || averagingType == AveragingType.Algebraic))
                        {
                            CheckAndSetMagnitudeInput(entity, extraction.Outputs[0]);
                            CheckAndSetPhaseInput(entity, null);
                            CheckAndSetOutputDataType(entity, XmcStaticDataEntityOutputDataType.Magnitude);
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }
                    }
                        break;
                    case DataAndOutputType.VectorAmplitudePhase:
                        {
                            // Apart from the class change, nothing is written for a vector entity;
                            // the switch only rejects Algebraic and unknown averaging.
                            var entity = CheckAndChangeType(ref m_currentEntity, () => new XmcMachineVectorDataEntity());

                            switch (averagingType)
                            {
                                case AveragingType.None:
                                case AveragingType.Complex:
                                    break;
                                default:
                                    throw new NotSupportedException();
                            }
                        }
                        break;
                    case DataAndOutputType.FrequencyLineAmplitudeFrequency:
                    {
                        var entity = CheckAndChangeType(ref m_currentEntity, () => new XmcMachineFrequencyLineDataEntity());

                        // ComplexAveraging is true exactly when Complex averaging is chosen; None
                        // and Algebraic both clear it.
                        switch (averagingType)
                        {
                            case AveragingType.None:
                            case AveragingType.Algebraic:
                                if (entity.ComplexAveraging)
                                {
                                    entity.ComplexAveraging = false;
                                    Helper.HasChanges = true;
                                }
                                break;
                            case AveragingType.Complex:
                                if (!entity.ComplexAveraging)
                                {
                                    entity.ComplexAveraging = true;
                                    Helper.HasChanges = true;
                                }
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                    }
                        break;
                    case DataAndOutputType.PhasorAmplitudePhaseFrequency:
                    {
                        var entity = CheckAndChangeType(ref m_currentEntity, () => new XmcMachinePhasorDataEntity());

                        switch (averagingType)
                        {
                            case AveragingType.None:
                            case AveragingType.Complex:
                                //averaging type does not really have an influence for the phasor
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                    }
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }

            // AveragingEnabled is true for every averaging type except None. It is written even
            // when the switch above was skipped.
            if (m_currentEntity.AveragingEnabled != (averagingType != AveragingType.None))
            {
                m_currentEntity.AveragingEnabled = averagingType != AveragingType.None;
                Helper.HasChanges = true;
            }
        }

        public string BuildAutomaticName(XmcStaticDataEntity entity)
        {
            return XmcHelper.BuildAutomaticName(entity as XmcMachineStaticDataEntity);
        }

        /// <summary>
        /// Both accessors accept only machine entities: null throws ArgumentNullException and any
        /// other entity type throws InvalidOperationException.
        /// </summary>
        public bool UseCustomFullDisplayValues(XmcStaticDataEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (!(entity is XmcMachineStaticDataEntity))
            {
                throw new InvalidOperationException();
            }

            return ((XmcMachineStaticDataEntity)entity).UseCustomFullDisplayValues;
        }

        public void SetUseCustomFullDisplayValue(XmcStaticDataEntity entity, bool value)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (!(entity is XmcMachineStaticDataEntity))
            {
                throw new InvalidOperationException();
            }

            ((XmcMachineStaticDataEntity)entity).UseCustomFullDisplayValues = value;
        }

        #endregion //Interface IXmcStaticDataEntitySetupContext 

        /// <summary>
        /// Returns the entity as is when it already has type TEntity. Otherwise it replaces the
        /// entity in this order: unbind the editor and the tab title from the old object, delete
        /// it, create the new one, copy shared settings from the old object, add the new one to
        /// Entities, bind it, then store it in the ref argument. The selected tab is reused, so its
        /// Name binding and Tag move to the new object.
        /// </summary>
        private TEntity CheckAndChangeType<TEntity>(ref XmcMachineStaticDataEntity entity, EntityCreator<TEntity> creator)
            where TEntity : XmcMachineStaticDataEntity
        {
            var oldEntity = entity;
            if (!(oldEntity is TEntity result))
            {
                if (oldEntity != null)
                {
                    m_staticDataEntitySetup.Unbind(oldEntity);
                    Binder.Unbind(oldEntity, nameof(XmcMachineStaticDataEntity.Name), m_tabStrip.SelectedTab);
                    m_tabStrip.SelectedTab.Tag = null;
                }

                if (oldEntity != null)
                {
                    Helper.DeleteObject(oldEntity);
                }

                result = creator();

                if (oldEntity != null)
                {
                    // Copying happens after creation and before the automatic name is built, so
                    // the name reflects the copied settings and the new class.
                    XmcHelper.CopyMachineStaticDataEntity(result, oldEntity);
                }

                m_extractionProcessing.Entities.Add(result);
                // Bind also sets m_currentEntity; when the caller passes ref m_currentEntity, the
                // next line writes the same field with the same object.
                this.Bind(result);

                entity = result;

                Helper.HasChanges = true;

                if (m_staticDataEntitySetup.IsAutoNaming)
                {
                    result.Name = XmcHelper.BuildAutomaticName(result);
                }

                Binder.Bind(result, nameof(XmcMachineStaticDataEntity.Name), m_tabStrip.SelectedTab);
                m_tabStrip.SelectedTab.Tag = result;
            }

            return result;
        }

        /// <summary>
        /// Null-aware comparison: both null or equal leaves the entity untouched. A null output
        /// clears an existing input, and any other difference assigns the new output and flags a
        /// change.
        /// </summary>
        private static void CheckAndSetMagnitudeInput(XmcMachineScalarDataEntity entity, XmcExtractionOutput output)
        {
            if ((entity.MagnitudeInput == null && output != null)
                || (entity.MagnitudeInput != null && (output == null || !entity.MagnitudeInput.Equals(output))))
            {
                entity.MagnitudeInput = output;
                Helper.HasChanges = true;
            }
        }

        private static void CheckAndSetPhaseInput(XmcMachineScalarDataEntity entity, XmcExtractionOutput output)
        {
            if ((entity.PhaseInput == null && output != null)
                || (entity.PhaseInput != null && (output == null || !entity.PhaseInput.Equals(output))))
            {
                entity.PhaseInput = output;
                Helper.HasChanges = true;
            }
        }

        private static void CheckAndSetOutputDataType(XmcMachineScalarDataEntity entity, XmcStaticDataEntityOutputDataType outputDataType)
        {
            if (entity.OutputDataType != outputDataType)
            {
                entity.OutputDataType = outputDataType;
                Helper.HasChanges = true;
            }
        }
        #endregion

        #region Events
        #endregion

        /// <summary>
        /// Assigning a different model first removes all entity tabs and bindings, then creates
        /// tabs for the new one; assigning the same instance does nothing.
        /// </summary>
        public XmcExtractionProcessing ExtractionProcessing
        {
            get { return m_extractionProcessing; }
            set
            {
                if (value != m_extractionProcessing)
                {
                    UnbindControl();
                    m_extractionProcessing = value;
                    BindControl();
                }
            }
        }

        public void RegisterControls(IControlsManager controlsManager)
        {
            if (controlsManager == null)
            {
                throw new ArgumentNullException(nameof(controlsManager));
            }

            m_staticDataEntitySetup.RegisterControls(controlsManager);
        }

        /// <summary>
        /// The role flag is refreshed before the embedded editor applies its own rights.
        /// </summary>
        public void ApplyAccessRights()
        {
            UpdateIsAddOrDeleteAllowed();

            m_staticDataEntitySetup.ApplyAccessRights();
        }

        public void NotifyPhysicalValueChanged()
        {
            m_staticDataEntitySetup.NotifyPhysicalValueChanged();
        }

        #region Private methods

        /// <summary>
        /// SetContext runs before tabs are added. AddTab selects each new tab, so after the loop
        /// the last entity's tab is selected, and RefreshPaneVisibility binds it or hides the
        /// panel.
        /// </summary>
        private void BindControl()
        {
            if (m_extractionProcessing != null)
            {
                m_staticDataEntitySetup.SetContext(this);

                foreach (var entity in m_extractionProcessing.Entities)
                {
                    AddTab(entity);
                }
            }

            RefreshPaneVisibility();
        }

        private void UnbindControl()
        {
            var tabs = m_tabStrip.Tabs.ToArray();

            // The selection handler is detached while tabs are removed so that removals do not run
            // RefreshPaneVisibility; it is reattached afterwards.
            m_tabStrip.SelectedIndexChanged -= OnSelectedTabChanged;
            foreach (var tab in tabs)
            {
                // Only tabs with a Tag are removed, so the add tab stays in the strip.
                if (tab.Tag != null)
                {
                    Binder.Unbind(tab.Tag, nameof(XmcMachineStaticDataEntity.Name), tab);
                    m_tabStrip.Tabs.Remove(tab);
                }
            }
            Unbind();
            m_tabStrip.SelectedIndexChanged += OnSelectedTabChanged;

            m_staticDataEntitySetup.ClearContext();
        }

        /// <summary>
        /// A null entity leaves the editor unbound, but the add/delete permission is still
        /// recomputed.
        /// </summary>
        private void Bind(XmcMachineStaticDataEntity entity)
        {
            if (entity != null)
            {
                m_staticDataEntitySetup.Bind(entity);

                m_currentEntity = entity;
            }

            UpdateIsAddOrDeleteAllowed();
        }

        private void Unbind()
        {
            if (m_currentEntity != null)
            {
                m_staticDataEntitySetup.Unbind(m_currentEntity);

                m_currentEntity = null;
            }
        }

        /// <summary>
        /// The new tab goes just before the add tab, which sits last. Example: tabs [A, +] with
        /// Count 2 insert at index 1, giving [A, new, +]. When the add tab is absent, the new tab
        /// is appended.
        /// </summary>
        private void AddTab(XmcMachineStaticDataEntity entity)
        {
            var tab = new LantariaTab(string.Empty, null, -1) { Tag = entity };

            Binder.Bind(entity, "Name", tab);

            if (m_tabStrip.Tabs.Contains(m_addTab))
            {
                m_tabStrip.Tabs.Insert(Math.Max(0, m_tabStrip.Tabs.Count - 1), tab);
            }
            else
            {
                m_tabStrip.Tabs.Add(tab);
            }

            m_tabStrip.SelectedTab = tab;
        }

        /// <summary>
        /// New entities always start as scalar entities and are added through AddChild on the
        /// model.
        /// </summary>
        private void AddNewEntity()
        {
            XmcMachineStaticDataEntity entity = new XmcMachineScalarDataEntity();
            this.ExtractionProcessing.AddChild(entity);
            AddTab(entity);
            Helper.HasChanges = true;
        }

        /// <summary>
        /// The role name is built from the configuration source prefix and the Configurator role.
        /// The add tab is added or removed to match, and the close button stays disabled while the
        /// add tab is selected.
        /// </summary>
        private void UpdateIsAddOrDeleteAllowed()
        {
            m_isAddOrDeleteAllowed = LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Configurator.ToString()));

            if (m_isAddOrDeleteAllowed && !m_tabStrip.Tabs.Contains(m_addTab))
            {
                m_tabStrip.Tabs.Add(m_addTab);
            }
            else if (!m_isAddOrDeleteAllowed && m_tabStrip.Tabs.Contains(m_addTab))
            {
                m_tabStrip.Tabs.Remove(m_addTab);
            }

            m_tabStrip.HasClose = m_isAddOrDeleteAllowed && m_tabStrip.SelectedTab != m_addTab;
        }

        /// <summary>
        /// The role is checked again at click time, and a click on the add tab needs a loaded model
        /// before it creates an entity.
        /// </summary>
        private void OnTabStripClick(object sender, EventArgs e)
        {
            if (e is MouseEventArgs mouseEventArgs)
            {
                var tab = m_tabStrip.Tabs.TabFromPoint(mouseEventArgs.Location);
                if (m_extractionProcessing != null && tab == m_addTab)
                {
                    if (LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Configurator.ToString())))
                    {
                        this.AddNewEntity();
                    }
                }
            }
        }

        /// <summary>
        /// Only the entity behind the closed tab is deleted and the change flagged here. If the
        /// selected tab then carries no entity and other tabs exist, selection moves to the
        /// second-to-last tab, which is the one before the trailing add tab.
        /// </summary>
        private void OnCloseTabClick(object sender, EventArgs e)
        {
            if (m_tabStrip.LantariaTabInDeletion.Tag is XmcMachineStaticDataEntity entity)
            {
                Helper.DeleteObject(entity);
                Helper.HasChanges = true;

                if (m_tabStrip.SelectedTab.Tag == null && m_tabStrip.Tabs.Count > 1)
                {
                    m_tabStrip.SelectedTab = m_tabStrip.Tabs[m_tabStrip.Tabs.Count - 2];
                }
            }
        }

        private void OnSelectedTabChanged(object sender, EventArgs e)
        {
            RefreshPaneVisibility();
        }

        /// <summary>
        /// For an entity tab, the panel is shown and the editor is moved from the previous entity
        /// to the tab's Tag. A missing selection or the add tab hides the panel and disables
        /// closing.
        /// </summary>
        private void RefreshPaneVisibility()
        {
            var tab = m_tabStrip.SelectedTab;
            if (tab != null && tab != m_addTab)
            {
                m_tabStrip.HasClose = m_isAddOrDeleteAllowed;
                m_pnlMain.Visible = true;
                this.Unbind();
                Bind(tab.Tag as XmcMachineStaticDataEntity);
                m_tabStrip.HasClose = m_isAddOrDeleteAllowed;
            }
            else
            {
                m_pnlMain.Visible = false;
                m_tabStrip.HasClose = false;
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container before the base control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The tab strip's selection, close-button and click events are wired here
        /// once, and UnbindControl temporarily detaches only the selection handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmcStaticDataEntitiesSetup));
            this.m_pnlMain = new System.Windows.Forms.Panel();
            this.m_staticDataEntitySetup = new XmcStaticDataEntitySetup();
            this.m_tabStrip = new ch.AlraBex.Lantaria.Controls.LantariaTabStrip();
            this.m_pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Controls.Add(this.m_staticDataEntitySetup);
            resources.ApplyResources(this.m_pnlMain, "m_pnlMain");
            this.m_pnlMain.Name = "m_pnlMain";
            // 
            // m_staticDataEntitySetup
            // 
            resources.ApplyResources(this.m_staticDataEntitySetup, "m_staticDataEntitySetup");
            this.m_staticDataEntitySetup.Name = "m_staticDataEntitySetup";
            // 
            // m_tabStrip
            // 
            this.m_tabStrip.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.m_tabStrip, "m_tabStrip");
            this.m_tabStrip.HasArrows = true;
            this.m_tabStrip.HasClose = true;
            this.m_tabStrip.Name = "m_tabStrip";
            this.m_tabStrip.Selectable = true;
            this.m_tabStrip.SelectedIndex = -1;
            this.m_tabStrip.SelectedTab = null;
            this.m_tabStrip.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabChanged);
            this.m_tabStrip.ButtonCloseClicked += new Nevron.UI.WinForm.Controls.NTabEventHandler(this.OnCloseTabClick);
            this.m_tabStrip.Click += new System.EventHandler(this.OnTabStripClick);
            // 
            // XmcStaticDataEntitiesSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_tabStrip);
            this.MinimumSize = new System.Drawing.Size(650, 650);
            this.Name = "XmcStaticDataEntitiesSetup";
            this.m_pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
