namespace ch.AlraBex.Lantaria
{
	public partial class OperationInfo
	{
		public OperationInfo(string text)
			: this(text, false)
		{
		}
	}
}
