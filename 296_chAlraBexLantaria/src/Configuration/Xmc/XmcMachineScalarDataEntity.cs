/*
 * A scalar data entity that picks one output of its parent extraction by stored index, either the
 * magnitude or the phase input, and exposes it as a single scalar component. OutputDataType
 * chooses which of the two indexes becomes AmplitudeComponentOutputIndex. That index is passed to
 * the extraction's physical quantity and rectifier lookups. The static constructor registers
 * OutputDataType and both indexes for persistence, chained to the base definition, and CopyFrom
 * carries the same three values when cloning. An entity that is the magnitude output of a speed
 * extraction reports no speed reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public class XmcMachineScalarDataEntity : XmcMachineStaticDataEntity, IXmcScalarDataEntity
    {
        /// <summary>
        /// An index of -1 means no input is selected, and MagnitudeInput or PhaseInput then return
        /// null; both constructors still assign the starting values explicitly.
        /// </summary>
        [DefaultValue(-1)]
        private int _magnitudeInputIndex;
        [DefaultValue(-1)]
        private int _phaseInputIndex;
        /// <summary>
        /// The single scalar component, created by Initialize in both constructors with this entity
        /// as owner; ScalarComponents wraps it in a one-element array.
        /// </summary>
        private XmcMachineScalarComponent _scalar;

        public static readonly PersistedElementDefinition<XmcMachineScalarDataEntity> PersistanceDefinition;

        internal int MagnitudeInputIndex
        {
            get{ return _magnitudeInputIndex; }
            set { _magnitudeInputIndex = value; }
        }

        internal int PhaseInputIndex
        {
            get{ return _phaseInputIndex; }
            set { _phaseInputIndex = value; }
        }

        internal override int DeviceOutputCount => 1;

        /// <summary>
        /// Returns the index that belongs to the selected data type; for example Phase with no
        /// phase input gives -1, which is then passed on to the extraction lookups. Any other enum
        /// value throws NotSupportedException, so PhysicalQuantity and both rectifiers throw too
        /// whenever Extraction is not null.
        /// </summary>
        protected override int AmplitudeComponentOutputIndex
        {
            get
            {
                switch (OutputDataType)
                {
                    case XmcStaticDataEntityOutputDataType.Magnitude:
                        return _magnitudeInputIndex;
                    case XmcStaticDataEntityOutputDataType.Phase:
                        return _phaseInputIndex;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcScalarDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            get { return new[] {_scalar}; }
        }

        public XmcExtractionOutput MagnitudeInput 
        {
            // A non-negative index is looked up in Extraction.Outputs, so it needs a non-null
            // Extraction; the setter stores the output's own Index, or -1 for null.
            get { return _magnitudeInputIndex != -1 ? Extraction.Outputs[_magnitudeInputIndex] : null; }
            set { _magnitudeInputIndex = value?.Index ?? -1; }
        }

        public XmcExtractionOutput PhaseInput
        {
            get { return _phaseInputIndex != -1 ? Extraction.Outputs[_phaseInputIndex] : null; }
            set { _phaseInputIndex = value?.Index ?? -1; }
        }

        public XmcStaticDataEntityOutputDataType OutputDataType { get; set; }

        public override PhysicalQuantity PhysicalQuantity => Extraction?.GetPhysicalQuantity(AmplitudeComponentOutputIndex);

        public override Rectifier PreferredRectifier => Extraction?.GetPreferredRectifier(AmplitudeComponentOutputIndex);

        public override Rectifier MeasuredDataRectifier => Extraction?.GetMeasuredDataRectifier(AmplitudeComponentOutputIndex);

        public override DataType DataType => DataType.Scalar;

        /// <summary>
        /// Starts with output 0 as the magnitude input and no phase input.
        /// </summary>
        public XmcMachineScalarDataEntity()
        {
            _magnitudeInputIndex = 0;
            _phaseInputIndex = -1;
            
            Initialize();
        }

        /// <summary>
        /// Used by the persistence factory to recreate an entity with its stored id; the persisted
        /// properties are then set through the definitions below.
        /// </summary>
        private XmcMachineScalarDataEntity(Guid id)
            : base(id)
        {
            _magnitudeInputIndex = 0;
            _phaseInputIndex = -1;
            
            Initialize();
        }

        static XmcMachineScalarDataEntity()
        {
            // Each property is persisted under its name, with OutputDataType first, then both
            // indexes, and then the base definition is chained in.
            var definition = new PersistedElementDefinition<XmcMachineScalarDataEntity>(
                "XmcMachineScalarDataEntity",
                new IPropertyDefinition<XmcMachineScalarDataEntity>[]
                {
                    new ObjectDefinition<XmcMachineScalarDataEntity, XmcStaticDataEntityOutputDataType>(
                        "OutputDataType",
                        e => e.OutputDataType,
                        (e, v) => e.OutputDataType = v),
                    new ObjectDefinition<XmcMachineScalarDataEntity, int>(
                        "MagnitudeInputIndex",
                        e => e.MagnitudeInputIndex,
                        (e, v) => e.MagnitudeInputIndex = v),
                    new ObjectDefinition<XmcMachineScalarDataEntity, int>(
                        "PhaseInputIndex",
                        e => e.PhaseInputIndex,
                        (e, v) => e.PhaseInputIndex = v)
                },
                id => new XmcMachineScalarDataEntity(id),
                XmcMachineStaticDataEntity.PersistanceDefinition);

            PersistanceDefinition = definition;
        }

        /// <summary>
        /// Determines whether this instance is the magnitude output of a speed extraction.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is a speed data entity; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSpeedDataEntity()
        {
            // Example: a speed extraction whose Output.Index is 0, with magnitude index 0, phase
            // index -1 and type Magnitude, gives true; a phase index other than -1 or the Phase
            // type gives false.
            return ((Extraction is XmcSpeedExtraction) && (_magnitudeInputIndex == ((Extraction as XmcSpeedExtraction)?.Output.Index)) &&
                (_phaseInputIndex == -1) && (OutputDataType == XmcStaticDataEntityOutputDataType.Magnitude));
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            // The indexes are copied only from a source of the same type, and as plain numbers
            // rather than output objects; any other source leaves them unchanged after the base
            // copy.
            var source = sourceNode as XmcMachineScalarDataEntity;
            if (source != null)
            {
                _magnitudeInputIndex = source._magnitudeInputIndex;
                OutputDataType = source.OutputDataType;
                _phaseInputIndex = source._phaseInputIndex;
            }
        }

        /// <summary>
        /// The magnitude output of a speed extraction returns no speed reference; every other
        /// entity defers to the base lookup.
        /// </summary>
        protected override IScalarDataEntity GetSpeedReference()
        {
            if (IsSpeedDataEntity())
            {
                return null;
            }
            else
            {
                return base.GetSpeedReference();
            }
        }

        private void Initialize()
        {
            _scalar = new XmcMachineScalarComponent(this);
        }
    }
}
