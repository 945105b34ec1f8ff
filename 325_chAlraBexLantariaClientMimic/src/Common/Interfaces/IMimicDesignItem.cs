/*
 * Design-time contract for colourable items: fill and outline colours, flags saying whether each
 * is supported, and hooks for adding and design mode.
 */
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicDesignItem
	{
		Color FillColor { get; set; }

		Color OutlineColor { get; set; }

		bool IsOutlineColorSupported { get; }

		bool IsFillColorSupported { get; }

		void HandleComponentAdding(bool isPasting);

		void StartDesignMode();
	}
}
