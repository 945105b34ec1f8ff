/*
 * Describes a scalar value computed by a dual mathematical-function processing block from two
 * input data entities. The block, and through its Protection the function and inputs A and B, are
 * looked up each time from ProcessingBlock rather than stored. The display-value defaults, the
 * default name and the physical quantity are all derived from that block or from the entity owner.
 * A persistence definition rebuilds instances by id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Extension;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// MPC4G2 implementation of IMathFunctionDataEntity
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), "MathFunctionDataEntity_Name")]
    public class Mpc4g2MathFunctionDataEntity : Mpc4g2StaticDataEntity, IMpc4g2ScalarDataEntity
    {
        /// <summary>
        /// Adds no properties of its own and chains to the static data entity's definition; the
        /// factory lambda is what loading uses, so loaded instances go through the id constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2MathFunctionDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2MathFunctionDataEntity>(
                "MathFunctionDataEntity",
                new IPropertyDefinition<Mpc4g2MathFunctionDataEntity>[0],
                (id) => new Mpc4g2MathFunctionDataEntity(id),
                Mpc4g2StaticDataEntity.PersistanceDefinition);

        #region Implementation of Mpc4g2DataEntityBase
        #region Protected methods

        protected override Common.Configuration.ConfigurationNodeType NodeType =>
            Mpc4g2.Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2MathFunctionDataEntity;
    
        #endregion Protected methods
        #region Public properties

        public override global::ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion
    
        #endregion Implementation of Mpc4g2DataEntityBase

        #region Implementation of Mpc4g2RelatedDataentity
        #region Public properties

        /// <summary>
        /// The 'as' cast gives null when ProcessingBlock is missing or of another type, which is
        /// why the input properties and GetDefaultName use null-conditional access on it.
        /// </summary>
        public Mpc4g2DualMathematicalFunctionProcessingBlock MathFunctionProcessingBlock =>
            ProcessingBlock as Mpc4g2DualMathematicalFunctionProcessingBlock;

        /// <summary>
        /// Null when the block or its Protection is absent, or no entity A is selected on it.
        /// </summary>
        public IMpc4g2StaticDataEntity InputDataEntityA => MathFunctionProcessingBlock?.Protection?.DataEntityA;

        public IMpc4g2StaticDataEntity InputDataEntityB => MathFunctionProcessingBlock?.Protection?.DataEntityB;

        #endregion
    
        #endregion Implementation of Mpc4g2RelatedDataentity

        #region Implementation of Mpc4g2ScalarDataEntity

        #region Properties
		/// <summary>
		/// Takes the owner's default quantity for the primary scalar dimension, so it follows the
		/// owner; it is null when there is no EntityOwner.
		/// </summary>
		public override PhysicalQuantity PhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity(PrimaryScalarComponentDimension, this);
        #endregion Properties
        #region  Protected members

        /// <summary>
        /// A new one-element array is built on each read, so the amplitude is the only scalar
        /// component.
        /// </summary>
        public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent };

   

        /// <summary> The minimum physical "Full display value". </summary>
        public override PhysicalValue DefaultMinFullDisplayValue =>
            ((Mpc4g2DualMathematicalFunctionProcessingBlock)ProcessingBlock).Protection.GetMinFullDisplayValue(this, MeasuredDataRectifier, true, true);

        /// <summary> The maximum physical "Full display value". </summary>
        public override PhysicalValue DefaultMaxFullDisplayValue =>
            ((Mpc4g2DualMathematicalFunctionProcessingBlock)ProcessingBlock).Protection.GetMaxFullDisplayValue(this, true, true);
    
        #endregion  Protected members
        #region IDynamicDataEntity implementation

        /// <summary>
        /// Set once at construction and never reassigned.
        /// </summary>
        public override Common.Configuration.DataType DataType { get; } = Common.Configuration.DataType.Scalar;
        #endregion

        #endregion Implementation of Mpc4g2ScalarDataEntity

        #region public methods

        /// <summary> Default constructor </summary>
        public Mpc4g2MathFunctionDataEntity()
        {
            // Only the parameterless constructor adds the bad-data-quality flag; the id
            // constructor used by the persistence factory does not call this.
            InitializeBooleanEntities();
        }

        public Mpc4g2MathFunctionDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Picks one of three names: Undefined when no function is configured, the function's
        /// localized name when either input is missing, and otherwise the function's format filled
        /// with input A's name as {0} and input B's as {1}.
        /// </summary>
        public override string GetDefaultName()
        {
            var function = MathFunctionProcessingBlock?.Protection;
            var inputA = InputDataEntityA;
            var inputB = InputDataEntityB;

            if (function == null)
                return Localization.Packages.Common.MathematicalFunction.Undefined;
            if (inputA == null || inputB == null)
                return function.Function.GetLocalizedString();
            return string.Format(function.Function.GetFunctionFormat(),
                inputA.Name, inputB.Name);
        }

        /// <summary>
        /// Lets listeners re-read Name after the function or input names that GetDefaultName uses
        /// have changed; nothing in this class calls it.
        /// </summary>
        public void HandleDefaultNameChanged()
        {
            RaisePropertyChanged(nameof(Name));
        }
        #endregion public methods

        #region Private methods

        /// <summary>
        /// Adds exactly one boolean entity.
        /// </summary>
        private void InitializeBooleanEntities()
        { 
            this.BooleanEntities.Add(new Mpc4g2BadDataQualityFlagBooleanEntity());
        }

        #endregion
    }
}
