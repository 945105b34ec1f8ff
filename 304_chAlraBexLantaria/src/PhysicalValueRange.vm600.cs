namespace ch.AlraBex.Lantaria
{
	public partial class PhysicalValueRange
	{
		public PhysicalValueRange Invert()
		{
			return new PhysicalValueRange(-MaximumValue, -MinimumValue, Unit);
		}
	}
}
