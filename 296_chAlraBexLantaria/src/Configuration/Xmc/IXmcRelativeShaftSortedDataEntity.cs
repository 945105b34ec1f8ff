using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcRelativeShaftSortedDataEntity : IDataEntity
	{
		int SortIndex { get; set; }
	}
}
