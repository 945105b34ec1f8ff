/*
 * Configures a generic vector data entity: a static value with magnitude and phase, tied to the
 * generic channel processing block that is its parent. Two phase rectifiers, one for the measured
 * data and one preferred, start at the same default and only accept members of the system phase
 * rectifier set. The preferred rectifier sets the phase display range. The X and Y display ranges
 * mirror the inherited maximum around zero. A persistence definition built once in the static
 * constructor saves both rectifiers and chains to the static data entity's definition.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
	public class GenericVectorDataEntity : GenericStaticDataEntity, IVectorDataEntity, IGenericChannelDataEntity
	{
	    private Rectifier _phaseMeasuredDataRectifier;
	    private Rectifier _phasePreferredRectifier;

        public static readonly PersistedElementDefinition<GenericVectorDataEntity> PersistanceDefinition;
        
		protected override ConfigurationNodeType NodeType
		{
			get { return GenericConfigurationNodeTypeProvider.GenericVectorDataEntity; }
		}

	    public override IElementDefinition ElementDefinition
	    {
	        get { return PersistanceDefinition; }
	    }

	    public override DataType DataType
		{
			get { return DataType.Vector; }
		}

		[DependsOnProperty("Parent")]
		public GenericChannelProcessingBlock GenericChannelProcessingBlock
		{
			get { return GetValue<GenericChannelProcessingBlock>("Parent"); }
		}

		public override IPoint Point
		{
			get { return GenericChannelProcessingBlock; }
		}

        /// <summary>
        /// The setter rejects null and any rectifier not listed in
        /// SystemRectifierProvider.Phase.AllRectifiers. Values loaded through the persistence
        /// definition pass through the same checks.
        /// </summary>
        public Rectifier PhasePreferredRectifier
	    {
	        get { return _phasePreferredRectifier; }
	        set
	        {
	            if( value == null ) { throw new ArgumentNullException(); }
	            if (!SystemRectifierProvider.Phase.AllRectifiers().Contains(value))
	            {
	                throw new ArgumentException("Invalid rectifier");
	            }
	            _phasePreferredRectifier = value;
	        }
	    }

	    public Rectifier PhaseMeasuredDataRectifier
	    {
	        get
	        {
	            return _phaseMeasuredDataRectifier;
	        }
	        set
	        {
	            if (value == null) { throw new ArgumentNullException(); }
	            if (!SystemRectifierProvider.Phase.AllRectifiers().Contains(value))
	            {
	                throw new ArgumentException("Invalid rectifier");
	            }
	            _phaseMeasuredDataRectifier = value;
	        }
	    }

	    public PhysicalQuantity PhasePhysicalQuantity{ get { return SystemUnitsProvider.PhysicalQuantities.Phase; } }

	    /// <summary>
	    /// Asks the phase rectifier provider for the upper limit under the preferred rectifier,
	    /// converted to the phase default unit. Changing PhasePreferredRectifier changes this value
	    /// and its minimum counterpart.
	    /// </summary>
	    public PhysicalValue PhaseMaxFullDisplayValue
	    {
	        get
	        {
	            return SystemRectifierProvider.Phase.GetMaximumValue( PhasePreferredRectifier ).ConvertTo( SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit );
	        }
	    }

	    public PhysicalValue PhaseMinFullDisplayValue
	    {
	        get
	        {
	            return SystemRectifierProvider.Phase.GetMinimumValue( PhasePreferredRectifier ).ConvertTo( SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit );
	        }
	    }

	    public PhysicalValue XMaxFullDisplayValue { get { return MaxFullDisplayValue; } }

	    /// <summary>
	    /// Mirrors the inherited maximum, so a maximum of 5 gives an X range of -5 to 5. When no
	    /// maximum is set, it returns null rather than multiplying a null value.
	    /// </summary>
	    public PhysicalValue XMinFullDisplayValue { get { return MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1f; } }
	    public PhysicalValue YMaxFullDisplayValue { get { return MaxFullDisplayValue; } }

	    public PhysicalValue YMinFullDisplayValue { get { return MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1f; } }

        #region constructor
        /// <summary>
        /// Both constructors set the rectifiers directly through the fields, skipping the
        /// validating setters.
        /// </summary>
        public GenericVectorDataEntity()
		{
            SetDefaultValues();
		}

		public GenericVectorDataEntity(Guid id)
			: base(id)
		{
            SetDefaultValues();
		}

		/// <summary>
		/// Returns null when the parent is missing or is not of type T.
		/// </summary>
		protected override T GetProcessingBlock<T>()
		{
			return GenericChannelProcessingBlock as T;
		}

	    private void SetDefaultValues()
	    {
	        _phaseMeasuredDataRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
	        _phasePreferredRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
	    }

	    /// <summary>
	    /// The string names must match the saved data. The getters and setters link each saved
	    /// value to its property. The factory rebuilds an entity from its id, and the last argument
	    /// chains in the base entity's saved properties.
	    /// </summary>
	    static GenericVectorDataEntity()
        {
            var persistanceDefinitions = new IPropertyDefinition<GenericVectorDataEntity>[]
            {
                new ObjectDefinition<GenericVectorDataEntity, Rectifier>(
                    "PhaseMeasuredDataRectifier",
                    entity => entity.PhaseMeasuredDataRectifier,
                    (entity, v) => entity.PhaseMeasuredDataRectifier = v,
                    true),
                new ObjectDefinition<GenericVectorDataEntity, Rectifier>(
                    "PhasePreferredRectifier",
                    entity => entity.PhasePreferredRectifier,
                    (entity, v) => entity.PhasePreferredRectifier = v,
                    true)
            };

            PersistanceDefinition = new PersistedElementDefinition<GenericVectorDataEntity>(
                "GenericVectorDataEntity",
                persistanceDefinitions,
                id => new GenericVectorDataEntity(id),
                GenericStaticDataEntity.PersistanceDefinition);
        }
	    #endregion
	}
}
