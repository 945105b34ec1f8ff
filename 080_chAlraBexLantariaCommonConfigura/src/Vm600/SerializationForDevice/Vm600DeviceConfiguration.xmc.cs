namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice
{
    public static partial class Vm600DeviceConfiguration
    {
        public delegate bool TryReadHandler(byte[] configuration, out Tuple<Vm600RackCompatibleCard, DeviceRackInfo> cardAndRack);

        private static readonly object _registrationLock = new object();

        private static readonly Dictionary<Type, Func<Vm600RackCompatibleCard, bool, byte[]>> _registeredWriters = new Dictionary<Type, Func<Vm600RackCompatibleCard, bool, byte[]>>();

        private static readonly List<TryReadHandler> _registeredReaders = new List<TryReadHandler>();

        public static void RegisterDeviceReaderWriter(Type cardType, Func<Vm600RackCompatibleCard, bool, byte[]> writer, TryReadHandler reader)
        {
            if (cardType == null)
            {
                throw new ArgumentNullException(nameof(cardType));
            }
            lock (_registrationLock)
            {
                if (writer != null)
                {
                    _registeredWriters[cardType] = writer;
                }
                if (reader != null && !_registeredReaders.Contains(reader))
                {
                    _registeredReaders.Add(reader);
                }
            }
        }

        private static bool TryWriteRegistered(Vm600RackCompatibleCard card, bool allowDirectConnection, out byte[] configuration)
        {
            configuration = null;
            if (card == null)
            {
                return false;
            }
            Func<Vm600RackCompatibleCard, bool, byte[]> writer = null;
            lock (_registrationLock)
            {
                for (Type type = card.GetType(); type != null && writer == null; type = type.BaseType)
                {
                    _registeredWriters.TryGetValue(type, out writer);
                }
            }
            if (writer == null)
            {
                return false;
            }
            configuration = writer(card, allowDirectConnection);
            return true;
        }

        private static bool TryReadRegistered(byte[] configuration, out Tuple<Vm600RackCompatibleCard, DeviceRackInfo> cardAndRack)
        {
            TryReadHandler[] readers;
            lock (_registrationLock)
            {
                readers = _registeredReaders.ToArray();
            }
            foreach (TryReadHandler reader in readers)
            {
                if (reader(configuration, out cardAndRack))
                {
                    return true;
                }
            }
            cardAndRack = null;
            return false;
        }
    }
}
