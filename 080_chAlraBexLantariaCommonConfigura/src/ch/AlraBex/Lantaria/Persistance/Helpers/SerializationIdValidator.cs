namespace ch.AlraBex.Lantaria.Persistance.Helpers
{
	public class SerializationIdValidator<T>
	{
		public string SerializationId { get; set; }

		public string IdKey { get; set; }

		public string UniqueIdKey { get; set; }
	}
}
