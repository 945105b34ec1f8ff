/*
 * Declares a single parameterless Register call that returns nothing and is left for implementers
 * to provide.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
	public interface IClientPostProcessingWinformLoader
	{
		void Register();
	}
}
