/*
 * Maps each DataType to a constructor for the matching DataEntityState subclass and builds states
 * through one shared instance. The private constructor fills the table with nine entries, and
 * TryBuildDataEntityState picks one by the entity's DataType. Construction failures, such as the
 * unit-consistency checks the states throw, are logged and reported as false instead of being
 * propagated, so callers test the return value and the out parameter.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    public class DataEntityStateFactory
    {
        #region Static Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("DataEntityStateFactory");

        #endregion Static Fields

        #region Fields

        /// <summary>
        /// Filled only in the constructor and only read afterwards; each delegate takes the same
        /// four arguments as the DataEntityState constructors and returns the new state.
        /// </summary>
        private readonly
            Dictionary
                <DataType,
                    Func
                        <ISystemContext, Func<NodeId>, NodeState, IDataEntity,
                            DataEntityState>>
            _factories =
                new Dictionary
                    <DataType,
                        Func
                            <ISystemContext, Func<NodeId>, NodeState,
                                IDataEntity, DataEntityState>>();

        #endregion Fields

        #region Constructors and Destructors

        private DataEntityStateFactory()
        {
            // Add throws on a duplicate key, so registering one DataType twice would make the
            // singleton's initialisation throw.
            _factories.Add(DataType.Scalar,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new ScalarDataEntityState(systemContext, nodeIdGenerator, parent, entity));
            _factories.Add(DataType.Vector,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new VectorDataEntityState(systemContext, nodeIdGenerator, parent, entity));
            _factories.Add(DataType.Phasor,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new PhasorDataEntityState(systemContext, nodeIdGenerator, parent, entity));
            _factories.Add(DataType.FrequencyLine,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new FrequencyLineDataEntityState(systemContext, nodeIdGenerator, parent, entity));
            _factories.Add(DataType.Cartesian,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new CartesianDataEntityState(systemContext, nodeIdGenerator, parent, entity));
            _factories.Add(DataType.Waveform,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new WaveformDataEntityState(systemContext, nodeIdGenerator, parent, entity));
            _factories.Add(DataType.Spectrum,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new SpectrumDataEntityState(systemContext, nodeIdGenerator, parent, entity));
            _factories.Add(DataType.Rotor,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new RotorDataEntityState(systemContext, nodeIdGenerator, parent, entity));
            _factories.Add(DataType.Orbit,
                (systemContext, nodeIdGenerator, parent, entity) =>
                    new OrbitDataEntityState(systemContext, nodeIdGenerator, parent, entity));
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Created by the static initializer; since the constructor is private, this is the only
        /// instance.
        /// </summary>
        public static DataEntityStateFactory Instance { get; } = new DataEntityStateFactory();

        #endregion Properties

        #region Public Methods and Operators

        public bool TryBuildDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent,
            IDataEntity entity, out DataEntityState dataEntityState)
        {
            Func<ISystemContext, Func<NodeId>, NodeState, IDataEntity, DataEntityState> factory;

            // entity.DataType is read outside the try block, so a null entity throws instead of
            // returning false.
            if (_factories.TryGetValue(entity.DataType, out factory))
            {
                try
                {
                    dataEntityState = factory(systemContext, nodeIdGenerator, parent, entity);
                    return true;
                }
                catch (Exception e)
                {
                    // Only the exception message is logged, without its type or stack trace; the
                    // out value is then set to null.
                    _logger.Error(e.Message);

                    dataEntityState = null;
                    return false;
                }
            }
            else
            {
                // A DataType with no entry yields false without logging, so it differs from a
                // construction failure only by the missing log line.
                dataEntityState = null;
                return false;
            }
        }

        #endregion Public Methods and Operators
    }
}
