/*
 * Base for adapters that tie one communication-interface register to a mappable item. It holds the
 * owning server adapter and the register, and leaves unit, rectifier, physical quantity and node
 * name to subclasses. UnitName builds a display label by checking the subclass's Unit against the
 * server adapter's per-quantity default units. SortId keeps a class-wide counter ahead of any
 * assigned id.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters
{

    using Resources = ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties.Resources;

    public abstract class CommunicationInterfaceMappingAdapter : ICommunicationInterfaceMappingAdapter
    {
        protected const string HIERARCHY_SEPARATOR = " > ";
        private double _id;
        private static int _nextId;
        /// <summary>
        /// Server adapter that owns this mapping; UnitName reads its DefaultUnits list to tell
        /// whether Unit is the default for this mapping's physical quantity.
        /// </summary>
        protected readonly ICommunicationInterfaceServerAdapter CommunicationInterface;

        public CommunicationInterfaceRegister Configuration { get; protected set; }

        public abstract Unit Unit { get; set; }

        public string UnitName
        {
            get
            {
                // A null unit yields null, and the special no-unit value shows the not-applicable
                // text instead of a symbol.
                if (Unit != null)
                {
                    if (Unit == SystemUnitsProvider.Units.NoUnit)
                    {
                        return Resources.NotApplicable;
                    }

                    // First throws if DefaultUnits has no entry whose physical quantity system
                    // name matches, so every quantity a subclass reports needs a default unit on
                    // the server adapter. A non-default unit shows only its symbol, and the
                    // default one gets the default marker appended.
                    if (Unit != CommunicationInterface.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == PhysicalQuantity.SystemName).Unit)
                    {
                        return Unit.Symbol;
                    }

                    return Unit.Symbol + " " + Resources.DefaultString + " ";
                }

                return null;
            }
        }

        public abstract Rectifier Rectifier { get; set; }

        public abstract string RectifierName { get; }

        public virtual ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem { get; set; }

        public abstract PhysicalQuantity PhysicalQuantity { get; }

        public abstract string ConfigurationNodeName { get; }

        public double SortId
        {
            get => _id;
            set
            {
                _id = value;
                // _nextId is static, so all adapters share it. Assigning 4.5 truncates to 4 and
                // sets _nextId to 5, while a value at or below the current _nextId leaves it
                // unchanged.
                if (_id > _nextId)
                {
                    _nextId = (int)_id + 1;
                }
            }
        }

        public virtual Unit DefaultUnit { get; }

        public virtual Rectifier PreferredRectifier => null;

        public virtual bool UnitEditable => false;

        public virtual bool RectifierEditable => false;

        public ConfigurationView View { get; set; }

        public virtual bool UseDefaultValue => true;

        public virtual bool MinimumMaximumRangeEditable => false;

        /// <summary>
        /// Leaves Configuration null, for subclasses to set through the protected setter; both
        /// constructors default View to Machinery.
        /// </summary>
        protected CommunicationInterfaceMappingAdapter(ICommunicationInterfaceServerAdapter communicationInterface)
        {
            CommunicationInterface = communicationInterface;
            View = ConfigurationView.Machinery;
        }

        protected CommunicationInterfaceMappingAdapter(ICommunicationInterfaceServerAdapter communicationInterface,
            CommunicationInterfaceRegister register)
        {
            CommunicationInterface = communicationInterface;
            Configuration = register;
            View = ConfigurationView.Machinery;
        }
    }
}
