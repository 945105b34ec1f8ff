namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
	public partial class DataFlaggingOptions
	{
		private T GetValue<T>(int property)
		{
			return GetValue<T>(((DataFlaggingOptionProperties)property).ToString());
		}

		private void SetValue<T>(int property, T value)
		{
			SetValue(value, ((DataFlaggingOptionProperties)property).ToString());
		}
	}
}
