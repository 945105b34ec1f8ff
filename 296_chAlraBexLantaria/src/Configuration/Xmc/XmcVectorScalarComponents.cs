/*
 * Two scalar components read the amplitude and the phase out of vector data items. Each one passes
 * a fixed Guid and its dimension to the ScalarComponent base. GetValue throws ArgumentException
 * for any item that is not an XmcVectorDataItem. The phase component also requires an
 * XmcMachineVectorDataEntity. It forwards its physical quantity, rectifiers and display range to
 * that entity's phase-specific properties, while the amplitude component keeps the base
 * implementations.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /*
    ---------------------------------
    Vector amplitude scalar component
    ---------------------------------
    */

    internal class XmcVectorAmplitudeScalarComponent : ScalarComponent
    {
        /// <summary>
        /// This fixed Guid identifies the amplitude component and is handed to the base
        /// constructor.
        /// </summary>
        private static readonly Guid _scalarGuid = new Guid("DABBA801-E042-46B9-8291-26D607BDE11B");

        public override string Name
        {
            get { return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Amplitude; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcVectorAmplitudeScalarComponent"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public XmcVectorAmplitudeScalarComponent(IStaticDataEntity entity) :
            base(entity, _scalarGuid, ScalarComponentDimension.Amplitude)
        {
            // This check runs only after the base constructor has already received the entity.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override float GetValue(ILantariaStaticDataItem item)
        {
            // The as-cast turns any other item type, and null, into null. Such items are then
            // rejected with the parameter name used as both message and name.
            var i = item as XmcVectorDataItem;

            if (i == null)
            {
                throw new ArgumentException(nameof(item), nameof(item));
            }

            return i.Value.Amplitude;
        }
    }

    /*
    ----------------------------
    Vector phase scalar component
    ----------------------------
    */

    internal class XmcVectorPhaseScalarComponent : ScalarComponent
    {
        private static readonly Guid _scalarGuid = new Guid("346B664D-E68E-431c-95D6-8D5E28CCED09");

        /// <summary>
        /// A typed reference is kept so the phase-specific properties can be read from the entity.
        /// </summary>
        private readonly XmcMachineVectorDataEntity _entity;

        public override string Name
        {
            get { return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Phase; }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            // Each property is read from the entity on every access, so later changes on the
            // entity show through.
            get { return _entity.PhasePhysicalQuantity; }
        }

        public override Rectifier PreferredRectifier
        {
            get { return _entity.PhasePreferredRectifier; }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get { return _entity.PhaseMeasuredDataRectifier; }
        }

        public override PhysicalValue MaxFullDisplayValue
        {
            get { return _entity.PhaseMaxFullDisplayValue; }
        }

        public override PhysicalValue MinFullDisplayValue
        {
            get { return _entity.PhaseMinFullDisplayValue; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcVectorPhaseScalarComponent"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public XmcVectorPhaseScalarComponent(IStaticDataEntity entity) :
            base(entity, _scalarGuid, ScalarComponentDimension.Phase)
        {
            // A null entity or one of another type both end in ArgumentException here. A null
            // entity does not produce an ArgumentNullException.
            _entity = entity as XmcMachineVectorDataEntity;

            if (_entity == null) throw new ArgumentException("entity", "entity");
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override float GetValue(ILantariaStaticDataItem item)
        {
            var i = item as XmcVectorDataItem;

            // Non-vector items, and null, are rejected the same way as in the amplitude component.
            if (i == null) throw new ArgumentException("item", "item");

            return i.Value.Phase;
        }
    }
}
