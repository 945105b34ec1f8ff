/*
 * View model of an RLC-16 logical function diagram: it creates gate models for dropped shapes and
 * links input gates to MPC4 boolean entities through a configuration-node browser dialog. The
 * browser's selector admits only MPC4 logical-function boolean entities on an MPC4 device not
 * already linked to another input gate. A chosen entity is stored on the gate only when the
 * bus-usage helper accepts it, inside an undo/redo transaction; otherwise an error box is shown.
 * Input selection is reached either right after a voting input gate is dropped or by left-clicking
 * an existing input gate.
 */
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.CommonConfigurationNodeBrowser;
using System.Windows.Controls;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Common.Windows.Extension;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction;
using ch.AlraBex.Lantaria.Localization.Clients;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Localization;
using DevExpress.Mvvm;
using DevExpress.Xpf.Diagram;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.DeviceView
{
    /// <summary>
    /// View model of the RLC-16 logical function view.
    /// </summary>
    public class Rlc16LogicalFunctionViewModel : LantariaViewModel
    {
        /// <summary>
        /// Resolved from the Prism service provider in the constructor and used for the browser
        /// dialog and error boxes.
        /// </summary>
        private readonly IDialogService _dialogService;

        #region Properties

        /// <summary>
        /// Get or sets the logical function.
        /// </summary>
        public Rlc16LogicalFunction LogicalFunction
        {
            get => GetValue<Rlc16LogicalFunction>();
            set => SetValue(value);
        }

        public DelegateCommand<DiagramDiagramItemAddingEventArgs> AddGateCommand { get; set; }

        public string Title => LogicalFunction.Name;
    
        public DelegateCommand<MouseButtonEventArgs> UpdateBooleanEntityCommand { get; set; }


        /// <summary>
        /// A new list is built on each access: the data-entity-level node types plus BooleanEntity,
        /// so the browser can show boolean entities.
        /// </summary>
        public static IEnumerable<ConfigurationNodeType> DisplayedNodeTypes =>
            new List<ConfigurationNodeType>(ConfigurationNodeHierarchicalFilters.DataEntityLevelDisplayedNodeTypes)
            {
                ConfigurationNodeTypeProvider.BooleanEntity
            };

        

        #endregion
        public Rlc16LogicalFunctionViewModel(Rlc16LogicalFunction logicalFunction)
        {
            LogicalFunction = logicalFunction;
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
            AddGateCommand = new DelegateCommand<DiagramDiagramItemAddingEventArgs>(OnAddGate);
            UpdateBooleanEntityCommand = new DelegateCommand<MouseButtonEventArgs>(OnUpdateBooleanEntity);
        }

        /// <summary>
        /// Returns true only for an MPC4 logical-function boolean entity whose device is MPC4 and
        /// no other input gate uses it. Example: gate A linked to device D1, gate B empty; for B, a
        /// D1 node gives false, while for A it gives true because A itself is excluded, so A can
        /// reselect on its own device.
        /// </summary>
        public bool InputBrowserTargetNodeSelector(LogicalFunctionInputGate inputGate, IConfigurationNode configurationNode)
        {
            if (LogicalFunction != null)
            {
                // RLC-16 logical function can only be linked to an MPC4 GDI inputs
                if (configurationNode is Mpc4g2LogicalFunctionBooleanEntity mpc4LogicalFunctionBooleanEntity)
                {
                    // An MPC4 module can only be linked to one input gate
                    if (mpc4LogicalFunctionBooleanEntity.Device.Type.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2Device))
                    {
                        return !LogicalFunction.InputGates
                            .Except(new LogicalFunctionInputGate[] { inputGate })
                            .Any(g => g.BooleanEntity is Mpc4g2BooleanEntity mpc4LogicalFunctionBooleanEntityTempGate
                            && mpc4LogicalFunctionBooleanEntityTempGate.Device.Equals(mpc4LogicalFunctionBooleanEntity.Device));
                    }
                }
            }
            // Reached for every other node type, a non-MPC4 device, or when no logical function is
            // set.
            return false;
        }

        private static void UpdateShapeContent(LogicalFunctionGate logicalFunctionGate, DiagramShape diagramShape)
        {
            diagramShape.Content = logicalFunctionGate.DisplayName;
        }

        #region Event Handlers

        // Diagram event handlers

        private void OnAddGate(DiagramDiagramItemAddingEventArgs e)
        {
            if (e.Item is DiagramShape diagramShape)
            {
                string id = diagramShape.Shape.Id;
                // The gate type is chosen by the factory from the dropped shape's id.
                LogicalFunctionGate gate = LogicalFunctionGateFactory.GetGate(id);
                gate.Position = e.Item.Position.ToPoint2D();
                // The column comes from the parent designer control at the drop position, so the
                // shape's parent must be that control.
                gate.ColumnIndex = ((LogicalFunctionDiagramDesignerControl)diagramShape.Parent).GetColumnId(e.Item.Position);

                // A voting input gate opens the browser right away so it is linked to an entity as
                // soon as it is dropped.
                if (id == LogicalFunctionDiagramHelper.VOTING_INPUT_ID)
                {
                    SelectBooleanEntity((LogicalFunctionInputGate)gate);
                }

                // DataItem is set before the label so the shape shows the gate's DisplayName.
                e.DataItem = gate;
                UpdateShapeContent((LogicalFunctionGate)e.DataItem, diagramShape);
            }
        }      

        private void OnUpdateBooleanEntity(MouseButtonEventArgs e)
        {
            // Acts only on a left click whose hit-tested item under the cursor is a shape; other
            // clicks are ignored.
            if (e.Source is LogicalFunctionDiagramDesignerControl diagram && e.ChangedButton == MouseButton.Left &&
                diagram.CalcHitItem(e.GetPosition(diagram)) is DiagramShape diagramShape)
            {
                if (diagramShape.DataContext is LogicalFunctionInputGate inputGate)
                {
                    SelectBooleanEntity(inputGate);
                }
            }
        }

        private void SelectBooleanEntity(LogicalFunctionInputGate inputGate)
        {
            // The browser is scoped to the device's rack, filtered by the selector for this gate,
            // and preselects the gate's current entity, if any.
            ConfigurationNodeBrowserViewModel viewModel =
                new ConfigurationNodeBrowserViewModel(DisplayedNodeTypes, cn => InputBrowserTargetNodeSelector(inputGate, cn), LogicalFunction.Device.Rack)
                {
                    SelectedNode = (Mpc4g2BooleanEntity?)inputGate.BooleanEntity,
                    ConfigurationView = ConfigurationView.Hardware
                };

            // ShowCustomDialog returns a nullable bool; only true applies the selection, so cancel
            // or close changes nothing.
            if (_dialogService.ShowCustomDialog(viewModel) == true)
            {
                // The cast relies on the selector, which admits only
                // Mpc4g2LogicalFunctionBooleanEntity nodes.
                var boolanEntity = (Mpc4g2LogicalFunctionBooleanEntity)viewModel.SelectedNode;
                using (Transaction? transaction = UndoRedoManager.Instance.StartTransaction(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.InputSelected))
                {                    
                    // The entity is assigned and the transaction committed only if bus usage can
                    // be updated; the early return skips the error box.
                    if (BusUsageHelper.TryUpdateBusUsageAfterNewRlc16LogicalFunctionInputSelection(LogicalFunction, inputGate, boolanEntity))
                    {
                        inputGate.BooleanEntity = boolanEntity;
                        transaction.Commit();
                        
                        return;
                    }
                    // The transaction is disposed without Commit, and the gate keeps its previous
                    // entity.
                    _dialogService.ShowErrorBox(ch.AlraBex.Lantaria.Localization.Clients.Configurators.LogicalFunction.ErrorCannotSelectInput, "RLC-16 Logical Function");
                }
            }
        }

        #endregion
    }
}
