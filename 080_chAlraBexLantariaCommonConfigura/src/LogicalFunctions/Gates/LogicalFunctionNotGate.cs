/*
 * Describes the not gate as a gate node with no stored fields of its own: its persisted definition
 * adds nothing to the base fields, and unlike the and gate it does not implement the invertible
 * interface, so it has no Inverted flag. Both constructors give it a localized default name.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
    /// <summary>
    /// Imagine an electronical not-Gate. When the input is true the output is false. 
    /// </summary>
    public class LogicalFunctionNotGate : LogicalFunctionGate, ILogicalFunctionOperationGate
    {
        #region Persistence Definitons

        public static readonly PersistedElementDefinition<LogicalFunctionNotGate> PersistanceDefinition = new PersistedElementDefinition<LogicalFunctionNotGate>(
            nameof(LogicalFunctionNotGate),
            new IPropertyDefinition<LogicalFunctionNotGate>[] {},
            id => new LogicalFunctionNotGate(id),
             LogicalFunctionGate.PersistanceDefinition);

        #endregion

        #region Properties

        public override string ShapeName
        {
            get { return LogicalFunctionConstants.SHAPE_NOT_NAME; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Constructors

        public LogicalFunctionNotGate()
        {
            Initialize();
        }

        /// <summary>
        /// Private, reached through the persisted definition's factory lambda, which can call it
        /// because the lambda sits inside this class; other code uses the parameterless constructor
        /// and gets a new Guid.
        /// </summary>
        private LogicalFunctionNotGate(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion

        #region Initialize

        private void Initialize()
        {
            this.Name = ch.AlraBex.Lantaria.Localization.Clients.Configurators.LogicalFunction.NotGate_Name;
        }

        #endregion
    }
}
