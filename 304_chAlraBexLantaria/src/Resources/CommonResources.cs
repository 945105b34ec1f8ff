namespace ch.AlraBex.Lantaria.Resources
{
	public static class CommonResources
	{
		public static readonly Guid ID = new Guid("8ab2d086-84db-4c54-8f43-b2b4847a871a");
	}
}
