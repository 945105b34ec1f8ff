namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.DataRepository
{
	public static class DataRepositoryTag
	{
		public const string TagName = "dataRepository";

		public const string TagIdentifier = "identifier";

		public const string MajorVersionTag = "majorVersion";

		public const string MinorVersionTag = "minorVersion";
	}
}
