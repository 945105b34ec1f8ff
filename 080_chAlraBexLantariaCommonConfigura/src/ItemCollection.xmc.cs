using System.Collections.ObjectModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public partial class ItemCollection<T>
    {
        public ReadOnlyCollection<TItem> AsReadOnly<TItem>()
        {
            return this.OfType<TItem>().ToList().AsReadOnly();
        }
    }
}
