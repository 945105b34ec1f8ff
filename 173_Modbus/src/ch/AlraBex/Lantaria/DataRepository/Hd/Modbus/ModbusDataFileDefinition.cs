namespace ch.AlraBex.Lantaria.DataRepository.Hd.Modbus
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Modbus;
    using ch.AlraBex.Lantaria.DataRepository.Modbus;
    using Common;

    /// <summary>
    /// Modbus data file definition.
    /// </summary>
    public static class ModbusDataFileDefinition
    {
        #region Public Fields

        /// <summary>
        /// Modbus data file definition.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            global::ch.AlraBex.Lantaria.DataRepository.Modbus.ModbusDataRepositoryContentIdentifierProvider.ModbusDataDataRepositoryContentIdentifier,
            global::ch.AlraBex.Lantaria.ModbusGlobalProvider.PackageId,
            DataType.Scalar,
            ModbusDataFile.FileVersion,
            ModbusDataFile.RowSize, nameof(ModbusDataEntity),
            new Type[] { typeof(ModbusDataEntity) });

        #endregion Public Fields
    }
}
