/*
 * Packs the identity of a value on the measurement device into one 32-bit reference. One byte
 * holds the measurement block id in its high nibble and the node id in its low nibble, a second
 * byte names the kind of value, and the remaining two bytes hold a 16-bit value split into high
 * and low bytes. Each public overload reads the module ids from its input, then picks the kind and
 * the 16-bit value. All overloads end in the five-argument BuildReference. Data entities give one
 * reference per local id, while alarms, logical functions, DSI, operating modes and input channels
 * give one each.
 */
using System;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Configuration.Dms {
    public static class DeviceReference {
        private const int MEASUREMENT_BLOCK_AND_NODE_INDEX = 3;
        private const int RESERVED_INDEX = 2;
        private const int MSB_INDEX = 1;
        private const int LSB_INDEX = 0;

        /// <summary>
        /// Only Xtran data entities are handled, with local ids from the speed-extraction getter,
        /// so the result holds one ExtractedData reference per such id; any other entity type
        /// throws NotSupportedException.
        /// </summary>
        public static uint[] GetReferenceOnDeviceForProcessingBlockSpeedExtraction(IDataEntity entity) {
            if (entity is DmsXtranDataEntity) {
                return GetReferenceOnDevice((DmsXtranDataEntity)entity, XtranDeviceReference.GetProcessingBlockSpeedExtractionLocalIds);
            }
            
            throw new NotSupportedException();
        }

        /// <summary>
        /// Follows the same path as the speed-extraction variant but uses the general local id
        /// getter, and it can be called as an extension method on any IDataEntity.
        /// </summary>
        public static uint[] GetReferenceOnDevice(this IDataEntity entity) {
            if (entity is DmsXtranDataEntity) {
                return GetReferenceOnDevice((DmsXtranDataEntity)entity, XtranDeviceReference.GetLocalIds);
            }
            
            throw new NotSupportedException();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the processing block is not an Xtran block. The
        /// block, node and processing block ids are read once and shared by every reference, so
        /// only the local id differs between entries, and an empty id array gives an empty result.
        /// </summary>
        private static uint[] GetReferenceOnDevice(DmsXtranDataEntity entity, Func<DmsXtranDataEntity, byte[]> localIdsGetter) {
            var module = ((DmsXtranProcessingBlock)entity.ProcessingBlock).Module;
            byte measurementBlockId = module.MeasurementBlock.MeasurementBlockId;
            byte nodeId = module.NodeId;

            byte processingBlockId = GetProcessingBlockId(entity.ProcessingBlock);
            byte[] localIds = localIdsGetter(entity);

            var results = new uint[localIds.Length];
            for (var i = 0; i < results.Length; i++) {
                results[i] = BuildReference(measurementBlockId, nodeId, processingBlockId, localIds[i]);
            }

            return results;
        }

        public static uint GetReferenceOnDevice(IDmsRealTimeNetworkAlarm alarm) {
            byte nodeId;
            byte measurementBlockId;
            // A null anywhere from the data entity through to the measurement block makes both ids
            // fall back to zero instead of failing.
            try {
                nodeId = alarm.DataEntity.ProcessingBlock.Module.NodeId;
                measurementBlockId = alarm.DataEntity.ProcessingBlock.Module.MeasurementBlock.MeasurementBlockId;
            } catch (NullReferenceException) {
                nodeId = 0;
                measurementBlockId = 0;
            }
            // The scalar component is read outside the try, so a null there still throws, and only
            // the low 16 bits of its device reference are kept.
            return BuildReference((ushort) (alarm.ScalarComponent.DeviceReference & ushort.MaxValue), measurementBlockId, nodeId, ReferenceDataType.Alarm);
        }

        public static uint GetReferenceOnDevice(DmsLogicalFunction logicalFunction) {
            byte nodeId;
            byte measurementBlockId;
            try {
                nodeId = logicalFunction.Module.NodeId;
                measurementBlockId = logicalFunction.Module.MeasurementBlock.MeasurementBlockId;
            }
            catch (NullReferenceException)
            {
                nodeId = 0;
                measurementBlockId = 0;
            }
            // The function id is masked to its low 16 bits, so 0x00012345 becomes 0x2345, giving
            // msb 0x23 and lsb 0x45 under the LogicalFunctionOutput kind.
            return BuildReference((ushort)(logicalFunction.FunctionId & ushort.MaxValue), measurementBlockId, nodeId, ReferenceDataType.LogicalFunctionOutput);
        }

        public static uint GetReferenceOnDevice(DmsModule module, Dsi dsi) {
            byte nodeId;
            byte measurementBlockId;

            try {
                nodeId = module.NodeId;
                measurementBlockId = module.MeasurementBlock.MeasurementBlockId;
            } catch (NullReferenceException) {
                nodeId = 0;
                measurementBlockId = 0;
            }

            return BuildReference((ushort) dsi, measurementBlockId, nodeId, ReferenceDataType.Dsi);
        }

        public static uint GetReferenceOnDevice(DmsModule module, OperatingMode operatingMode) {
            byte nodeId;
            byte measurementBlockId;

            try {
                nodeId = module.NodeId;
                measurementBlockId = module.MeasurementBlock.MeasurementBlockId;
            } catch (NullReferenceException) {
                nodeId = 0;
                measurementBlockId = 0;
            }

            return BuildReference((ushort) operatingMode, measurementBlockId, nodeId, ReferenceDataType.OperatingMode);
        }

        public static uint GetReferenceOnDevice(DmsXtranInputChannel inputChannel) {
            byte nodeId;
            byte measurementBlockId;
            try {
                nodeId = inputChannel.Module.NodeId;
                measurementBlockId = inputChannel.Module.MeasurementBlock.MeasurementBlockId;
            } catch (NullReferenceException) {
                nodeId = 0;
                measurementBlockId = 0;
            }

            ushort channelOutputValue;

            // Dynamic channels use their input id as the value, and tacho and DC channels share
            // the fixed value 2; any other channel type throws NotSupportedException before a
            // reference is built.
            if (inputChannel is DmsXtranDynamicInputChannel) {
                channelOutputValue = (ushort) ((DmsXtranDynamicInputChannel) inputChannel).InputId;
            } else if (inputChannel is DmsXtranTachoInputChannel || inputChannel is DmsXtranDcInputChannel) {
                channelOutputValue = 2;
            } else {
                throw new NotSupportedException();
            }
            return BuildReference(channelOutputValue,
                                  measurementBlockId,
                                  nodeId,
                                  ReferenceDataType.SensorOk);
        }

        /// <summary>
        /// LSB is not technically part of the reference id, but since the 
        /// msb is the channelId, we'll have them together here.
        /// </summary>
        public static byte ExtractChannelId(uint reference) {
            // On a little-endian machine index 1 holds bits 8 to 15, the byte that BuildReference
            // fills with msb; for extracted-data references that byte is the processing block id.
            byte[] valueArray = BitConverter.GetBytes(reference);
            return valueArray[MSB_INDEX];
        }

        /// <summary>
        /// Extracted data puts the processing block id in the high byte and the local id in the low
        /// byte, under kind ExtractedData (0).
        /// </summary>
        private static uint BuildReference(byte measuremntBlockId, byte nodeId, byte processingBlockId, byte localId){
            return BuildReference(processingBlockId, localId, measuremntBlockId, nodeId, ReferenceDataType.ExtractedData);
        }

        private static uint BuildReference(ushort value, byte measuremntBlockId, byte nodeId, ReferenceDataType type) {
            // BitConverter follows machine byte order, so on a little-endian machine index 1 is
            // the high byte of value and index 0 the low byte; the same indices are used when
            // packing, so splitting and packing agree.
            byte[] valueArray = BitConverter.GetBytes(value);
            return BuildReference(valueArray[MSB_INDEX], valueArray[LSB_INDEX], measuremntBlockId, nodeId, type);
        }

        private static uint BuildReference(byte msb, byte lsb, byte measuremntBlockId, byte nodeId, ReferenceDataType type) {
            var buffer = new byte[] { 0, 0, 0, 0 };
            // The two ids share one byte, with the block id shifted into the high nibble. The sum
            // is cast to byte, so only its low eight bits survive, and each id stays separate only
            // when it is below 16. For example, block 2, node 3, kind Alarm and value 0x0105 give
            // the bytes 05 01 01 23, which read back on a little-endian machine as 0x23010105.
            buffer[MEASUREMENT_BLOCK_AND_NODE_INDEX] = (byte) ((measuremntBlockId << 4) + nodeId);
            buffer[RESERVED_INDEX] = (byte)type;
            buffer[MSB_INDEX] = msb;
            buffer[LSB_INDEX] = lsb;

            return BitConverter.ToUInt32(buffer, 0);
        }

        /// <summary>
        /// Only Xtran processing blocks yield an id here; other blocks throw NotSupportedException.
        /// </summary>
        private static byte GetProcessingBlockId(DmsProcessingBlock processingBlock) {
            var dmsXtranProcessingBlock = processingBlock as DmsXtranProcessingBlock;
            if (dmsXtranProcessingBlock != null) {
                return XtranDeviceReference.GetProcessingBlockId(dmsXtranProcessingBlock);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Each kind's byte value is written into bits 16 to 23 of the reference on a little-endian
        /// machine, so these numbers form part of the encoding.
        /// </summary>
        private enum ReferenceDataType : byte {
            ExtractedData = 0,
            Alarm = 1,

            LogicalFunctionOutput = 3,
            Dsi = 4,
            SensorOk = 5,
            OperatingMode = 6,
            Constant = 7
        }
    }
}
