namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	internal static class TypeNames
	{
		public static readonly string RealValue = typeof(float).FullName;
	}
}
