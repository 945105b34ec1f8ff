/*
 * Lets a component copy its own content; the void, parameterless call acts on the implementer
 * itself.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicCloneableContent
	{
		void CloneContent();
	}
}
