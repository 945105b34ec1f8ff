/*
 * Declares the and gate as a persistable gate node: it adds one stored flag, Inverted, to the
 * fields its base already persists, reports the and shape name, and gives every new instance a
 * localized default name. Its persisted definition chains to the base gate's definition and builds
 * instances through the Guid constructor, so a gate created that way keeps the id it is given.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
    /// <summary>
    /// Imagine an electrical and-Gate. It has two inputs it ands them; so if both of them is true the result is true otherwise false. 
    /// </summary>
    public class LogicalFunctionAndGate : LogicalFunctionGate, IInvertibleLogicalFunctionGate, ILogicalFunctionOperationGate
    {
        #region Persistence Definitons

        /// <summary>
        /// Only Inverted is listed here; Name, Position, ColumnIndex and both connector sets come
        /// from the base definition passed as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<LogicalFunctionAndGate> PersistanceDefinition = new PersistedElementDefinition<LogicalFunctionAndGate>(
            nameof(LogicalFunctionAndGate),
            new IPropertyDefinition<LogicalFunctionAndGate>[]
            {
                new ObjectDefinition<LogicalFunctionAndGate, bool>(nameof(Inverted), logicalFunctionAndGate => logicalFunctionAndGate.Inverted, (logicalFunctionAndGate, inverted) => logicalFunctionAndGate.Inverted = inverted)
            },
            id => new LogicalFunctionAndGate(id),
            LogicalFunctionGate.PersistanceDefinition);

        #endregion

        #region Properties


        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction), "Inverted")]
        public bool Inverted
        {
            get { return GetValue<bool>("Inverted"); }
            set { SetValue(value, "Inverted"); }
        }

        public override string ShapeName
        {
            get { return LogicalFunctionConstants.SHAPE_AND_NAME; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Constructors

        public LogicalFunctionAndGate()
        {
            Initialize();
        }

        /// <summary>
        /// Used by the persisted definition's factory; the base constructor runs first, so the
        /// connector sets already exist before Initialize sets the name.
        /// </summary>
        public LogicalFunctionAndGate(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion

        #region Initialize

        private void Initialize()
        {
            this.Name = ch.AlraBex.Lantaria.Localization.Clients.Configurators.LogicalFunction.AndGate_Name;
        }

        #endregion
    }
}
