namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class LimitationException : Exception
{
	public virtual bool IsOnlyWarning => false;

	public LimitationException(string message)
		: base(message)
	{
	}
}
