using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Xnp;
using System;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData
{
    /// <summary>
    /// Rejects data whose configuration id differs from the one expected when the validator was
    /// made.
    /// </summary>
    public class ConfigIdValidator : PacketDescriptionValidator
    {
        private readonly int _configId;

        private const string DATA_CONFIG_ID = "DataConfigId";

        private const string PACKET_DESCRIPTION_ID = "DescConfigId";

        private ValueElement _dataConfigIdValueElement;

        public override string Name => (StringId)23646;

        public ConfigIdValidator(int configId)
        {
            _configId = configId;
        }

        public override void Initialize(string packetDescription)
        {
            base.Initialize(packetDescription);
            // The description's own config id must parse as an int and match; a missing match and
            // a non-number both throw InvalidVersionException.
            if (int.TryParse(Parser.GetSingleImmediateValueElement((StringId)18863).Value, out int num))
            {
                if (_configId != num)
                {
                    throw new InvalidVersionException($"{(StringId)20146}{_configId}{(StringId)19998}{num}{(StringId)20029}");
                }
            }
            else
            {
                throw new InvalidVersionException((StringId)20031);
            }
            // Kept so that CheckDataConfigId can find the id inside each data packet without
            // parsing the description again.
            _dataConfigIdValueElement = Parser.GetSingleValueElement((StringId)19943);
        }

        protected void CheckDataConfigId(XnpSectionCollection sectionCollection)
        {
            uint num;
            // A missing section or too few bytes at the offset both end up as the same
            // InvalidVersionException.
            try
            {
                // Reads four bytes in machine byte order at the element's offset; Initialize must
                // run first or the element is null.
                num = BitConverter.ToUInt32(sectionCollection[_dataConfigIdValueElement.Section].Data, _dataConfigIdValueElement.DataSizeOffset);
            }
            catch
            {
                throw new InvalidVersionException((StringId)19860);
            }
            if (_configId != num)
            {
                throw new InvalidVersionException($"{(StringId)19790}{_configId}{(StringId)19716}{num}{(StringId)19755}");
            }
        }
    }
}
