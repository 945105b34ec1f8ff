/*
 * Reads and writes a layout, held as a string, keyed by a Guid identifier.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
	using System;

	public interface ILayoutOperationProvider
	{
		string GetLayout(Guid layoutId);

		void SetLayout(Guid layoutId, string layout);
	}
}
