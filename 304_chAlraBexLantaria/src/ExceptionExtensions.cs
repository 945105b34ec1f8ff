namespace ch.AlraBex.Lantaria
{
	public static class ExceptionExtensions
	{
		public static bool IsUnwrappable(this Exception ex)
		{
			return ExceptionHelper.IsUnwrappable(ex);
		}
	}
}
