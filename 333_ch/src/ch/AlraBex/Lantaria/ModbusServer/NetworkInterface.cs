/*
 * Network variant of a Modbus interface that holds a port, a bind address and a protocol, with
 * defaults of port 502 (the registered Modbus TCP port), the any-address and TCP. Both
 * constructors run Initialize, so an instance created by the persistence factory also starts from
 * these defaults. Clone copies the three settings onto a fresh instance after the base copy.
 */
using System;
using System.Net;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    public class NetworkInterface : ModbusInterface
    {

        #region Persitance Definition

        /// <summary>
        /// Hides the base class field of the same name; the static constructor builds it with
        /// ModbusInterface's definition as its base.
        /// </summary>
        public new static readonly Persistance.Definitions.PersistedElementDefinition<NetworkInterface> PersistanceDefinition;

        #endregion

        #region Node Proerties

        public override ConfigurationNodeType Type
        {
            get { return ConfigurationNodeTypeProvider.NetworkInterface; }
        }

        #endregion

        #region Element Definition

        public override Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Accepts 0 to 65535 inclusive; any other value gives an activation error.
        /// </summary>
        [RangeValidation(0.0f, true, 65535.0f, true, "D36C27D8-780D-4B4E-911A-0F435DDD24CE", Level=ValidationResultLevel.ActivationError)]
        public int Port { get; set; }
        
        /// <summary>
        /// Derived from Address: it is true exactly when Address equals IPAddress.Any. Setting true
        /// sets Address to Any, while setting false leaves Address as it is, so a specific address
        /// has to be assigned through Address.
        /// </summary>
        public bool UseAllNetworkAdapters
        {
            get { return Equals(Address, IPAddress.Any); }
            set
            {
                if (value)
                {
                    Address = IPAddress.Any;
                }
            }
        }

        [NotNullValidation("95997FA9-E44B-4A90-9B4F-401883DA9E22", ValidationResultLevel.ActivationError)]
        public IPAddress Address { get; set; }

        [NotNullValidation("868319AA-A67B-4083-96F1-7D5BDB40B0ED", ValidationResultLevel.ActivationError)]
        public ProtocolType UsedProtocol { get; set; }

        #endregion

        #region Constructors

        public NetworkInterface()
        {
            Initialize();
        }
        
        public NetworkInterface(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does not use the clone manager, and the clone shares this node's IPAddress instance.
        /// </summary>
        public override object Clone(Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            NetworkInterface clone = new NetworkInterface();
            CopyTo(clone);
            clone.Port = Port;
            clone.Address = Address;
            clone.UsedProtocol = UsedProtocol;
            return clone;
        }

        #endregion

        private void Initialize()
        {
            // Sets Address to IPAddress.Any through the property setter.
            UseAllNetworkAdapters = true;
            Port = 502;
            UsedProtocol = ProtocolType.Tcp;
        }

        /// <summary>
        /// UseAllNetworkAdapters is persisted next to Address even though it is derived from it; a
        /// stored true sets Address to Any.
        /// </summary>
        static NetworkInterface()
        {
            var persistanceName = "NetworkInterface";
            var property = new IPropertyDefinition<NetworkInterface>[]
               {
                   new Persistance.Definitions.ObjectDefinition<NetworkInterface, int>("Port", s => s.Port, (s, d) => s.Port = d, true),
                   new Persistance.Definitions.ObjectDefinition<NetworkInterface, bool>("UseAllNetworkAdapters", s => s.UseAllNetworkAdapters, (s, d) => s.UseAllNetworkAdapters = d, true),
                   new Persistance.Definitions.ObjectDefinition<NetworkInterface, IPAddress>("Address", s => s.Address, (s, d) => s.Address = d, true),
                   new Persistance.Definitions.ObjectDefinition<NetworkInterface, ProtocolType>("UsedProtocol", s => s.UsedProtocol, (s, d) => s.UsedProtocol = d, true),
               };
            PersistanceDefinition = new Persistance.Definitions.PersistedElementDefinition<NetworkInterface>(persistanceName, property, a => new NetworkInterface(a), ModbusInterface.PersistanceDefinition);
        }

    }
}
