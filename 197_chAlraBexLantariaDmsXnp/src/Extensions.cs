/*
 * Maps a DmsModule to the protocol parts that match its concrete type, DmsXtranModule or
 * DmsXmsiModule: the response message factory, the device-information command, the port number and
 * the serialized XML configuration. Each method tests the two types in the same order and throws
 * NotSupportedException for any other type, null included. The factories returned here are the
 * lazily built singletons of XtranMessageFactory and XmsiMessageFactory.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;

namespace ch.AlraBex.Lantaria.Dms.Xnp
{
    public static class Extensions
    {
        /// <summary>
        /// Signature shared by XtranGetDeviceInfo.Execute and XmsiGetDeviceInfo.Execute, so one
        /// call site can query a device over an open socket and get the compatibility outcome
        /// through the out parameter.
        /// </summary>
        public delegate void GetDeviceInformation(XnpTcpSocket socket, out CompatibilityResult compatibilityResult);

        /// <summary>
        /// A null module fails both is-tests, so the exception text shows an empty type name from
        /// the null-conditional GetType.
        /// </summary>
        public static IXnpMessageFactory GetXnpMessageFactory(this DmsModule module)
        {
            IXnpMessageFactory messageFactory;

            if (module is DmsXtranModule)
            {
                messageFactory = XtranMessageFactory.ResponseFactory;
            }
            else if (module is DmsXmsiModule)
            {
                messageFactory = XmsiMessageFactory.ResponseFactory;
            }
            else throw new NotSupportedException($"Unknown module type '{module?.GetType()}'");

            return messageFactory;
        }

        public static GetDeviceInformation GetDeviceInformationCommand(this DmsModule module)
        {
            if (module is DmsXtranModule) return XtranGetDeviceInfo.Execute;
            if (module is DmsXmsiModule) return XmsiGetDeviceInfo.Execute;
            // Unlike the sibling methods, this throws without a message naming the module type.
            throw new NotSupportedException();
        }

        public static Int32 GetPortNumber(this DmsModule module)
        {
            Int32 portNr;

            // Both known module types get port 30740; any other type still throws instead of
            // falling back to a default.
            if (module is DmsXtranModule)
            {
                portNr = 30740;
            }
            else if (module is DmsXmsiModule)
            {
                portNr = 30740;
            }
            else throw new NotSupportedException($"Unknown module type '{module?.GetType()}'");

            return portNr;
        }

        public static String GetSerializedXmlConfigurationString(this DmsModule module, PersistanceFilterSet filterSet = null)
        {
            String serializedXmlConfiguration;

            if (module is DmsXtranModule)
            {
                serializedXmlConfiguration = XtranDeviceConfiguration.WriteForDevice((DmsXtranModule)module);
            }
            else if (module is DmsXmsiModule)
            {
                // Only the Xmsi writer receives the optional filter set; for Xtran modules
                // filterSet is ignored.
                serializedXmlConfiguration = XmsiDeviceConfiguration.WriteForDevice((DmsXmsiModule)module, filterSet);
            }
            else throw new NotSupportedException($"Unknown module type '{module?.GetType()}'");

            return serializedXmlConfiguration;
        }
    }
}
