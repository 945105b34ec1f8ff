/*
 * Abstract base for boolean entities tied to a measurement input. Each subclass decides whether it
 * may feed logical functions or relays and which Mpc4g2ScalarComponent it returns. Its persistence
 * definition passes no factory, since an abstract type cannot be instantiated; it only links the
 * Mpc4g2BooleanEntity definition and adds no properties of its own.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2MeasurementInputBooleanEntity : Mpc4g2BooleanEntity, ILogicalFunctionInput, IRelayInput
    {
        public static readonly PersistedElementDefinition<Mpc4g2MeasurementInputBooleanEntity> PersistanceDefinition;

        static Mpc4g2MeasurementInputBooleanEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2MeasurementInputBooleanEntity>(
          Mpc4g2ConfigurationPackageIdentifierProvider.Id,
          new IPropertyDefinition<Mpc4g2MeasurementInputBooleanEntity>[0],
          Mpc4g2BooleanEntity.PersistanceDefinition);
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Protected constructors restrict construction to subclasses; the Guid overload passes a
        /// stored identity on to the base class.
        /// </summary>
        protected Mpc4g2MeasurementInputBooleanEntity()
        {
        }

        protected Mpc4g2MeasurementInputBooleanEntity(System.Guid id) : base(id)
        {
        }

        public abstract bool IsSupportedForLogicalFunctionInput { get; }

        public abstract bool IsSupportedForRelayInput { get; }

        public abstract Mpc4g2ScalarComponent ScalarComponent { get; }
    }
}
