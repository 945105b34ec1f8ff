namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal class LogicalFunction
	{
		public string Function { get; set; }
		public object variableA { get; set; }
	}
}
