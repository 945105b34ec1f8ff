/*
 * View model for the full main-properties control. It turns the node's IsDisabled into IsActive,
 * switches auto-naming, and holds the IsNonEditable flag that the control pushes in. Changing
 * IsActive runs inside an undo/redo transaction; changing IsAutoNaming does not.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Transaction = ch.AlraBex.Lantaria.Localization.Clients.Common.Transaction;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public class ConfigurationNodeMainPropertiesViewModel : LantariaViewModelWithDependencies<IConfigurationNode>
    {
        public override IConfigurationNode Model
        {
            get => GetValue<IConfigurationNode>();
            set => SetValue<IConfigurationNode>(value);
        }
        
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IConfigurationNode.IsDisabled))]
        public bool IsActive
        {
            get => Model?.IsDisabled == false;
            set
            {
                if (Model != null)
                {
                    // The transaction opens before the write and is committed after it, so the
                    // IsDisabled change is recorded as one undoable step. The using declaration
                    // disposes the transaction when the block ends.
                    using var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Transaction.MessageTemplatePropertyChangedTo, Base.Disabled, value));
                    Model.IsDisabled = !value;
                    transaction.Commit();
                }
            }
        }
        
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(ISupportAutoNaming.IsAutoNaming))]
        public bool IsAutoNaming
        {
            get => ((ISupportAutoNaming)Model)?.IsAutoNaming ?? false;
            set
            {
                if (Model != null)
                {
                    // Keep the old setting, because the next line overwrites it.
                    var doResetToDefaultName = Model.IsAutoNaming;
                    Model.IsAutoNaming = value;
                    
                    // Only a switch from on to off resets the name. True to false calls
                    // ResetToDefaultName; false to false and false to true keep the current name.
                    if (doResetToDefaultName && !value)
                    {
                        Model.ResetToDefaultName();
                    }
                }
            }
        }
        
        /// <summary>
        /// A stored value with no link to the node; the owning control's OnIsNonEditableChanged
        /// sets it.
        /// </summary>
        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue<bool>(value);
        }
    }
}
