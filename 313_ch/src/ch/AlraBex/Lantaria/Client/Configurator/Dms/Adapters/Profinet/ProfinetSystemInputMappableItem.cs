/*
 * Mappable item that identifies a Profinet system input only by its element name, labelled with
 * the system-input resource string.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Profinet
{
    public class ProfinetSystemInputMappableItem : ICommunicationInterfaceMappableItem
    {
        public string Name { get; }

        public string TypeDescription => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.SystemInputString;

        public ProfinetSystemInputMappableItem(string elementName)
        {
            Name = elementName;
        }

        /// <summary>
        /// Equality ignores the other item's type: any item with the same Name is equal, two null
        /// names count as equal, and a null item never does.
        /// </summary>
        public bool Equals(ICommunicationInterfaceMappableItem other)
        {
            return other != null && Equals(Name, other.Name);
        }
    }
}
