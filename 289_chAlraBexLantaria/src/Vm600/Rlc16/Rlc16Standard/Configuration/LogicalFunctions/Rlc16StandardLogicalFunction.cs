/*
 * Defines the logical function that lives inside the standard Rlc16 device. It adds no persisted
 * properties of its own, relying on the base logical function definition for storage. It reports
 * its own node type and finds its device by going from its slot to that slot's parent.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.LogicalFunctions
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Base), "LogicalFunction_Name")]
    public class Rlc16StandardLogicalFunction : Rlc16LogicalFunction
    {
        #region Persistence

        public static readonly PersistedElementDefinition<Rlc16StandardLogicalFunction> PersistanceDefinition =
            new PersistedElementDefinition<Rlc16StandardLogicalFunction>(
                nameof(Rlc16StandardLogicalFunction), new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Rlc16StandardLogicalFunction>[] { },
                id => new Rlc16StandardLogicalFunction(id), Rlc16LogicalFunction.PersistanceDefinition);

        #endregion

        #region Properties
        protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16StandardLogicalFunction;
        /// <summary>
        /// Yields null in three cases: the function sits in no slot, the slot is not a
        /// configuration node child, or the parent is some other kind of device.
        /// </summary>
        public Rlc16StandardDevice Device => (Slot as IConfigurationNodeChild)?.Parent as Rlc16StandardDevice;
        #endregion

        #region Constructor
        public Rlc16StandardLogicalFunction() { }
        public Rlc16StandardLogicalFunction(Guid id) : base(id) { }
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion
    }
}
