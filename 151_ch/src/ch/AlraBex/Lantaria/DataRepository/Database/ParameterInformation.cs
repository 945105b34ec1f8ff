namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class ParameterInformation
	{
		public string Name { get; }

		public object Value { get; }

		public ParameterInformation(string name, object value)
		{
			Name = name;
			Value = value;
		}
	}
}
