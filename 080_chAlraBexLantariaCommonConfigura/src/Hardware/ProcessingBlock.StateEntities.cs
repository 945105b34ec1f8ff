using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
	public abstract partial class ProcessingBlock
	{
		public LantariaObservableCollection<ILantariaStateEntity> StateEntities
		{
			get { return GetValue<LantariaObservableCollection<ILantariaStateEntity>>(); }
			set { SetValue(value); }
		}

		private void InitializeStateEntities()
		{
			StateEntities = new LantariaObservableCollection<ILantariaStateEntity>();
		}

		private static IPropertyDefinition<ProcessingBlock>[] CreatePropertyDefinitions()
		{
			return new IPropertyDefinition<ProcessingBlock>[]
			{
				new CollectionDefinition<ProcessingBlock, ILantariaStateEntity>(
					nameof(StateEntities),
					processingBlock => processingBlock.StateEntities,
					(processingBlock, stateEntity) => processingBlock.StateEntities.Add(stateEntity),
					(processingBlock, stateEntity) => processingBlock.StateEntities.Remove(stateEntity),
					true)
			};
		}
	}
}
