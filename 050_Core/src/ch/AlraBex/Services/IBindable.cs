using System.ComponentModel;

namespace ch.AlraBex.Services
{
    public interface IBindable : INotifyPropertyChanged, INotifyDataErrorInfo
    {
    }
}
