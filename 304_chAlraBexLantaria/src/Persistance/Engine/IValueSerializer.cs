namespace ch.AlraBex.Lantaria.Persistance.Engine
{
	public interface IValueSerializer
	{
	}

	public interface IValueSerializer<T> : IValueSerializer
	{
		T Parse(string xmlValue);

		string Export(T value);
	}
}
