using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources
{
	public interface IGenericResource<out TN, out TD> : IResource
		where TN : IName
		where TD : ISerializableToStream
	{
		TN Owner { get; }

		TD Data { get; }
	}
}
