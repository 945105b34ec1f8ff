using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Controls
{
	public class EntityGroupGridItem : IDisposable
	{
		public string Name { get; }

		public DataType DataType { get; }

		public IEnumerable<ILantariaEntity> Entities { get; }

		public bool IsHighlighted { get; set; }

		public EntityGroupGridItem(IGrouping<DataType, ILantariaEntity> entities)
		{
			if (entities == null)
			{
				throw new ArgumentNullException(nameof(entities));
			}
			Entities = entities.ToList();
			DataType = entities.Key;
			Name = Entities.Select(e => e.EntityName).FirstOrDefault();
		}

		public void Dispose()
		{
			(Entities as List<ILantariaEntity>)?.Clear();
		}
	}
}
