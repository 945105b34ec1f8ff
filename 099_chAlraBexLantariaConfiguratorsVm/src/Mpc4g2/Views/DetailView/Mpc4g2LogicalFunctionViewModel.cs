/*
 * Drives the logical function diagram editor through commands bound from the view: adding a gate,
 * picking a boolean entity for an input gate, toggling inversion, and setting a vote gate's voting
 * number. Each new gate is built from its shape id by the gate factory, placed at the drop
 * position and column, and returned to the diagram as the item's data. Boolean entity and voting
 * number edits go through modal dialogs and are applied only when the dialog returns true. The
 * entity choice is wrapped in an undo/redo transaction. Shape labels are refreshed from the gate's
 * DisplayName after each change.
 */
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.CommonConfigurationNodeBrowser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Factory;
using ch.AlraBex.Lantaria.Common.Windows.Extension;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Dialogs;
using LogicalFunction_Localization = ch.AlraBex.Lantaria.Localization.Clients.Configurators.LogicalFunction;
using CommonLogicalFunction_Localization = ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using DevExpress.Mvvm;
using DevExpress.Xpf.Diagram;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
  public class Mpc4g2LogicalFunctionViewModel : LantariaViewModel
  {
    /// <summary>
    /// Resolved once in the constructor from the global service provider; used for both the entity
    /// browser and the voting number dialog.
    /// </summary>
    private readonly IDialogService _dialogService;

    public DelegateCommand<DiagramDiagramItemAddingEventArgs> AddGateCommand { get; set; }
    public String Title => LogicalFunction.Name;
    public DelegateCommand<MouseButtonEventArgs> UpdateBooleanEntityCommand { get; set; }
    public DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments> UpdateInvertGateCommand { get; set; }
    public DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments> UpdateVotingNumberCommand { get; set; }

    public Mpc4g2LogicalFunction LogicalFunction
    {
      get => GetValue<Mpc4g2LogicalFunction>();
      set => SetValue(value);
    }

    /// <summary>
    /// Only nodes that are boolean entities supported as inputs can be chosen; a node that is not a
    /// boolean entity reaches IsSupportedForInput as null.
    /// </summary>
    public static Func<IConfigurationNode, Boolean> TargetNodeSelector => (node) => Mpc4g2LogicalFunctionHelper.IsSupportedForInput(node as IBooleanEntity);
    /// <summary>
    /// Builds a fresh list on each read: the data-entity level node types plus the boolean entity
    /// type.
    /// </summary>
    public static IEnumerable<ConfigurationNodeType> DisplayedNodeTypes => new List<ConfigurationNodeType>(ConfigurationNodeHierarchicalFilters.DataEntityLevelDisplayedNodeTypes) { ConfigurationNodeTypeProvider.BooleanEntity };

    public Mpc4g2LogicalFunctionViewModel(Mpc4g2LogicalFunction logicalFunction, IViewModelCreatorParameters parameters)
    {
      LogicalFunction = logicalFunction;

      _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();

      AddGateCommand = new DelegateCommand<DiagramDiagramItemAddingEventArgs>(OnAddingGate);
      UpdateBooleanEntityCommand = new DelegateCommand<MouseButtonEventArgs>(OnUpdateBooleanEntity);
      UpdateInvertGateCommand = new DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments>(OnUpdateInvertGate);
      UpdateVotingNumberCommand = new DelegateCommand<LogicalFunctionDiagramDesignerControlRightClickArguments>(OnUpdateVotingNumberCommand);
    }

    /// <summary>
    /// Runs while the diagram adds an item; whatever is placed in e.DataItem becomes the gate bound
    /// to the shape.
    /// </summary>
    private void OnAddingGate(DiagramDiagramItemAddingEventArgs e)
    {
      //  If DiagramItem is not a Shape (like some content), it cannot be added
      if (e.Item is not DiagramShape diagramShape) return;

      //  Get Id of new Gate
      var gateId = diagramShape.Shape.Id;

      //  Initialize the logical function gate
      var gate = LogicalFunctionGateFactory.GetGate(gateId);
      // ColumnIndex comes from the designer control, so the shape's Parent must be that control or
      // the cast throws.
      gate.Position = e.Item.Position.ToPoint2D();
      gate.ColumnIndex = (((LogicalFunctionDiagramDesignerControl)diagramShape.Parent)).GetColumnId(e.Item.Position);

      // Only voting input gates prompt for an entity at once; the gate is still added if the
      // dialog is cancelled, with its entity unchanged.
      if (Equals(gateId, global::ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction.LogicalFunctionDiagramHelper.VOTING_INPUT_ID))
      {
        //  Open BooleanEntity selector
        SelectBooleanEntity((LogicalFunctionInputGate)gate);
      }

      e.DataItem = gate;

      // Sets the shape label right away so the new gate shows its display name.
      UpdateShapeContent((LogicalFunctionGate)e.DataItem, diagramShape);
    }

    /// <summary>
    /// Anything but a left click on the designer control, over a shape bound to an input gate, is
    /// ignored.
    /// </summary>
    private void OnUpdateBooleanEntity(MouseButtonEventArgs e)
    {
      //  Open BooleanEntity selector
      if (e.Source is not LogicalFunctionDiagramDesignerControl diagramControl || e.ChangedButton != MouseButton.Left)
      {
        return;
      }

      // CalcHitItem finds the item under the pointer; a miss or an item that is not a shape gives
      // null and nothing happens.
      if ((diagramControl.CalcHitItem(e.GetPosition(diagramControl)) as DiagramShape)?.DataContext is LogicalFunctionInputGate inputGate)
      {
        SelectBooleanEntity(inputGate);
      }
    }

    /// <summary>
    /// Toggles inversion on gates that support it and swaps in the shape the helper picks for the
    /// new state; gates that cannot be inverted are ignored.
    /// </summary>
    private static void OnUpdateInvertGate(LogicalFunctionDiagramDesignerControlRightClickArguments args)
    {
      if (args.Item.DataContext is IInvertibleLogicalFunctionGate invertibleLogicalFunctionGate)
      {
        //  Inverted or restore the logical function gate and then update appearance
        invertibleLogicalFunctionGate.Inverted = !invertibleLogicalFunctionGate.Inverted;
        var newShape = LogicalFunctionDiagramHelper.GetShape(invertibleLogicalFunctionGate);
        ((DiagramShape)args.Diagram.Items.First(i => i.Equals(args.Item))).Shape = newShape;
      }
    }

    private void OnUpdateVotingNumberCommand(LogicalFunctionDiagramDesignerControlRightClickArguments args)
    {
      if (args.Item.DataContext is LogicalFunctionVoteGate logicalFunctionVoteGate)
      {
        // A voting number of 0 is shown as 1, so the dialog starts at 1 for a gate with no number
        // set; a gate with VotingNumber 3 starts at 3.
        var viewModel = new IntegerInputDialogViewModel(
          LogicalFunction_Localization.VotingNumberPopup_Title,
          LogicalFunction_Localization.VotingNumberPopup_Text,
          logicalFunctionVoteGate.VotingNumber == 0 ? 1 : logicalFunctionVoteGate.VotingNumber);

        // ShowCustomDialog returns a nullable bool; only true applies the value, so cancel or null
        // leaves the gate as it was.
        if (_dialogService.ShowCustomDialog(viewModel) == true)
        {
          logicalFunctionVoteGate.VotingNumber = viewModel.Value;
          UpdateShapeContent(logicalFunctionVoteGate, args.Item);
        }
      }
    }

    private static void UpdateShapeContent(LogicalFunctionGate logicalFunctionGate, DiagramShape diagramShape)
    {
      diagramShape.Content = logicalFunctionGate.DisplayName;
    }

    private void SelectBooleanEntity(LogicalFunctionInputGate inputGate)
    {
      // The browser starts on the input's current entity, is limited to the logical function's
      // device and opens on the hardware view; the entity is cast to Mpc4g2BooleanEntity both
      // going in and coming out.
      var selector = new ConfigurationNodeBrowserViewModel(DisplayedNodeTypes, TargetNodeSelector, LogicalFunction.Device)
      {
        SelectedNode = (Mpc4g2BooleanEntity)inputGate.BooleanEntity,
        ConfigurationView = ConfigurationView.Hardware
      };

      if (_dialogService.ShowCustomDialog(selector) == true)
      {
        // The assignment runs inside a transaction so it can be undone as one step; the using
        // declaration disposes the transaction after Commit.
        using var transaction = UndoRedoManager.Instance.StartTransaction(CommonLogicalFunction_Localization.InputSelected);
        inputGate.BooleanEntity = (Mpc4g2BooleanEntity)selector.SelectedNode;
        transaction.Commit();
      }
    }
  }
}
