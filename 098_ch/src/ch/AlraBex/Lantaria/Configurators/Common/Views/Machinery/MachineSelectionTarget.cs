using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.MultiSelection;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery
{
	/// <summary>
	/// a helper class to store the selected <see cref="DescribedMachineComponent"/> and the used <see cref="SelectionModifier"/> 
	/// </summary>
	public class MachineSelectionTarget
	{
		/// <summary>
		/// the selected <see cref="DescribedMachineComponent"/>
		/// </summary>
		public DescribedMachineComponent TargetComponent { get; set; }

		/// <summary>
		/// the used <see cref="SelectionModifier"/>
		/// </summary>
		public SelectionModifier SelectionModifiers { get; set; }
	}
}
