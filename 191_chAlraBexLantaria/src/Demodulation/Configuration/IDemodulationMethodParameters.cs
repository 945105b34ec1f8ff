using System.ComponentModel;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
	public interface IDemodulationMethodParameters : IDefinedObject, INotifyPropertyChanged
	{
	}
}
