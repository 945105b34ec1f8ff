using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using  ch.AlraBex.Lantaria.Data.Hydro;
namespace ch.AlraBex.Lantaria.Data
{
    /// <summary>
    /// Common elements to hydro data items
    /// </summary>
    public interface IHydroDataItem : ILantariaDataItem, ILantariaItem
    {
        /// <summary>
        /// Hydro data flags.
        /// </summary>
        DataFlags Flags { get; }
    }
}
