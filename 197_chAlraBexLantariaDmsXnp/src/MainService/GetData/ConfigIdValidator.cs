/*
 * Checks that a packet description, and later a data packet, carry the configuration id given to
 * the constructor. Initialize reads an immediate value from the parsed description and compares it
 * with that id, then stores the value element that locates the id inside data packets.
 * CheckDataConfigId uses that stored element to read the id from a section collection, so
 * Initialize must run first. Every mismatch or unreadable value ends in InvalidVersionException.
 */
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Xnp;
using System;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData
{
    public class ConfigIdValidator : PacketDescriptionValidator
    {
        private readonly int _configId;

        private const string DATA_CONFIG_ID = "DataConfigId";

        private const string PACKET_DESCRIPTION_ID = "DescConfigId";

        private ValueElement _dataConfigIdValueElement;

        public override string Name => global::StringTable.Get(23646);

        public ConfigIdValidator(int configId)
        {
            _configId = configId;
        }

        public override void Initialize(string packetDescription)
        {
            base.Initialize(packetDescription);
            // A non-numeric value goes to the else branch and throws, so Initialize only continues
            // when the value parses as an integer equal to _configId.
            if (int.TryParse(Parser.GetSingleImmediateValueElement(global::StringTable.Get(18863)).Value, out int num))
            {
                if (_configId != num)
                {
                    throw new InvalidVersionException($"{StringTable.Get(20146)}{_configId}{StringTable.Get(19998)}{num}{StringTable.Get(20029)}");
                }
            }
            else
            {
                throw new InvalidVersionException(global::StringTable.Get(20031));
            }
            _dataConfigIdValueElement = Parser.GetSingleValueElement(global::StringTable.Get(19943));
        }

        protected void CheckDataConfigId(XnpSectionCollection sectionCollection)
        {
            uint num;
            // Any exception from the section lookup or the read is rethrown as
            // InvalidVersionException, including a null element when Initialize has not run.
            // BitConverter reads in the machine's byte order and needs four bytes starting at
            // DataSizeOffset.
            try
            {
                num = BitConverter.ToUInt32(sectionCollection[_dataConfigIdValueElement.Section].Data, _dataConfigIdValueElement.DataSizeOffset);
            }
            catch
            {
                throw new InvalidVersionException(global::StringTable.Get(19860));
            }
            // int and uint are compared after widening to long, so a negative _configId never
            // matches. For example, with _configId 5 and the bytes 05 00 00 00 on a little-endian
            // machine, the check passes.
            if (_configId != num)
            {
                throw new InvalidVersionException($"{StringTable.Get(19790)}{_configId}{StringTable.Get(19716)}{num}{StringTable.Get(19755)}");
            }
        }
    }
}
