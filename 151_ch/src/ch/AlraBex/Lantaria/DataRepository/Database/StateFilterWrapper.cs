using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class StateFilterWrapper : FilterWrapper<StatesFilter, ILantariaStateEntityIdentifier, ILantariaStateEntity>
	{
		public override IEnumerable<ILantariaStateEntityIdentifier> EntityIdentifiers => Filter.EntityIdentifiers;

		public StateFilterWrapper(StatesFilter filter, Func<ILantariaStateEntityIdentifier, ILantariaStateEntity> getEntity)
			: base(filter, getEntity)
		{
		}
	}
}
