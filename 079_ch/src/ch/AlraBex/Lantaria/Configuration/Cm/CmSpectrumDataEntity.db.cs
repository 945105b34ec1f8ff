namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public abstract partial class CmSpectrumDataEntity
	{
		public const string PROPERTY_FUNCTION = "Function";

		public const string CMCONFKEYSPECTRUMDATACOLLECTION = "SpectrumDataCollection";
	}
}
