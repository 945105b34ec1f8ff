/*
 * Describes an input gate that binds a boolean entity into a logical function and can itself be
 * inverted. Besides the base fields it persists the bound entity and the Inverted flag. When
 * BooleanEntity changes, the change is forwarded to a parent LogicalFunction, and DisplayName is
 * rebuilt from the entity's hardware hierarchy plus its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
    /// <summary>
    /// Defines an input with that boolean values can be processed.
    /// </summary>
    public class LogicalFunctionInputGate : LogicalFunctionGate, IInvertibleLogicalFunctionGate
    {
        #region Persistence Definitons

        public static readonly PersistedElementDefinition<LogicalFunctionInputGate> PersistanceDefinition = new PersistedElementDefinition<LogicalFunctionInputGate>(
            nameof(LogicalFunctionInputGate),
            new IPropertyDefinition<LogicalFunctionInputGate>[]
            {
                new ObjectDefinition<LogicalFunctionInputGate, IBooleanEntity>(nameof(BooleanEntity), l => l.BooleanEntity, (l, booleanEntity) => l.BooleanEntity = booleanEntity, false),
                new ObjectDefinition<LogicalFunctionInputGate, bool>(nameof(Inverted), l => l.Inverted, (l, inverted) => l.Inverted = inverted)
            },
            id => new LogicalFunctionInputGate(id),
             LogicalFunctionGate.PersistanceDefinition);

        #endregion

        #region Properties
        public IBooleanEntity BooleanEntity
        {
            get { return GetValue<IBooleanEntity>("BooleanEntity"); }
            set { SetValue(value, "BooleanEntity"); }
        }

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction), "Inverted")]
        public bool Inverted
        {
            get { return GetValue<bool>("Inverted"); }
            set { SetValue(value, "Inverted"); }
        }

        public override string ShapeName
        {
            get { return LogicalFunctionConstants.SHAPE_INPUT_NAME; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// The attribute ties DisplayName to BooleanEntity, since the value is computed on each
        /// read rather than stored.
        /// </summary>
        [DependsOnProperty(nameof(LogicalFunctionInputGate.BooleanEntity))]
        public override string DisplayName => GetDisplayName();

        

        #endregion

        #region Constructors

        /// <summary>
        /// Unlike the and and not gates, neither constructor sets a default name; the display name
        /// comes from the bound entity instead.
        /// </summary>
        public LogicalFunctionInputGate()
        {
        }

        public LogicalFunctionInputGate(Guid id)
            : base(id)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// Runs the base handling first, then, for a BooleanEntity change only, passes the old and
        /// new entity to the parent; if the parent is not a LogicalFunction the change is not
        /// reported.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            
            if (propertyName == "BooleanEntity")
            {
                if (this.Parent is LogicalFunction logicalFunction)
                {
                    logicalFunction.HandleInputGateBooleanEntityChanged(this, (IBooleanEntity)previousValue, (IBooleanEntity)newValue);
                }
            }
        }

        /// <summary>
        /// Returns an empty string when no entity is bound. Otherwise it asks the entity's
        /// configuration node for its hardware-view hierarchy, with a predicate that is false for
        /// channels, static data entities and every hardware device except the closest device above
        /// this gate's parent. With no parent that device is null, so every device fails the
        /// predicate. Hierarchy and entity name are joined with the separator between spaces,
        /// skipping empty parts: hierarchy "A" and name "B" give "A &lt;separator&gt; B", an empty
        /// hierarchy gives just "B".
        /// </summary>
        private string GetDisplayName()
        {
            if (this.BooleanEntity != null)
            {
                IEnumerable<IConfigurationNode> nodes;
                var hardWareStructureOfBooleanEntity = this.BooleanEntity.ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out nodes, false, null, node => !((node.Type.Is(ConfigurationNodeTypeProvider.HardwareDevice) && !node.Equals(this.Parent?.FindClosestParentOfType<Hardware.IDevice>(ConfigurationView.Hardware))) || node.Type.Is(ConfigurationNodeTypeProvider.Channel) || node.Type.Is(ConfigurationNodeTypeProvider.StaticDataEntity)));
                return string.Join($" {LogicalFunctionConfigurator.NAME_SEPERATOR} ", new[] { hardWareStructureOfBooleanEntity, this.BooleanEntity.Name }.Where(s => !string.IsNullOrEmpty(s)));
            }
            return string.Empty;
        }

        #endregion
    }
}
