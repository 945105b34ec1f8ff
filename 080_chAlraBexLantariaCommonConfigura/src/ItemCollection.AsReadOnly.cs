using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public partial class ItemCollection<T>
    {
        public ReadOnlyCollection<T> AsReadOnly()
        {
            return new ReadOnlyCollection<T>(this);
        }
    }
}
