namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	using System.Collections.Generic;
	using System.Linq;
	using Lantaria.Persistance.Definitions;
	using Lantaria.Common.Configuration;
	using Lantaria.Common.Configuration.CloneManager;
	using Lantaria.Common.Configuration.DataEntities;
	using Lantaria.Common.Configuration.Machinery;
	using Lantaria.Common.Configuration.SamplingSettings;
	using Lantaria.Common.Configuration.Validation;
	using Lantaria.Common.Configuration.Validation.Validators;
	using Lantaria.ObjectDefinition;
	using Lantaria.ObjectDefinition.PropertyDefinition;
	using Lantaria.Persistance.Definitions;

	/// <summary>
	/// Data entity that holds the spectrum data resulting from a processing
	/// </summary>
	public abstract partial class CmSpectrumDataEntity : CmDataEntity, ISpectrumDataEntity
	{
		#region Public Static Fields
		/// <summary>
		/// Definition of persistable properties
		/// </summary>
		public static readonly PersistedElementDefinition<CmSpectrumDataEntity> PersistanceDefinition =
			new PersistedElementDefinition<CmSpectrumDataEntity>("PropertyElementDefinition",
				new IPropertyDefinition<CmSpectrumDataEntity>[]
				{
					new ObjectDefinition<CmSpectrumDataEntity, CmSpectrumFunction>("Function", n => n.Function, (n, v) => n.Function = v, true),
					new ObjectDefinition<CmSpectrumDataEntity, bool>("UseCustomFullDisplayValues", n => n.UseCustomFullDisplayValues, (n, v) => n.UseCustomFullDisplayValues = v, true),
					new ObjectDefinition<CmSpectrumDataEntity, PhysicalValue>("CustomMinFullDisplayValue", n => n._customMinFullDisplayValue, (n, v) => n._customMinFullDisplayValue = v, true),
					new ObjectDefinition<CmSpectrumDataEntity, PhysicalValue>("CustomMaxFullDisplayValue", n => n._customMaxFullDisplayValue, (n, v) => n._customMaxFullDisplayValue = v, true)
				},
				CmDataEntity.PersistanceDefinition,
				null);
		#endregion

		#region Private Fields
		/// <summary>
		/// User defined Max Value to scale display to
		/// </summary>
		private PhysicalValue _customMaxFullDisplayValue;

		/// <summary>
		/// User defined Min Value to scale display to
		/// </summary>
		private PhysicalValue _customMinFullDisplayValue;

		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the persistance definition.
		/// </summary>
		/// <value>The persistance definition.</value>
		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		/// <summary>
		/// Gets the point.
		/// </summary>
		/// <value>The point.</value>
		public override IPoint Point
		{
			// Throws when the processing is not set, unlike most members here, which use null
			// propagation.
			get { return this.Processing.ProcessingBlock; }
		}

		/// <summary>
		/// Gets the processing.
		/// </summary>
		/// <value>The processing.</value>
		[DependsOnProperty("Parent")]
		public CmProcessing Processing
		{
			get { return this.GetValue<CmProcessing>("Processing"); }
		}

		/// <summary>
		/// Contains a value describing the resulting function of the spectrum data entity
		/// </summary>
		public CmSpectrumFunction Function { get; set; }

		/// <summary>
		/// Gets the sampling settings.
		/// </summary>
		/// <value>The sampling settings.</value>
		public ISamplingSettings Sampling
		{
			get
			{
				ISamplingSettings sampligSettings = null;
				// Only the first input spectrum whose entity is dynamic and has sampling settings
				// counts, so later inputs with other settings are ignored. Null is returned when
				// there is no processing, no block or no such input.
				var entry = this.Processing?.ProcessingBlock?.InputSpectra?.FirstOrDefault(i => (i.SpectrumDataEntity as IDynamicDataEntity)?.Sampling != null);

				if (entry != null)
				{
					var dynamic = (IDynamicDataEntity)entry.SpectrumDataEntity;
					sampligSettings = dynamic.Sampling;
				}

				return sampligSettings;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use custom full display values.
		/// </summary>
		/// <value>
		///   <c>true</c> if custom full display values should be used; otherwise, <c>false</c>.
		/// </value>
		public bool UseCustomFullDisplayValues { get; set; }

		/// <summary>
		/// Gets or sets the minimum full display value.
		/// </summary>
		/// <value>The minimum full display value.</value>
		public PhysicalValue CustomMinFullDisplayValue
		{
			get
			{
				// The stored custom value is matched against the current physical quantity. When
				// it does not match, the default is returned, so a change of quantity on the
				// processing falls back to the default range without touching the stored field.
				return this.GetMatchingPhysicalValue(this._customMinFullDisplayValue, this.PhysicalQuantity, x => this.DefaultMinFullDisplayValue);
			}
			set
			{
				this._customMinFullDisplayValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum full display value.
		/// </summary>
		/// <value>The maximum full display value.</value>
		public PhysicalValue CustomMaxFullDisplayValue
		{
			get
			{
				// Same matching as the minimum: a stored maximum that no longer fits the physical
				// quantity falls back to the processing's maximum display value.
				return this.GetMatchingPhysicalValue(this._customMaxFullDisplayValue, this.PhysicalQuantity, x => this.DefaultMaxFullDisplayValue);
			}
			set
			{
				this._customMaxFullDisplayValue = value;
			}
		}

		/// <summary>
		/// The system defined minimum display value
		/// </summary>
		public PhysicalValue DefaultMinFullDisplayValue
		{
			get
			{
				// The default minimum is always zero in the quantity's default unit, so a spectrum
				// display starts at zero unless custom values are used.
				return this.PhysicalQuantity != null
					? new PhysicalValue(0, this.PhysicalQuantity.DefaultUnit, true)
					: null;
			}
		}

		/// <summary>
		/// The system defined maximum display value
		/// </summary>
		public PhysicalValue DefaultMaxFullDisplayValue => this.PhysicalQuantity != null ? this.Processing?.MaxFullDisplayValue : null;

		/// <summary>
		/// Gets the line count.
		/// </summary>
		/// <value>The line count.</value>
		public int LineCount => this.Processing?.LineCount ?? 0;

		/// <summary>
		/// Gets the is full spectrum flag
		/// </summary>
		/// <value>The full spectrum flag.</value>
		public bool IsFullSpectrum => this.Processing?.IsFullSpectrum ?? false;

		/// <summary>
		/// Gets the maximum full display value.
		/// </summary>
		/// <value>The maximum full display value.</value>
		public PhysicalValue MaxFullDisplayValue => !this.UseCustomFullDisplayValues
				? this.Processing?.MaxFullDisplayValue
				: this.CustomMaxFullDisplayValue;

		/// <summary>
		/// Gets the minimum full display value.
		/// </summary>
		/// <value>The minimum full display value.</value>
		public PhysicalValue MinFullDisplayValue => !this.UseCustomFullDisplayValues
				? this.Processing?.MinFullDisplayValue
				: this.CustomMinFullDisplayValue;

		/// <summary>
		/// Gets the max frequency.
		/// </summary>
		/// <value>The max frequency.</value>
		public PhysicalValue FrequencyMaxFullDisplayValue => this.Processing?.FrequencyMaxFullDisplayValue;

		/// <summary>
		/// Gets the min frequency.
		/// </summary>
		/// <value>The min frequency.</value>
		public PhysicalValue FrequencyMinFullDisplayValue => this.Processing?.FrequencyMinFullDisplayValue;

		/// <summary>
		/// Gets the measured data rectifier.
		/// </summary>
		/// <value>The measured data rectifier.</value>
		public override Rectifier MeasuredDataRectifier => this.Processing?.MeasuredDataRectifier;

		/// <summary>
		/// Gets the physical quantity.
		/// </summary>
		/// <value>The physical quantity.</value>
		public override PhysicalQuantity PhysicalQuantity => this.Processing?.PhysicalQuantity;

		/// <summary>
		/// Gets the type of the data.
		/// </summary>
		/// <value>The type of the data.</value>
		public override DataType DataType
		{
			get { return DataType.Spectrum; }
		}

		/// <summary>
		/// Gets the prefered rectifier with which to display a phase.
		/// </summary>
		/// <value>The phase prefered rectifier.</value>
		public Rectifier PhasePreferredRectifier
		{
			// A spectrum entity has no phase, as HasPhase states, so every phase member throws
			// instead of returning a value.
			get { throw new System.NotSupportedException(); }
		}

		/// <summary>
		/// Gets the measured data rectifier of the phase.
		/// </summary>
		/// <value>The phase measured data rectifier.</value>
		public Rectifier PhaseMeasuredDataRectifier
		{
			get { throw new System.NotSupportedException(); }
		}

		/// <summary>
		/// Gets the maximum full display value of the phase.
		/// </summary>
		/// <value>The phase maximum full display value.</value>
		public PhysicalValue PhaseMaxFullDisplayValue
		{
			get { throw new System.NotSupportedException(); }
		}

		/// <summary>
		/// Gets the minimum full display value of the phase.
		/// </summary>
		/// <value>The phase minimum full display value.</value>
		public PhysicalValue PhaseMinFullDisplayValue
		{
			get { throw new System.NotSupportedException(); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has a phase indication.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has phase; otherwise, <c>false</c>.
		/// </value>
		public bool HasPhase
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the window type info
		/// </summary>
		public string WindowTypeInfo => this.Processing?.WindowTypeInfo;
		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CmSpectrumDataEntity"/> class.
		/// </summary>
		protected CmSpectrumDataEntity()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CmSpectrumDataEntity"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		protected CmSpectrumDataEntity(System.Guid id)
			: base(id)
		{
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Gets the physical quantity that describes the resulting frequency of this spectrum
		/// </summary>
		/// <param name="samplingMode"></param>
		/// <returns></returns>
		public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
		{
			// Throws when the processing is not set; callers must ensure the entity is attached
			// first.
			return this.Processing.GetFrequencyPhysicalQuantity(samplingMode);
		}

		#endregion

		#region Protected Methods
		/// <summary>
		/// Returns the relevant parents.
		/// </summary>
		/// <param name="parents">List of parent.</param>
		protected override void GetParents(List<IConfigurationNode> parents)
		{
			if (this.Processing != null)
			{
				parents.Add(this.Processing);
			}
		}

		/// <summary>
		/// Provides access to physical properties of the config node
		/// </summary>
		/// <param name="view">The desired parent</param>
		/// <returns>
		/// The parent
		/// </returns>
		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			// Every view except machinery resolves to the processing; only the machinery view goes
			// to the base lookup.
			if (!view.Equals(ConfigurationView.Machinery))
			{
				return this.Processing;
			}

			return base.GetParent(view);
		}

		/// <summary>
		/// Queries this instance and returns the speed reference of the childe entity adding it self to the query.
		/// </summary>
		/// <returns>
		/// The speed reference provider, null if this instance does not provides a speed reference.
		/// </returns>
		protected override IScalarDataEntity GetSpeedReference()
		{
			return this.Processing?.SpeedReference;
		}

		/// <summary>
		/// Validates the node.
		/// </summary>
		/// <param name="results">The results.</param>
		protected override void ValidateNode(ValidationResultCollection results)
		{
			// Three checks follow: max greater than min, then max not null, then min not null. A
			// missing value can therefore show both as a range error and as a not-null error.
			base.ValidateNode(results);

			// max display must be greater than min display
			this.ValidateProperty(x => x.MaxFullDisplayValue, ValidationResultLevel.ActivationError, CmValidationResultMessageProvider.InvalidFullDisplayRange, "MaxFullDisplayValue must be set",
				new ComparisonWithValidator<CmSpectrumDataEntity, PhysicalValue>(ComparisonOperator.Greater, x => x.MinFullDisplayValue, "MinFullDisplayValue must be set"), results);

			// max display must not be null
			this.ValidateProperty(x => x.MaxFullDisplayValue, ValidationResultLevel.ActivationError, "MaxFullDisplayValue must be set", Singleton<NotNullValidator<CmSpectrumDataEntity, PhysicalValue>>.Instance, results);
			// Both checks run on the effective values, so they look at the processing range or the
			// custom range depending on UseCustomFullDisplayValues.
			this.ValidateProperty(x => x.MinFullDisplayValue, ValidationResultLevel.ActivationError, "MinFullDisplayValue must be set", Singleton<NotNullValidator<CmSpectrumDataEntity, PhysicalValue>>.Instance, results);
		}
		/// <summary>
		/// Copies from.
		/// </summary>
		/// <param name="sourceNode">The source node.</param>
		/// <param name="cloneManager">The clone manager.</param>
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);

			CmSpectrumDataEntity source = sourceNode as CmSpectrumDataEntity;
			if (source != null)
			{
				// Copying goes through the public getters, so the custom values copied are the
				// matched ones, which may already be the defaults of the source quantity rather
				// than its stored fields.
				this.Function = source.Function;
				this.UseCustomFullDisplayValues = source.UseCustomFullDisplayValues;
				this.CustomMaxFullDisplayValue = source.CustomMaxFullDisplayValue;
				this.CustomMinFullDisplayValue = source.CustomMinFullDisplayValue;
			}
		}
		#endregion
	}
}
