/*
 * View model for choosing the boolean input of a relay input owner and setting whether that input
 * is inverted. The static DisplayedNodeTypes and TargetNodeSelector describe the node types a
 * browser lists and which nodes qualify as relay inputs. InputBrowserSelectedNode reads
 * Model.Input and writes it inside a transaction through UpdateRelay. ShowInvertInput and
 * IsInputInverted are declared dependent on Model and its Input and IsInputInverted properties.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Relays;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.NodeView.Controls
{
    public class Mpc4g2RelayInputOwnerControlViewModel : LantariaViewModelWithTransactionDependency<IMpc4g2RelayInputOwner>
    {
        public static IEnumerable<ConfigurationNodeType> DisplayedNodeTypes
        {
            get
            {
                // A new list is built on each call, so adding BooleanEntity never changes the
                // shared DataEntityLevelDisplayedNodeTypes collection.
                var devices = new List<ConfigurationNodeType>(ConfigurationNodeHierarchicalFilters.DataEntityLevelDisplayedNodeTypes);
                devices.Add(ConfigurationNodeTypeProvider.BooleanEntity);
                return devices;
            }
        }

        public static Func<IConfigurationNode, bool> TargetNodeSelector
        {
            get
            {
                return Mpc4g2RelayHelper.IsSupportedForInput;
            }
        }

        public override IMpc4g2RelayInputOwner Model
        {
            get
            {
                return GetValue<IMpc4g2RelayInputOwner>(nameof(Model));
            }
            set
            {
                SetValue(value, nameof(Model));
            }
        }

        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IMpc4g2RelayInputOwner.Input))]
        public IConfigurationNode InputBrowserSelectedNode
        {
            get
            {
                if (Model != null)
                {
                    return Model.Input;
                }

                return null;
            }
            set
            {
                // A selected node that is not an Mpc4g2BooleanEntity becomes null through the as
                // cast, which clears the input. The change is recorded under the localized
                // RelayInputChanged message.
                WrapChangeInTransactionWithCustomMessage(() => UpdateRelay(value as Mpc4g2BooleanEntity), Relays.RelayInputChanged);
            }
        }

        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IMpc4g2RelayInputOwner.Input))]
        public bool ShowInvertInput
        {
            get
            {
                var model = Model;
                // The invert option is hidden when there is no model, no input, or the input is a
                // logical function entity.
                return model != null && model.Input != null && !(model.Input is Mpc4g2LogicalFunctionBooleanEntity);
            }
        }

        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IMpc4g2RelayInputOwner.Input))]
        [DependsOnModelProperty(nameof(IMpc4g2RelayInputOwner.IsInputInverted))]
        public bool IsInputInverted
        {
            get
            {
                if (Model != null)
                {
                    return Model.IsInputInverted;
                }
                return false;
            }
            set
            {
                // There is no null check here, so Model must be set before this value is written.
                Model.IsInputInverted = value;
            }
        }

        public bool IsEditable
        {
            get { return GetValue<bool>(nameof(IsEditable)); }
            set { SetValue(value, nameof(IsEditable)); }
        }

        public Mpc4g2RelayInputOwnerControlViewModel()
        {
            // Editing is enabled by default.
            IsEditable = true;
        }

        private IMpc4g2RelayInputOwner UpdateRelay(IBooleanEntity input)
        {
            var model = Model;
            if (model != null)
            {
                model.Input = (Mpc4g2BooleanEntity)input;
                // Inversion is cleared on every input change, so a newly chosen input never
                // inherits the previous input's inversion.
                model.IsInputInverted = false;
            }
            return Model;
        }
    }
}
