/*
 * Abstract base shared by the gate nodes of a logical function diagram. Every value lives in the
 * inherited value store through GetValue and SetValue, and the static persisted definition lists
 * the fields common to all gates, which each derived gate's definition chains to. Both
 * constructors assign an Id and then start the input and output connector sets as empty sets.
 * Inputs and InputGates are views computed on each access from the input connectors, not stored
 * state.
 */
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Points;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates
{
    public abstract class LogicalFunctionGate : ConfigurationNodeChild, ILogicalFunctionGate, IRenewIdAble
    {
        #region Persistence

        /// <summary>
        /// Has no factory argument, unlike the derived definitions, because this type is abstract
        /// and cannot be built; collection entries are added and removed through delegates on the
        /// live HashSets rather than by replacing the sets.
        /// </summary>
        public static readonly PersistedElementDefinition<LogicalFunctionGate> PersistanceDefinition = new PersistedElementDefinition<LogicalFunctionGate>(
            "LogicalFunctionGate",
            new IPropertyDefinition<LogicalFunctionGate>[]
            {
                new ObjectDefinition<LogicalFunctionGate, string>(nameof(Name), l => l.Name, (l, name) => l.Name = name),
                new ObjectDefinition<LogicalFunctionGate, Point2D?>(nameof(Position), l => l.Position, (l, position) => l.Position = position),
                new ObjectDefinition<LogicalFunctionGate, int>(nameof(ColumnIndex), l => l.ColumnIndex, (l, columnIndex) => l.ColumnIndex = columnIndex),
                new CollectionDefinition<LogicalFunctionGate, LogicalFunctionConnector>(nameof(InputConnectors), l => l.InputConnectors, (l, inputConnector) => l.InputConnectors.Add(inputConnector), (l, inputConnector) => l.InputConnectors.Remove(inputConnector)),
                new CollectionDefinition<LogicalFunctionGate, LogicalFunctionConnector>(nameof(OutputConnectors), l => l.OutputConnectors, (l, outputConnector) => l.OutputConnectors.Add(outputConnector), (l, outputConnector) => l.OutputConnectors.Remove(outputConnector))
            }
        );

        #endregion

        public abstract string ShapeName
        {
            get;
        }

        #region Properties

        public Guid Id
        {
            get { return GetValue<Guid>(); }

            set { SetValue(value); }
        }

        public string Name
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        
        public virtual string DisplayName => this.Name;

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction), "GatePosition")]
        public Point2D? Position
        {
            get { return GetValue<Point2D?>(); }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction), "GateColumnIndex")]
        public int ColumnIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        public HashSet<LogicalFunctionConnector> InputConnectors
        {
            get { return GetValue<HashSet<LogicalFunctionConnector>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Projects each input connector to the gate it comes from; the order follows HashSet
        /// enumeration and is not defined, and a gate linked by two connectors appears twice.
        /// </summary>
        public IEnumerable<LogicalFunctionGate> Inputs
        {
            get
            {
                return InputConnectors.Select(ic => ic.ConnectedFrom);
            }
        }

        /// <summary>
        /// Keeps only those source gates that are input gates, so operation gates feeding this gate
        /// are skipped.
        /// </summary>
        public IEnumerable<LogicalFunctionInputGate> InputGates
        {
            get
            {
                return Inputs.OfType<LogicalFunctionInputGate>();
            }
        }

        public HashSet<LogicalFunctionConnector> OutputConnectors
        {
            get { return GetValue<HashSet<LogicalFunctionConnector>>(); }
            set { SetValue(value); }
        }

        #endregion

        public virtual IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #region Constructors

        protected LogicalFunctionGate()
        {
            this.Id = Guid.NewGuid();
            Initialize();
        }

        protected LogicalFunctionGate(Guid id)
        {
            this.Id = id;
            Initialize();
        }

        /// <summary>
        /// Replaces only this gate's Id with a new Guid; the connectors and other stored values
        /// keep theirs.
        /// </summary>
        public void RenewIds()
        {
            this.Id = Guid.NewGuid();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Runs after Id is set in both constructors and before any derived constructor body, so a
        /// derived Initialize can rely on both connector sets being present and empty.
        /// </summary>
        private void Initialize()
        {
            this.InputConnectors = new HashSet<LogicalFunctionConnector>();
            this.OutputConnectors = new HashSet<LogicalFunctionConnector>();
        }

        #endregion
    }
}
