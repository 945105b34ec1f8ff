namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public static class TaggedItemFactory
	{
		public const string ContentRootName = "lantariaFileContent";

		public const string ContentHeaderName = "contentHeader";
	}
}
