using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public abstract class DmsLogicalFunction : ConfigurationNode, IBooleanEntityProvider
	{
		private static readonly Guid _outputGuid = new Guid("6D3C8509-367A-4B7E-8AEB-FEA0534FDCCB");

		private readonly IBooleanEntity[] _booleanEntities;

		public static readonly PersistedElementDefinition<DmsLogicalFunction> PersistanceDefinition = new PersistedElementDefinition<DmsLogicalFunction>("DmsLogicalFunction", new IPropertyDefinition<DmsLogicalFunction>[]
		{
			new ObjectDefinition<DmsLogicalFunction, int>("FunctionId", f => f.FunctionId, (f, v) => f.FunctionId = v, true),
			new ObjectDefinition<DmsLogicalFunction, LogicalOperator>("Function", f => f.Function, (f, v) => f.Function = v, true),
			new ObjectDefinition<DmsLogicalFunction, int>("VotingNumber", f => f.VotingNumber, (f, v) => f.VotingNumber = v, true),
			new CollectionDefinition<DmsLogicalFunction, DmsLogicalFunctionInput>("Inputs", f => f.Inputs, (f, v) => f.Inputs.Add(v), (f, v) => f.Inputs.Remove(v))
		}, ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty("Parent")]
		public DmsModule Module => GetValue<DmsModule>(nameof(Module));

		public int FunctionId
		{
			get => GetValue<int>(nameof(FunctionId));
			set => SetValue(value, nameof(FunctionId));
		}

		public LogicalOperator Function
		{
			get => GetValue<LogicalOperator>(nameof(Function));
			set => SetValue(value, nameof(Function));
		}

		public int VotingNumber
		{
			get => GetValue<int>(nameof(VotingNumber));
			set => SetValue(value, nameof(VotingNumber));
		}

		public LantariaObservableCollection<DmsLogicalFunctionInput> Inputs
		{
			get => GetValue<LantariaObservableCollection<DmsLogicalFunctionInput>>(nameof(Inputs));
			private set => SetValue(value, nameof(Inputs));
		}

		public IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities;

		public abstract string TypeName { get; }

		public abstract LogicalFunctionType LogicalFunctionType { get; }

		protected DmsLogicalFunction()
		{
			Inputs = new LantariaObservableCollection<DmsLogicalFunctionInput>();
			_booleanEntities = new IBooleanEntity[1]
			{
				new DmsLogicalFunctionBooleanEntity(this, _outputGuid)
			};
		}

		protected DmsLogicalFunction(Guid id)
			: base(id)
		{
			Inputs = new LantariaObservableCollection<DmsLogicalFunctionInput>();
			_booleanEntities = new IBooleanEntity[1]
			{
				new DmsLogicalFunctionBooleanEntity(this, _outputGuid)
			};
		}

		public abstract bool IsSupportedForInput(IBooleanEntity booleanEntity);

		protected abstract T GetModule<T>() where T : DmsModule;

		public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity
		{
			list.AddRange(_booleanEntities.OfType<TBooleanEntity>().Where(e => filter == null || filter(e)));
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is DmsLogicalFunction sourceFunction)
			{
				FunctionId = sourceFunction.FunctionId;
				Function = sourceFunction.Function;
				VotingNumber = sourceFunction.VotingNumber;
				Inputs.Clear();
				foreach (DmsLogicalFunctionInput input in sourceFunction.Inputs)
				{
					Inputs.Add(input.Clone());
				}
			}
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);
			this.ValidateProperty(f => f.Inputs.Select(i => i.BooleanEntity), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.LogicalFunctionActiveMinInputsCount, "LogicalFunctionActiveMinInputsCount", new CountValidator<DmsLogicalFunction, IBooleanEntity>(ComparisonOperator.GreaterOrEquals, 1, (IBooleanEntity booleanEntity) => booleanEntity != null && booleanEntity.IsActive), results);
			if (Function == LogicalOperator.Voting)
			{
				this.ValidateProperty(f => f.VotingNumber, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.LogicalFunctionVotingNumberGreaterThanInputCount, "LogicalFunctionVotingNumberGreaterThanInputCount", new ComparisonValidator<DmsLogicalFunction, int>(ComparisonOperator.LessOrEqual, Inputs.Count), results);
			}
			this.ValidateProperty(f => f.Inputs.Select(i => i.BooleanEntity).All(b => b == null || IsSupportedForInput(b)), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.LogicalFunctionContainsUnsupportedInputs, "LogicalFunctionContainsUnsupportedInputs", new ComparisonValidator<DmsLogicalFunction, bool>(ComparisonOperator.Equal, true), results);
		}
	}
}
