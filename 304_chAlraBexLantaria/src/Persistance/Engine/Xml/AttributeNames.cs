namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public static class AttributeNames
	{
		public const string Name = "Name";
		public const string Value = "Value";
		public const string Type = "Type";
		public const string ReferenceName = "ReferenceName";
		public const string RootElementIdAttribute = "RootElementId";
	}
}
