/*
 * Provides the abstract base shared by the basic and advanced XMSI logical functions. It exposes
 * the owning XMSI module, narrows GetModule to a cast of Module, and declares the
 * real-time-network query each subclass answers. Its validation adds FunctionId uniqueness among
 * active functions on the same module on top of the inherited checks. Subclasses chain their own
 * persistence definitions to the one declared here and override ElementDefinition.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
    using ch.AlraBex.Lantaria.Configuration.Serialization;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using System;
    
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

    /// <summary>
    /// Represents a logical function of an XMSI module in the DMS configuration hierarchy
    /// </summary>
    public abstract class DmsXmsiLogicalFunction : DmsLogicalFunction
    {
        #region Statics

        /// <summary>
        /// No factory is supplied, unlike the subclass definitions, since this class is abstract
        /// and cannot be instantiated.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiLogicalFunction> PersistanceDefinition = 
            new PersistedElementDefinition<DmsXmsiLogicalFunction>("XmsiLogicalFunction_BaseHolder", DmsLogicalFunction.PersistanceDefinition);

        #endregion

        #region IXmsiLogicalFunction contract

        /// <summary>
        /// Each subclass decides whether its inputs reference the given alarm.
        /// </summary>
        public abstract bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm);

        #endregion

        #region Dependencies

        /// <summary>
        /// The value is read from the property store under "ConcreteModule", and the property is
        /// marked as depending on Parent.
        /// </summary>
        [DependsOnProperty("Parent")]
        public DmsXmsiModule ConcreteModule
        {
            get { return GetValue<DmsXmsiModule>("ConcreteModule"); }
        }

        #endregion

        #region DmsLogicalFunction overrides

        protected override T GetModule<T>()
        {
            // The as-cast yields null instead of throwing when Module is not a T.
            return Module as T;
        }

        #endregion

        #region Construction

        protected DmsXmsiLogicalFunction()
        {
        }

        protected DmsXmsiLogicalFunction(Guid id) : 
            base(id)
        {
        }

        #endregion

        #region Validation

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Uniqueness is checked against ConcreteModule.LogicalFunctions, with only active
            // functions compared. Two active functions with id 3 on one module are reported, but
            // an inactive duplicate is not.
            this.ValidateProperty<DmsXmsiLogicalFunction, int>(f => f.FunctionId, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.NotUniqueOnModuleActiveOnes, 
                new UniqueValidator<DmsXmsiLogicalFunction, int>(f => f.ConcreteModule.LogicalFunctions, f => f.IsActive), results);
        }

        #endregion

        #region IPersistable implementation

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion
    }
}
