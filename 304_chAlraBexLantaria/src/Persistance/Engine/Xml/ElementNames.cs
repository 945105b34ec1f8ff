namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public static class ElementNames
	{
		public const string Property = "Property";
		public const string Reference = "Reference";
		public const string SubCollection = "SubCollection";
		public const string SubDictionary = "SubDictionary";
	}
}
