namespace Lantaria.Discovery.Bonjour.DataModel.Serialization
{
	public interface ISerializableToStreamWithVariableSize : ISerializableToStream
	{
	}
}
