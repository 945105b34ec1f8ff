/*
 * Exposes a configured data entity as an OPC UA object node whose child variables carry its
 * measured values. The constructor stores the context, node-id generator and entity, then calls
 * the overridable CreateProperties and CreateValueStates, so subclasses add their nodes while the
 * base constructor is still running. Subclasses extend GetValueNodes, UpdateValue and
 * ExtractHistoricItem by handling their own nodes and then deferring here, where only the optional
 * Speed node is handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    public abstract class DataEntityState : BaseObjectState
    {
        #region Static Fields

        /// <summary>
        /// Names given to the child variable nodes when StateHelper.CreateAnalogValueNode creates
        /// them.
        /// </summary>
        protected const String NAME_AMPLITUDE = "Amplitude";
        protected const String NAME_PHASE = "Phase";
        protected const String NAME_FREQUENCY = "Frequency";
        protected const String NAME_SPEED = "Speed";
        protected const String NAME_TIME = "Time";
        protected const String NAME_X = "X";
        protected const String NAME_Y = "Y";
        protected const String NAME_MIN_GAP = "MinGap";
        protected const String NAME_ANGLE = "ANGLE";

        protected const String TITLE_AMPLITUDE = "Amplitude";
        protected const String TITLE_PHASE = "Phase";
        protected const String TITLE_FREQUENCY = "Frequency";
        protected const String TITLE_TIME = "Time";
        protected const String TITLE_MIN_GAP = "MinGap";
        protected const String TITLE_ANGLE = "ANGLE";

        #endregion Static Fields

        #region Constructors and Destructors

        protected DataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent,
            IDataEntity entity)
            : base(parent)
        {
            // These assignments must come before the two Create calls below, because the overrides
            // read SystemContext, NodeIdGenerator and Entity. Overrides run before any derived
            // constructor body, so they can rely only on state set here.
            SystemContext = systemContext;
            NodeIdGenerator = nodeIdGenerator;
            Entity = entity;
            Name = entity.Name;

            CreateProperties();
            CreateValueStates();
        }

        #endregion Constructors and Destructors

        #region Properties

        protected Func<NodeId> NodeIdGenerator { get; }
        protected ISystemContext SystemContext { get; }
        public IDataEntity Entity { get; }
        public String Name { get; }
        /// <summary>
        /// Stays null when the entity has no SpeedReference; every method below checks it before
        /// use.
        /// </summary>
        public LantariaAnalogItemState<Single> SpeedNode { get; set; }

        #endregion Properties

        #region Public Methods and Operators

        public virtual IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // An entity without a speed reference contributes no node here, so subclasses that
            // concatenate this result add nothing extra.
            return SpeedNode == null ? Enumerable.Empty<BaseDataVariableState>() : new[] { SpeedNode };
        }

        public virtual void UpdateValue(ILantariaDataItem dataItem)
        {
            // Speed is written only when the node exists and the item reports a speed; otherwise
            // the node keeps its previous value.
            if ((SpeedNode != null) && dataItem.IsSpeedAvailable)
            {
                StateHelper.UpdateAnalogValueNode(SpeedNode, Entity.SpeedReference.DefaultUnit,
                    dataItem.Speed, dataItem);
            }
        }

        public virtual DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            // Reference comparison that ends the ExtractHistoricItem chain: it is reached when no
            // subclass node matched, so any unmatched target ends in the ArgumentException.
            if (SpeedNode == targetState)
            {
                return StateHelper.BuildHistoricDataItem(Entity.SpeedReference.DefaultUnit, dataItem.Speed, dataItem);
            }
            throw new ArgumentException("The DataItemState specified is not part of the DataEntityState");
        }

        #endregion Public Methods and Operators

        #region Methods

        protected virtual void CreateValueStates()
        {
            if (Entity.SpeedReference != null)
            {
                // Both limits are converted into the speed's default unit before their units are
                // compared; a mismatch throws, which aborts construction of the whole state.
                var maxValue = Entity.SpeedReference.MaxFullDisplayValue.ConvertTo(Entity.SpeedReference.DefaultUnit);
                var minValue = Entity.SpeedReference.MinFullDisplayValue.ConvertTo(Entity.SpeedReference.DefaultUnit);

                if (!maxValue.Unit.Equals(minValue.Unit))
                {
                    throw new InvalidOperationException(
                        "The DataEntityState could not be build due to inconsistent Units of provided Min- & MaxFullDisplayValues");
                }

                // No rectifier is passed for speed; the trailing 100d, 5 and true are the same for
                // every node created in these files.
                SpeedNode = StateHelper.CreateAnalogValueNode<Single>(this, NodeIdGenerator, NAME_SPEED,
                    SystemContext, Entity.SpeedReference.DefaultUnit, minValue.Value, maxValue.Value,
                    null, 100d, 5, true);
            }
        }

        /// <summary>
        /// Hook called from the constructor just before CreateValueStates; it adds nothing at this
        /// level.
        /// </summary>
        protected virtual void CreateProperties()
        {
            // add common states, currently none
        }

        #endregion Methods
    }
}
