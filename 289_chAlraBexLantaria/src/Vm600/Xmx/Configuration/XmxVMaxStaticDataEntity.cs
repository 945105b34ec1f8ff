/*
 * Abstract base shared by the VMax scalar and vector entities. It adds a persisted Averages count
 * and views the processing block as the dual-bearing absolute vibration block. Its default
 * full-scale display values come from that block's Monitoring. Averages defaults to MIN_AVERAGES
 * only on the parameterless path and is checked by a range rule added on top of the inherited
 * rules. Subclasses supply MeasuredDataRectifier, which feeds the default minimum display value.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	using System.Collections.Generic;
	using Common.Configuration.Validation;
	using Common.Configuration.ValidationFramework.Rules;
	using Localization.Packages.Common;
	using static Localization.Packages.Vm600.Xmx;
	using ObjectDefinition.PropertyDefinition;
	using Persistance;
	using Lantaria;
	using Persistance.Definitions;
	using Bmc = ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualBearingAbsoluteVibration.XmxDualBearingAbsoluteVibrationProcessingBlock;

	/// <summary>
	///     Bearing Monitoring.
	/// </summary>
	public abstract class XmxVMaxStaticDataEntity : XmxPhysicalQuantityMaxStaticDataEntity
	{
		/// <summary>
		/// The Minimum allowed set for averages.
		/// </summary>
		public const int MIN_AVERAGES = 1;
		/// <summary>
		/// The Maximum allowed set for averages.
		/// </summary>
		public const int MAX_AVERAGES = 100;

		/// <summary>
		/// The new modifier hides the parent's static definition. The parent definition is chained
		/// so its properties are persisted too. No factory lambda is given, because the class is
		/// abstract and concrete subclasses create the instances.
		/// </summary>
		public new static readonly PersistedElementDefinition<XmxVMaxStaticDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmxVMaxStaticDataEntity>(
			nameof( XmxVMaxStaticDataEntity ),
			new IPropertyDefinition<XmxVMaxStaticDataEntity>[]
			{
				new ObjectDefinition<XmxVMaxStaticDataEntity, int>(
					"Averages",
					( parameters )=>parameters.Averages,
					( averaging, averages )=>{ averaging.Averages = averages; },
					true ),
			},
			XmxPhysicalQuantityMaxStaticDataEntity.PersistanceDefinition
		);

		#region IDefinedObject
		public override IElementDefinition ElementDefinition => PersistanceDefinition;
		#endregion
		#region IDataEntity
		/// <summary>
		/// The as-cast yields null when the block is of another type; the ?. chains below then make
		/// both default display values null instead of throwing.
		/// </summary>
		public Bmc ProcessingBlock => base.ProcessingBlock as Bmc;
		/// <summary>
		///     DefaultMinFullDisplayValue in display Units
		/// </summary>
		public override PhysicalValue DefaultMinFullDisplayValue => ProcessingBlock?.Monitoring?.GetMinFullDisplayValue( this, MeasuredDataRectifier, false, true );

		/// <summary>
		///     DefaultMaxFullDisplayValue in display Units
		/// </summary>
		public override PhysicalValue DefaultMaxFullDisplayValue => ProcessingBlock?.Monitoring?.GetMaxFullDisplayValue( this, false, true );

		#endregion

		/// <summary>
		/// How many times to apply the filter algorithm.
		/// </summary>
		[LocalizedDisplayName(typeof(Measurements),nameof(Measurements.Averages))]
		public int Averages
		{
			// Stored through the shared GetValue/SetValue property store rather than a field,
			// which is what the "Averages" persistence accessor reads and writes.
			get => this.GetValue<int>( );
			set => this.SetValue( value );
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="XmxVMaxStaticDataEntity" /> class.
		/// </summary>
		protected XmxVMaxStaticDataEntity() : base( XmxVElteToEntity_DefaultName )
		{
			// Only newly created entities get this default; the Guid constructor leaves Averages
			// to be filled from persisted data.
			Averages = MIN_AVERAGES;
		}

		protected XmxVMaxStaticDataEntity( System.Guid id ) : base( id, XmxVElteToEntity_DefaultName )
		{
		}

		public override ValidationRuleSet GetValidationRules()
		{
			var baseSet = base.GetValidationRules();
			var rules = new List<IValidationRule>
			{
					new RangeValidationRule<XmxVMaxStaticDataEntity, int>(ValidationResultLevel.ActivationError,(entity)=>entity.Averages,MIN_AVERAGES,MAX_AVERAGES,true,true)
			};
			// GetType() keys the set to the runtime subclass, and baseSet carries the inherited
			// rules along.
			return new ValidationRuleSet( GetType( ), rules, baseSet );
		}
	}
}
