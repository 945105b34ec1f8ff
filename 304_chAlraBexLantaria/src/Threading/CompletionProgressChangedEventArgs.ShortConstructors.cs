namespace ch.AlraBex.Lantaria.Threading;

public partial class CompletionProgressChangedEventArgs
{
	public CompletionProgressChangedEventArgs()
		: this(null, false)
	{
	}

	public CompletionProgressChangedEventArgs(string errorMessage)
		: this(errorMessage, false)
	{
	}
}
