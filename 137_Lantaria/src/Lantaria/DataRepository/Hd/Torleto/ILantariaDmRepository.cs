using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lantaria.DataRepository.Hd.Torleto
{
	public interface ILantariaDmRepository<TResult, TParameter>
	{
		Task<List<TResult>> ExecuteSprocAsync<TArgument>(string procedureName, TArgument argument) where TArgument : TParameter;
	}
}
