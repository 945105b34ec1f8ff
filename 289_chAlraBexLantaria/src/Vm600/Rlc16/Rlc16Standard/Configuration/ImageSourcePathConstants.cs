namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration
{
	internal static class ImageSourcePathConstants
	{
		public const string RelaysImageSourcePath = "pack://application:,,,/Lantaria.Vm600.Rlc16;component/Images/Rlc16/Relay.png";

		public const string LogicalFunctionsImageSourcePath = "pack://application:,,,/Lantaria.Vm600.Rlc16;component/Images/Rlc16/LogicalFunction.png";
	}
}
