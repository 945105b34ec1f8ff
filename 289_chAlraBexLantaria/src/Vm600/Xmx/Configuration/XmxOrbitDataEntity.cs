/*
 * Exposes an unfiltered orbit data entity built from the X and Y waveforms of the two single
 * channels behind a dual channel. Each waveform is reached through the owner's processing block
 * and that channel's standard dynamic processing, and a null at any step gives a null waveform.
 * Display ranges and sensor orientations are kept per axis and handed off to the matching waveform
 * or input channel. It adds no persisted properties of its own to the base definition.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using ch.AlraBex.Lantaria.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public class XmxOrbitDataEntity : XmxDataEntity, IXmxUnfilteredOrbitDataEntity
    {
        /// <summary>
        /// The property list is empty, so only what XmxDataEntity.PersistanceDefinition covers is
        /// stored; the factory builds instances through the Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxOrbitDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmxOrbitDataEntity>(
            "Xmx_OrbitDataEntity",
            new IPropertyDefinition<XmxOrbitDataEntity>[]
            {
            }, 
            id => new XmxOrbitDataEntity(id), 
            XmxDataEntity.PersistanceDefinition);

        #region properties


        private XmxSingleChannel XSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as XmxDualChannel)?.XSingleChannelSlot?.Object as XmxSingleChannel;
        private XmxSingleChannel YSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as XmxDualChannel)?.YSingleChannelSlot?.Object as XmxSingleChannel;
        

       
        /// <summary>
        /// The explicit cast throws InvalidCastException for a processing block of another type,
        /// while a missing channel or block gives null.
        /// </summary>
        private XmxStandardDynamicProcessing XStandardProcessing => ((XmxDynamicWithProcessingsProcessingBlock)XSingleChannel?.ProcessingBlock)?.Monitoring.StandardProcessing;
        private XmxStandardDynamicProcessing YStandardProcessing => ((XmxDynamicWithProcessingsProcessingBlock)YSingleChannel?.ProcessingBlock)?.Monitoring.StandardProcessing;
        protected override ConfigurationNodeType NodeType { get { return XmxConfigurationNodeTypeProvider.XmxOrbitDataEntity; } }

        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        public override DataType DataType { get { return DataType.Orbit; } }

        [DependsOnProperty("Parent")]   // Property is set when owner sets this 
        public IXmxDataEntityOwner EntityOwner => GetValue<IXmxDataEntityOwner>();

        /// <summary>
        /// An orbit carries no measured-data rectifier, so this is always null.
        /// </summary>
        public override Rectifier MeasuredDataRectifier => null;

        public XmxWaveformDataEntity XWaveform => XStandardProcessing?.Waveform;
        public XmxWaveformDataEntity YWaveform => YStandardProcessing?.Waveform;
        IWaveformDataEntity IUnfilteredOrbitDataEntity.XWaveform => XWaveform;
        IWaveformDataEntity IUnfilteredOrbitDataEntity.YWaveform => YWaveform;
        IDataEntity IDualChannelDataEntity.XDataEntity => XWaveform;
        IDataEntity IDualChannelDataEntity.YDataEntity => YWaveform;

        /// <summary>
        /// Takes the X waveform's quantity, or Y's when X or its quantity is null.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => XWaveform?.PhysicalQuantity ?? YWaveform?.PhysicalQuantity;

        /// <summary>
        /// Each axis reads only its own waveform and gives null when that waveform is missing; the
        /// default values below behave the same way.
        /// </summary>
        public PhysicalValue XMaxFullDisplayValue => XWaveform?.MaxFullDisplayValue;
        public PhysicalValue XMinFullDisplayValue => XWaveform?.MinFullDisplayValue;
        public PhysicalValue YMaxFullDisplayValue => YWaveform?.MaxFullDisplayValue;
        public PhysicalValue YMinFullDisplayValue => YWaveform?.MinFullDisplayValue;

        public PhysicalValue XDefaultMaxFullDisplayValue => XWaveform?.DefaultMaxFullDisplayValue;
        public PhysicalValue XDefaultMinFullDisplayValue => XWaveform?.DefaultMinFullDisplayValue;
        public PhysicalValue YDefaultMaxFullDisplayValue => YWaveform?.DefaultMaxFullDisplayValue;
        public PhysicalValue YDefaultMinFullDisplayValue => YWaveform?.DefaultMinFullDisplayValue;

        public AngleValue XSensorOrientation => XSingleChannel?.InputChannel?.SensorOrientation;
        public AngleValue YSensorOrientation => YSingleChannel?.InputChannel?.SensorOrientation;

        /// <summary>
        /// X first, then Y; null when neither waveform exists.
        /// </summary>
        public ISamplingSettings Sampling => XWaveform != null ? XWaveform.Sampling : YWaveform?.Sampling;
        /// <summary>
        /// Counts only the X waveform and gives 0 when it is missing, with no fallback to Y.
        /// </summary>
        public int PointCount => XWaveform?.PointCount ?? 0;

        /// <summary>
        /// Always two elements, X then Y, either of which can be null.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[] { XWaveform, YWaveform };

        /// <summary>
        /// Reads only the X waveform, with no fallback to Y.
        /// </summary>
        public override XmxMeasurementMode MeasurementMode => XWaveform.MeasurementMode;

        #endregion

        #region construction
        /// <summary>
        /// Initializes a new instance of the <see cref="XmxOrbitDataEntity"/> class
        /// </summary>
        public XmxOrbitDataEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmxOrbitDataEntity"/> class
        /// </summary>
        /// <param name="id">Id of data entity</param>
        private XmxOrbitDataEntity(Guid id)
            : base(id)
        {
        }

        #endregion construction

        public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            // Fixed-frequency sampling maps to time and order-tracked sampling to tracked time;
            // any other mode throws NotSupportedException.
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;

                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;

                default:
                    throw new NotSupportedException();
            }
        }

        public override string GetDefaultName()
        {
            return global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_UnfilteredOrbit;
        }

        protected override T GetProcessingBlock<T>()
        {
            // Null when there is no owner or its processing block is not a T.
            return XmxDataEntityOwner?.ProcessingBlock as T;
        }
    }
}
