/*
 * Reads one snapshot of Modbus data from a device and turns it into data items with timestamps
 * that are appended to a list the caller supplies. Update walks the configured blocks. For each
 * block in use, it calls the read method for the block's Modbus function, which makes one request
 * covering the whole block. The read method then copies each data entity's slice out of the reply
 * and passes it to one of two CreateDataItem overloads: one for 16-bit registers, one for bits.
 * Each overload decodes the value, applies optional range mapping, scale, offset and unit
 * conversion. A Modbus server exception drops the whole block, and a NaN from decoding drops only
 * that entity; both are logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modbus;
using Modbus.Device;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Modbus;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Modbus.Driver.Contexts.Master;

namespace ch.AlraBex.Drivers.Modbus
{
    /// <summary>
    /// Read a snapshot on specific Modbus server.
    /// </summary>
    internal class ModbusSnapshotReader
    {
        /// <summary>
        /// Used only for its ToString text in log messages. Requests go through the IModbusMaster
        /// given to Update, addressed with the unit id of each block's device.
        /// </summary>
        private readonly ModbusDevice m_modbusServer;
        /// <summary>
        /// Only the reference is kept, so the sequence is enumerated again on every Update call.
        /// The constructor ensures that all blocks share one Modbus function.
        /// </summary>
        private readonly IEnumerable<ModbusDataEntityBlock> m_groups;
        /// <summary>
        /// Static, so it is shared by every reader. It traces each block and entity and warns on
        /// server and decoding failures.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("Modbus Snapshot Reader");

        public ModbusSnapshotReader(ModbusDevice modbusServer, IEnumerable<ModbusDataEntityBlock> groups)
        {
            if (modbusServer == null)
            {
                throw new ArgumentNullException("modbusServer");
            }
            if (groups == null)
            {
                throw new ArgumentNullException("groups");
            }
            // Throws only when two or more distinct functions appear. An empty sequence passes
            // with a count of 0, and Update then reads nothing.
            if (groups.Select(g => g.ModbusFunction).Distinct().Count() > 1)
            {
                throw new ArgumentException("Processing block groups given as arguments must all have the same modbus function", "groups");
            }

            m_modbusServer = modbusServer;
            m_groups = groups;
        }

        /// <summary>
        /// Update the given collection of data items by reading data from the modbus server
        /// given in input. Modbus server exceptions are catched and merely logged.
        /// </summary>
        /// <param name="createdDataItems">The list receiving the created data items.</param>
        /// <param name="timestamp">The timestamp of the current update.</param>
        /// <param name="server">The modbus master used to read the data.</param>
        public void Update(List<ILantariaDataItem> createdDataItems, DateTime timestamp, IModbusMaster server)
        {
            // Items are appended in block order, then in each block's entity order. Nothing is
            // cleared, so the list keeps whatever the caller already put in it.
            foreach (var block in m_groups)
            {
                // Only SlaveException is caught here. The read methods log it and rethrow it, so a
                // failing block is skipped while items from earlier blocks stay in the list. Any
                // other exception leaves Update and stops the remaining blocks.
                try
                {
                    // Blocks not in use are skipped without sending a request.
                    if (block.IsUsed == false)
                    {
                        continue;
                    }

                    switch (block.ModbusFunction)
                    {
                        case ModbusFunction.ReadCoils:
                            // The last two values logged are the block's begin address and its
                            // length, not an end address.
                            _logger.Trace("Reading COILS from server {0} : {1} data entities, {2}-{3}",
                                m_modbusServer.ToString(),
                                block.DataEntities.Count(),
                                block.BeginAddress,
                                block.Length);
                            ReadCoils(createdDataItems, timestamp, server, block);
                            break;

                        case ModbusFunction.ReadDiscreteInputs:
                            _logger.Trace("Reading DISCRETE INPUTS from server {0}: {1} data entities, {2}-{3}",
                                m_modbusServer.ToString(),
                                block.DataEntities.Count(),
                                block.BeginAddress,
                                block.Length);
                            ReadDiscreteInputs(createdDataItems, timestamp, server, block);
                            break;

                        case ModbusFunction.ReadHoldingRegisters:
                            _logger.Trace("Reading HOLDING REGISTERS from server {0}: {1} data entities, {2}-{3}",
                                m_modbusServer.ToString(),
                                block.DataEntities.Count(),
                                block.BeginAddress,
                                block.Length);
                            ReadHoldingRegisters(createdDataItems, timestamp, server, block);
                            break;

                        case ModbusFunction.ReadInputRegisters:
                            _logger.Trace("Reading INPUT REGISTERS from server {0}: {1} data entities, {2}-{3}",
                                m_modbusServer.ToString(),
                                block.DataEntities.Count(),
                                block.BeginAddress,
                                block.Length);
                            ReadInputRegisters(createdDataItems, timestamp, server, block);
                            break;

                        // An unknown function throws NotSupportedException. It is not caught by
                        // the handler above, so it ends the whole Update.
                        default:
                            throw new NotSupportedException();
                    }
                }
                catch (SlaveException)
                {
                    //No Log exception since it is already done in the read method.
                    continue;
                }
            }
        }

        /// <summary>
        /// Map modbus server exception code into error details string.
        /// </summary>
        /// <param name="errorCode">Modbus server error exception code.</param>
        /// <returns>Modbus error details.</returns>
        static string GetSlaveExceptionCodeDetails(byte errorCode)
        {
            // Known server exception codes 1 to 6 get a fixed description for the warning log.
            switch (errorCode)
            {
                case 0x01:
                    return "Illegal Function: The function code in the query is not supported";
                case 0x02:
                    return "Illegal Data Address: Query data address is not allowed or unable to access";
                case 0x03:
                    return "Illegal Data Value: Value in the query exceeds Vm600 limits";
                case 0x04:
                    return "Server failure: Error occurred during execution";
                case 0x05:
                    return "Acknowledge: Server is performing a long lasting execution, and no other message can be sent";
                case 0x06:
                    return "Server busy: Vm600 is busy processing a command. Retry later.";
            }
            // Any other code is printed as a number; for example, code 11 gives "Server exception
            // not recognized: 11".
            return string.Format("Server exception not recognized: {0}", errorCode);
        }

        /// <summary>
        /// Decodes one entity's register slice: raw value, then optional range mapping, then scale
        /// and offset, then conversion to the reference unit. It throws InvalidOperationException
        /// when a NaN appears, which the read methods catch per entity.
        /// </summary>
        private static ModbusDataItem CreateDataItem(ModbusDataEntity modbusDataEntity, ushort[] rawData, DateTime timestamp)
        {
            // Starts at 0, so the Bit case only has to set 1.
            var value = 0f;
            bool swapBytes, swapPairsBytes;
            // The swap flags come from the entity's swapping setting and are passed to the
            // decoder. The Bit, Byte and SByte cases read rawData[0] directly and ignore them.
            modbusDataEntity.Swapping.GetByteSwapAndPairsSwap(out swapBytes, out swapPairsBytes);

            switch (modbusDataEntity.SourceType)
            {
                case ModbusType.Bit:
                    // Any non-zero register counts as 1; for example, 0x0100 gives 1.
                    if (rawData[0] != 0)
                    {
                        value = 1;
                    }

                    if (modbusDataEntity.RangeEnabled)
                    {
                        // With range enabled, 0 maps to RangeFrom and 1 maps to RangeTo.
                        value = (float)RangeConvert(modbusDataEntity, value, 1, 0);
                    }

                    break;
                case ModbusType.Byte:
                    // Only the low 8 bits of the first register are kept; for example, 0x1234
                    // gives 0x34 = 52.
                    value = (byte)rawData[0];
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, byte.MaxValue, byte.MinValue);
                    }

                    break;
                case ModbusType.SByte:
                    // The low byte is read as signed; for example, 0x00FF gives -1 and 0x0080
                    // gives -128.
                    value = (sbyte)rawData[0];
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, sbyte.MaxValue, sbyte.MinValue);
                    }

                    break;
                case ModbusType.Int16:
                    // BinaryConverter builds the value from the entity's slice of registers using
                    // the swap flags.
                    value = BinaryConverter.DecodeFromUshort<short>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, short.MaxValue, short.MinValue);
                    }

                    break;
                case ModbusType.UInt16:

                    value = BinaryConverter.DecodeFromUshort<UInt16>(rawData, swapBytes, swapPairsBytes);

                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, ushort.MaxValue, ushort.MinValue);
                    }

                    break;
                case ModbusType.Int32:

                    // Holding the result in a float keeps only 24 significant bits. For example,
                    // 16777217 becomes 16777216, and wider integers lose more.
                    value = BinaryConverter.DecodeFromUshort<int>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, int.MaxValue, int.MinValue);
                    }

                    break;

                case ModbusType.UInt32:
                    value = BinaryConverter.DecodeFromUshort<uint>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, uint.MaxValue, uint.MinValue);
                    }

                    break;

                case ModbusType.Int64:

                    value = BinaryConverter.DecodeFromUshort<long>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, long.MaxValue, long.MinValue);
                    }

                    break;

                case ModbusType.UInt64:
                    value = BinaryConverter.DecodeFromUshort<ulong>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, ulong.MaxValue, ulong.MinValue);
                    }
                    break;
                case ModbusType.Single:

                    value = BinaryConverter.DecodeFromUshort<float>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, float.MaxValue, float.MinValue);
                    }

                    break;

                case ModbusType.Double:
                    // The double is narrowed to float before range mapping, so large magnitudes
                    // can round or become infinite.
                    value = Convert.ToSingle(BinaryConverter.DecodeFromUshort<double>(rawData, swapBytes, swapPairsBytes));
                    if (modbusDataEntity.RangeEnabled)
                    {
                        // The full double bounds are passed. The halving in RangeConvert keeps the
                        // span finite even for these extremes.
                        value = (float)RangeConvert(modbusDataEntity, value, System.Double.MaxValue, System.Double.MinValue);
                    }

                    break;
                case ModbusType.Int16ForCpumMpc4:

                    // Bit 14 is overwritten with bit 15 before decoding, so the top two bits
                    // always agree. For example, 0x8001 becomes 0xC001 = -16383, and 0x4001
                    // becomes 0x0001 = 1. This change is made to the register as received, before
                    // any swapping.
                    if ((rawData[0] & 0x8000) != 0)
                    {
                        // This changes the caller's array in place. The read methods pass a fresh
                        // copy for each entity, so the block's reply buffer is not altered.
                        rawData[0] |= 0x4000;
                    }
                    else
                    {
                        rawData[0] &= 0xBFFF;
                    }

                    value = BinaryConverter.DecodeFromUshort<Int16>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, short.MaxValue, short.MinValue);
                    }

                    break;
                default:
                    throw new NotSupportedException($"Modbus type '{modbusDataEntity.DataType}' is not supported here");
            }

            // float.Equals treats NaN as equal to NaN, so this check does catch NaN, which an ==
            // comparison would never do.
            if (value.Equals(float.NaN))
            {
                throw new InvalidOperationException(string.Format("Unable to decode data entity function : {0} name : {1} with raw 16 bit data address: {2} length: {3}", modbusDataEntity.Function, modbusDataEntity.Name, modbusDataEntity.Address, modbusDataEntity.Length));
            }

            // Scaling is applied after range mapping. For example, a mapped 20 with ScaleFactor
            // 0.5 and Offset 3 gives 13.
            value = value * (modbusDataEntity.ScaleFactor) + modbusDataEntity.Offset;

            _logger.Trace("Data item '{0}' (encoded as 16-bit uint) : {1}", modbusDataEntity.Name, value);

            //Modbus server return value in units of measures, converted modbus unit mesure into reference unit mesure. 
            float valueInReferenceUnitMesure = modbusDataEntity.Unit.ConvertToReference(value);
            // Checked again because the unit conversion itself can produce NaN.
            if (valueInReferenceUnitMesure.Equals(float.NaN))
            {
                throw new InvalidOperationException(string.Format("Unable to decode data entity function : {0} name : {1} with raw 16 bit data address: {2} length: {3}", modbusDataEntity.Function, modbusDataEntity.Name, modbusDataEntity.Address, modbusDataEntity.Length));
            }

            return new ModbusDataItem(modbusDataEntity,
                timestamp,
                valueInReferenceUnitMesure);
        }

        /// <summary>
        /// The same pipeline as the register overload, but fed from a bit array read from coils or
        /// discrete inputs.
        /// </summary>
        private static ModbusDataItem CreateDataItem(ModbusDataEntity modbusDataEntity, bool[] rawData, DateTime timestamp)
        {
            var value = 0.0f;
            bool swapBytes, swapPairsBytes;
            modbusDataEntity.Swapping.GetByteSwapAndPairsSwap(out swapBytes, out swapPairsBytes);

            switch (modbusDataEntity.SourceType)
            {
                case ModbusType.Bit:
                    // Only the first bit matters for a Bit entity.
                    if (rawData[0])
                    {
                        value = 1.0f;
                    }

                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, 1, 0);
                    }

                    break;
                case ModbusType.Byte:
                    // For multi-bit types, BinaryConverter packs the bits into the requested type
                    // using the swap flags.
                    value = BinaryConverter.DecodeFromBits<byte>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, byte.MaxValue, byte.MinValue);
                    }

                    break;
                case ModbusType.SByte:
                    value = BinaryConverter.DecodeFromBits<sbyte>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, sbyte.MaxValue, sbyte.MinValue);
                    }

                    break;
                case ModbusType.Int16:
                    value = BinaryConverter.DecodeFromBits<short>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, short.MaxValue, short.MinValue);
                    }

                    break;
                case ModbusType.UInt16:

                    value = BinaryConverter.DecodeFromBits<UInt16>(rawData, swapBytes, swapPairsBytes);

                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, ushort.MaxValue, ushort.MinValue);
                    }

                    break;
                case ModbusType.Int32:

                    value = BinaryConverter.DecodeFromBits<int>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, int.MaxValue, int.MinValue);
                    }

                    break;

                case ModbusType.UInt32:
                    value = BinaryConverter.DecodeFromBits<uint>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, uint.MaxValue, uint.MinValue);
                    }

                    break;

                case ModbusType.Int64:

                    value = BinaryConverter.DecodeFromBits<long>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, long.MaxValue, long.MinValue);
                    }

                    break;

                case ModbusType.UInt64:
                    value = BinaryConverter.DecodeFromBits<ulong>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, ulong.MaxValue, ulong.MinValue);
                    }
                    break;
                case ModbusType.Single:

                    value = BinaryConverter.DecodeFromBits<float>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, float.MaxValue, float.MinValue);
                    }

                    break;

                case ModbusType.Double:
                    value = Convert.ToSingle(BinaryConverter.DecodeFromBits<double>(rawData, swapBytes, swapPairsBytes));
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, System.Double.MaxValue, System.Double.MinValue);
                    }

                    break;
                case ModbusType.Int16ForCpumMpc4:
                    // This mirrors the register case by copying bit 15 into position 14. It needs
                    // at least 16 elements; otherwise it throws IndexOutOfRangeException, which
                    // neither the read methods nor Update catch.
                    rawData[14] = rawData[15];
                    value = BinaryConverter.DecodeFromBits<Int16>(rawData, swapBytes, swapPairsBytes);
                    if (modbusDataEntity.RangeEnabled)
                    {
                        value = (float)RangeConvert(modbusDataEntity, value, short.MaxValue, short.MinValue);
                    }

                    break;
                default:
                    throw new NotSupportedException($"Modbus type '{modbusDataEntity.DataType}' is not supported here");
            }

            if (value.Equals(float.NaN))
            {
                throw new InvalidOperationException(string.Format("Unable to decode data entity function : {0} name : {1} with raw 16 bit data address: {2} length: {3}", modbusDataEntity.Function, modbusDataEntity.Name, modbusDataEntity.Address, modbusDataEntity.Length));
            }

            value = value * (modbusDataEntity.ScaleFactor) + modbusDataEntity.Offset;

            _logger.Trace("Data item '{0}' (encoded as 16-bit uint) : {1}", modbusDataEntity.Name, value);

            //Modbus server return value in units of measures, converted modbus unit mesure into reference unit mesure. 
            var valueInReferenceUnitMesure = modbusDataEntity.Unit.ConvertToReference(value);
            if (valueInReferenceUnitMesure.Equals(float.NaN))
            {
                throw new InvalidOperationException(string.Format("Unable to decode data entity function : {0} name : {1} with raw 16 bit data address: {2} length: {3}", modbusDataEntity.Function, modbusDataEntity.Name, modbusDataEntity.Address, modbusDataEntity.Length));
            }
            return new ModbusDataItem(modbusDataEntity,
                timestamp,
                valueInReferenceUnitMesure);
        }

        #region Private methods

        /// <summary>
        /// Maps value linearly from [typeMin, typeMax] onto [RangeFrom, RangeTo]: typeMax gives
        /// RangeTo and typeMin gives RangeFrom. For example, Byte value 51 with a range of 0..100
        /// gives 100 - (204/255) * 100 = 20.
        /// </summary>
        private static float RangeConvert(ModbusDataEntity point, float value, double typeMax, double typeMin)
        {
            // Halving both bounds before subtracting keeps the denominator finite when the bounds
            // are the extremes of double, whose full difference would overflow to infinity.
            return (float)(point.RangeTo - ((typeMax / 2 - value / 2.0) / (typeMax / 2 - typeMin / 2)) * (point.RangeTo - point.RangeFrom));
        }

        /// <summary>
        /// Reads a block of input registers with one request, then builds one data item per entity
        /// from its slice of the reply.
        /// </summary>
        private void ReadInputRegisters(List<ILantariaDataItem> createdDataItems, DateTime timestamp, IModbusMaster server, ModbusDataEntityBlock processingBlockGroup)
        {
            ushort[] rawData;
            try
            {
                // The unit id is taken from the block's device, not from m_modbusServer.
                rawData = server.ReadInputRegisters(processingBlockGroup.ProcessingBlock.Device.UnitId, processingBlockGroup.BeginAddress, processingBlockGroup.Length);
            }
            catch (SlaveException slaveException)
            {
                // Logs the failing range inclusively; for example, begin 100 with length 10 is
                // reported as 100 to 109.
                _logger.Warning("Error occurred during modbus data updating process on server {0} (reading from {1}, 16bit address to {2})." +
                    " server error details (from modbus server, no log available) : {3}",
                   m_modbusServer.ToString(),
                   processingBlockGroup.BeginAddress,
                   processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
                   GetSlaveExceptionCodeDetails(slaveException.SlaveExceptionCode));
                // Rethrown so that Update skips the rest of this block and moves on to the next
                // one.
                throw;
            }

            foreach (var modbusDataEntity in processingBlockGroup.DataEntities)
            {
                _logger.Trace("Reading ModbusDataEvent {0} in cache {1}: address = {2}, length = {3}",
                    m_modbusServer.ToString(),
                    modbusDataEntity.Name,
                    modbusDataEntity.Address,
                    modbusDataEntity.Length);
                //modbus data field data address not only for the begin-address.
                var offSetEntityRawData = new ushort[modbusDataEntity.Length];
                int indexArray = 0;
                // This is the exclusive end index inside the reply. For example, begin 100 and an
                // entity at address 104 with length 2 copies reply indexes 4 and 5.
                var lastAddressIndex = modbusDataEntity.Address + modbusDataEntity.Length - processingBlockGroup.BeginAddress;
                for (var beginAddressIndex = modbusDataEntity.Address - processingBlockGroup.BeginAddress; beginAddressIndex < lastAddressIndex; beginAddressIndex++)
                {
                    // An entity that reaches outside the block makes this throw
                    // IndexOutOfRangeException, which nothing here catches.
                    offSetEntityRawData[indexArray++] = rawData[beginAddressIndex];
                }

                try
                {
                    var dataItemCreated = CreateDataItem(modbusDataEntity, offSetEntityRawData, timestamp);
                    // Only successfully decoded entities are added to the list.
                    createdDataItems.Add(dataItemCreated);
                }
                catch (InvalidOperationException ex)
                {
                    // Only the NaN failures from CreateDataItem are caught, and the entity is
                    // skipped. NotSupportedException for an unknown type still propagates.
                    _logger.Warning(ex,
                        "Data item creation failed for server {0} ({1} data address = {2}, lenght = {3})",
                        m_modbusServer.ToString(),
                        modbusDataEntity.Function,
                        modbusDataEntity.Name,
                        modbusDataEntity.Address,
                        modbusDataEntity.Length);
                }
            }
        }

        /// <summary>
        /// Same flow as ReadInputRegisters, but it reads holding registers.
        /// </summary>
        private void ReadHoldingRegisters(List<ILantariaDataItem> createdDataItems, DateTime timestamp, IModbusMaster server, ModbusDataEntityBlock processingBlockGroup)
        {
            ushort[] rawData;
            try
            {
                // One request covers the whole block, addressed with the unit id of the block's
                // device.
                rawData = server.ReadHoldingRegisters(processingBlockGroup.ProcessingBlock.Device.UnitId, processingBlockGroup.BeginAddress, processingBlockGroup.Length);
            }
            catch (SlaveException slaveException)
            {
                _logger.Warning("Error occurred during modbus data updating process on server {0} (reading from {1}, 16bit address to {2})." +
                    " server error details (from modbus server, no log available) : {3}",
                   m_modbusServer.ToString(),
                   processingBlockGroup.BeginAddress,
                   processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
                   GetSlaveExceptionCodeDetails(slaveException.SlaveExceptionCode));
                // Rethrown after logging so that Update drops this block only.
                throw;
            }

            foreach (var modbusDataEntity in processingBlockGroup.DataEntities)
            {
                _logger.Trace("Reading ModbusDataEvent {0} in cache {1}: address = {2}, length = {3}",
                    m_modbusServer.ToString(),
                    modbusDataEntity.Name,
                    modbusDataEntity.Address,
                    modbusDataEntity.Length);

                //modbus data field data address not only for the begin-address.
                var offSetEntityRawData = new ushort[modbusDataEntity.Length];
                int indexArray = 0;
                // The slice runs from Address - BeginAddress up to this exclusive index, so it has
                // exactly Length registers.
                var lastAddressIndex = modbusDataEntity.Address + modbusDataEntity.Length - processingBlockGroup.BeginAddress;
                for (var beginAddressIndex = modbusDataEntity.Address - processingBlockGroup.BeginAddress; beginAddressIndex < lastAddressIndex; beginAddressIndex++)
                {
                    offSetEntityRawData[indexArray++] = rawData[beginAddressIndex];
                }

                try
                {
                    var dataItemCreated = CreateDataItem(modbusDataEntity, offSetEntityRawData, timestamp);
                    createdDataItems.Add(dataItemCreated);
                }
                catch (InvalidOperationException ex)
                {
                    // A decoding failure skips only this entity; the rest of the block is still
                    // processed.
                    _logger.Warning(ex,
                        "Data item creation failed for server {0} ({1} data address = {2}, lenght = {3})",
                        m_modbusServer.ToString(),
                        modbusDataEntity.Function,
                        modbusDataEntity.Name,
                        modbusDataEntity.Address,
                        modbusDataEntity.Length);
                }
            }
        }

        /// <summary>
        /// Reads a block of discrete inputs as one bool per input, then decodes each entity through
        /// the bit overload.
        /// </summary>
        private void ReadDiscreteInputs(List<ILantariaDataItem> createdDataItems, DateTime timestamp, IModbusMaster server, ModbusDataEntityBlock processingBlockGroup)
        {
            bool[] rawData;
            try
            {
                // ReadInputs returns one bool for each of the Length inputs starting at
                // BeginAddress.
                rawData = server.ReadInputs(processingBlockGroup.ProcessingBlock.Device.UnitId, processingBlockGroup.BeginAddress, processingBlockGroup.Length);
            }
            catch (SlaveException slaveException)
            {
                _logger.Warning("Error occurred during modbus data updating process on server {0} (reading from {1}, 16bit address to {2})." +
                    " server error details (from modbus server, no log available) : {3}",
                   m_modbusServer.ToString(),
                   processingBlockGroup.BeginAddress,
                   processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
                   GetSlaveExceptionCodeDetails(slaveException.SlaveExceptionCode));
                // Rethrown after logging so that Update moves on to the next block.
                throw;
            }

            foreach (var modbusDataEntity in processingBlockGroup.DataEntities)
            {
                _logger.Trace("Reading ModbusDataEvent {0} in cache {1}: address = {2}, length = {3}",
                    m_modbusServer.ToString(),
                    modbusDataEntity.Name,
                    modbusDataEntity.Address,
                    modbusDataEntity.Length);

                //modbus data field data address not only for the begin-address.
                var offSetEntityRawData = new bool[modbusDataEntity.Length];
                // Buffer.BlockCopy counts in bytes, and a bool is one byte, so the offsets equal
                // element indexes. For example, begin 0 and an entity at 8 with length 16 copies
                // elements 8 to 23. A slice that runs past the reply throws ArgumentException.
                Buffer.BlockCopy(rawData, modbusDataEntity.Address - processingBlockGroup.BeginAddress, offSetEntityRawData, 0, modbusDataEntity.Length);

                try
                {
                    var dataItemCreated = CreateDataItem(modbusDataEntity, offSetEntityRawData, timestamp);
                    createdDataItems.Add(dataItemCreated);
                }
                catch (InvalidOperationException ex)
                {
                    // A decoding failure is logged and only this entity is skipped.
                    _logger.Warning(ex,
                        "Data item creation failed for server {0} ({1} data address = {2}, lenght = {3})",
                        m_modbusServer.ToString(),
                        modbusDataEntity.Function,
                        modbusDataEntity.Name,
                        modbusDataEntity.Address,
                        modbusDataEntity.Length);
                }
            }
        }

        /// <summary>
        /// Same flow as ReadDiscreteInputs, but it reads coils.
        /// </summary>
        private void ReadCoils(List<ILantariaDataItem> createdDataItems, DateTime timestamp, IModbusMaster server, ModbusDataEntityBlock processingBlockGroup)
        {
            bool[] rawData;
            try
            {
                // One coil request covers the whole block, for the unit id of the block's device.
                rawData = server.ReadCoils(processingBlockGroup.ProcessingBlock.Device.UnitId, processingBlockGroup.BeginAddress, processingBlockGroup.Length);
            }
            catch (SlaveException slaveException)
            {
                _logger.Warning("Error occurred during modbus data updating process on server {0} (reading from {1}, 16bit address to {2})." +
                    " server error details (from modbus server, no log available) : {3}",
                   m_modbusServer.ToString(),
                   processingBlockGroup.BeginAddress,
                   processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
                   GetSlaveExceptionCodeDetails(slaveException.SlaveExceptionCode));
                // Rethrown so that Update drops the block without reading its entities.
                throw;
            }

            foreach (var modbusDataEntity in processingBlockGroup.DataEntities)
            {
                _logger.Trace("Reading ModbusDataEvent {0} in cache {1}: address = {2}, length = {3}",
                    m_modbusServer.ToString(),
                    modbusDataEntity.Name,
                    modbusDataEntity.Address,
                    modbusDataEntity.Length);

                //modbus data field data address not only for the begin-address.
                var offSetEntityRawData = new bool[modbusDataEntity.Length];
                // Each entity gets its own copy, so the in-place change for Int16ForCpumMpc4 never
                // touches the shared reply.
                Buffer.BlockCopy(rawData, modbusDataEntity.Address - processingBlockGroup.BeginAddress, offSetEntityRawData, 0, modbusDataEntity.Length);

                try
                {
                    var dataItemCreated = CreateDataItem(modbusDataEntity, offSetEntityRawData, timestamp);
                    createdDataItems.Add(dataItemCreated);
                }
                catch (InvalidOperationException ex)
                {
                    _logger.Warning(ex,
                        "Data item creation failed for server {0} ({1} data address = {2}, lenght = {3})",
                        m_modbusServer.ToString(),
                        modbusDataEntity.Function,
                        modbusDataEntity.Name,
                        modbusDataEntity.Address,
                        modbusDataEntity.Length);
                }
            }
        }

        #endregion
    }
}
