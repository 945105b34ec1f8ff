/*
 * Computes 32-bit reference words that address configured inputs, processing blocks and the data
 * entities those blocks produce on the device. Each public method takes a section, a channel type
 * and a channel index from the object, checks that the index fits in one byte, and passes them to
 * BuildReference, which packs them into four bytes. A processing index is the block's position
 * among the card's blocks of the same type after device-order sorting. Adding or reordering blocks
 * therefore changes the references. A static data entity can span several device outputs, so it
 * maps to an array of references.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.V1
{
    public static class DeviceReference
    {
        #region "Input Section"
        /// <summary>
        /// Section ids go into the upper four bits of the top byte, so they must stay within 0 to
        /// 15. BuildReference rejects anything larger.
        /// </summary>
        const byte INPUT_TOP_SECTION_ID = 0x00;

        // Input Channel Type
        const byte TACHO_INPUT_CHANNEL_TYPE = 0x00;
        const byte DYNAMIC_INPUT_CHANNEL_TYPE = 0x01;
        const byte DIGITALPIN_INPUT_CHANNEL_TYPE = 0x02;
        const byte DIGITALHOST_INPUT_CHANNEL_TYPE = 0x03;
        const byte TACHOBUS_INPUT_CHANNEL_TYPE = 0x04;

        /// <summary>
        /// InputId is used directly as the channel byte. Ids outside 0 to 255 throw here instead of
        /// being truncated by the byte cast.
        /// </summary>
        public static UInt32 GetReferenceOnDevice(XmcTachoInputChannel channel)
        {
            if (channel.InputId > 255 || channel.InputId < 0)
                throw new ArgumentOutOfRangeException(nameof(channel), $"Channel should be between {(byte)0} and {(byte)0xFF}.");

            return BuildReference(INPUT_TOP_SECTION_ID, TACHO_INPUT_CHANNEL_TYPE, (byte)channel.InputId, 0x00, 0x00);
        }

        /// <summary>
        /// This addresses the same tacho input through its tacho bus line under the bus channel
        /// type. It yields a different reference than GetReferenceOnDevice does for the same
        /// object.
        /// </summary>
        public static UInt32 GetTachoBusLineReferenceOnDevice(XmcTachoInputChannel channel)
        {
            if (channel.InputTachoBusLine > 255 || channel.InputTachoBusLine < 0)
                throw new ArgumentOutOfRangeException(nameof(channel), $"Channel should be between {(byte)0} and {(byte)0xFF}.");

            return BuildReference(INPUT_TOP_SECTION_ID, TACHOBUS_INPUT_CHANNEL_TYPE, (byte)channel.InputTachoBusLine, 0x00, 0x00);
        }

        public static UInt32 GetReferenceOnDevice(XmcDynamicInputChannel channel)
        {
            if (channel.InputId > 255 || channel.InputId < 0)
                throw new ArgumentOutOfRangeException(nameof(channel), $"Channel should be between {(byte)0} and {(byte)0xFF}.");

            return BuildReference(INPUT_TOP_SECTION_ID, DYNAMIC_INPUT_CHANNEL_TYPE, (byte)channel.InputId, 0x00, 0x00);
        }


        #endregion

        #region "Processing Section"
        const byte PROCESSING_TOP_SECTION_ID = 0x01;

        // Processing Channel Type
        const byte TACHO_PROCESSING_CHANNEL_TYPE = 0x00;
        const byte DYNAMIC_PROCESSING_CHANNEL_TYPE = 0x01;
        const byte DIGITAL_PROCESSING_CHANNEL_TYPE = 0x02;
        const byte MULTI_PROCESSING_CHANNEL_TYPE = 0x03;

        public static UInt32 GetReferenceOnDevice(XmcTachoProcessingBlock processingBlock)
        {
            // The channel id is the block's position among the card's tacho blocks in device
            // order, not a stored id. A negative or over-255 position is rejected below.
            var index = processingBlock.Card.ProcessingBlocks.AsReadOnly<XmcTachoProcessingBlock>().SortOnDeviceOrder().IndexOf(processingBlock);

            if (index > 255 || index < 0)
                throw new ArgumentOutOfRangeException(nameof(processingBlock), $"Channel should be between {(byte)0} and {(byte)0xFF}.");


            return BuildReference(PROCESSING_TOP_SECTION_ID, TACHO_PROCESSING_CHANNEL_TYPE, (byte)index, 0x00, 0x00);
        }

        /// <summary>
        /// Returns one reference per device output of the entity. All references share the block's
        /// channel byte and differ only in the last byte. If the entity's Id does not match any of
        /// its block's static entities, the array is empty.
        /// </summary>
        public static uint[] GetReferenceOnDevice(XmcMachineStaticDataEntity entity)
        {
            int channelIndex;
            byte channelType;

            if (entity.ProcessingBlock is XmcTachoProcessingBlock)
            {
                channelIndex = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<XmcTachoProcessingBlock>().SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as XmcTachoProcessingBlock);
                channelType = TACHO_PROCESSING_CHANNEL_TYPE;
            }
            else if (entity.ProcessingBlock is XmcDynamicProcessingBlock)
            {
                channelIndex = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<XmcDynamicProcessingBlock>().SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as XmcDynamicProcessingBlock);
                channelType = DYNAMIC_PROCESSING_CHANNEL_TYPE;
            }
            else
            {
                // Only tacho and dynamic blocks produce static data references here. Any other
                // block type throws.
                throw new NotSupportedException();
            }

            if (channelIndex > 255 || channelIndex < 0)
                throw new ArgumentOutOfRangeException(nameof(channelIndex), $"Channel should be between {(byte)0} and {(byte)0xFF}.");


            int[] entityIndex = DeviceReference.GetDeviceLocalIndex(entity.ProcessingBlock.GetEntities<XmcMachineStaticDataEntity>().Values.SortOnDeviceOrder(), entity);

            UInt32[] references = new UInt32[entityIndex.Length];

            for (int i = 0; i < references.Length; i++)
            {
                // Each output index becomes the sub id byte. The outputs of all earlier entities
                // plus this entity's own count must therefore stay below 256.
                if (entityIndex[i] > 255 || entityIndex[i] < 0)
                    throw new ArgumentOutOfRangeException(nameof(entityIndex), $"Entity index should be between {(byte)0} and {(byte)0xFF}.");

                // The sub-type byte is 0 for static data.
                references[i] = BuildReference(PROCESSING_TOP_SECTION_ID, channelType, (byte)channelIndex, 0x00, (byte)entityIndex[i]);
            }

            return references;
        }

        #endregion

        #region "Output Section"
        const byte OUTPUT_TOP_SECTION_ID = 0x02;

        // Output Channel Type
        const byte DIGITALPIN_OUTPUT_CHANNEL_TYPE = 0x00;
        const byte DIGITALOCBUS_OUTPUT_CHANNEL_TYPE = 0x01;
        const byte DIGITALHOST_OUTPUT_CHANNEL_TYPE = 0x02;
        const byte EVENTHOST_OUTPUT_CHANNEL_TYPE = 0x03;

        #endregion

        #region "SubType section"
        const byte NOT_APPLICABLE_SUB_TYPE = 0x00;
        const byte SCALAR_SUB_TYPE = 0x00;
        const byte WAVEFORM_SUB_TYPE = 0x01;
        const byte SPECTRUM_SUB_TYPE = 0x02;

        #endregion
        /// <summary>
        /// Spectrum and waveform entities of the same dynamic block share the channel byte. Only
        /// the sub-type byte tells them apart.
        /// </summary>
        public static UInt32 GetReferenceOnDevice(XmcSpectrumDataEntity entity)
        {
            int channelIndex = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<XmcDynamicProcessingBlock>().SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as XmcDynamicProcessingBlock);

            if (channelIndex > 255 || channelIndex < 0)
                throw new ArgumentOutOfRangeException(nameof(channelIndex), $"Channel should be between {(byte)0} and {(byte)0xFF}.");


            return BuildReference(PROCESSING_TOP_SECTION_ID, DYNAMIC_PROCESSING_CHANNEL_TYPE, (byte)channelIndex, SPECTRUM_SUB_TYPE, 0x00);
        }

        public static UInt32 GetReferenceOnDevice(XmcWaveformDataEntity entity)
        {
            int channelIndex = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<XmcDynamicProcessingBlock>().SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as XmcDynamicProcessingBlock);

            if (channelIndex > 255 || channelIndex < 0)
                throw new ArgumentOutOfRangeException(nameof(channelIndex), $"Channel should be between {(byte)0} and {(byte)0xFF}.");


            return BuildReference(PROCESSING_TOP_SECTION_ID, DYNAMIC_PROCESSING_CHANNEL_TYPE, (byte)channelIndex, WAVEFORM_SUB_TYPE, 0x00);
        }

        /// <summary>
        /// Walks the entities in the given order, adding up each one's DeviceOutputCount, and
        /// returns the consecutive run of indexes owned by the entity whose Id matches. For
        /// example, counts 2, 3, 1 with the match on the second entity give [2, 3, 4]. The indexes
        /// only mean device positions if the entities arrive in device order. A match with zero
        /// outputs also returns an empty array.
        /// </summary>
        public static int[] GetDeviceLocalIndex(IEnumerable<XmcMachineStaticDataEntity> entities, XmcMachineStaticDataEntity entity)
        {
            int index = 0;

            foreach (var item in entities)
            {
                if (item.Id.Equals(entity.Id))
                {
                    int[] indexes = new int[item.DeviceOutputCount];
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        indexes[i] = index + i;
                    }
                    return indexes;
                }
                index += item.DeviceOutputCount;
            }

            return new int[0];
        }

        /// <summary>
        /// On a little-endian machine the word is laid out as follows: top section in bits 28-31,
        /// channel type in 24-27, channel id in 16-23, sub type in 8-15 and sub id in 0-7. For
        /// example, processing (1), dynamic (1), channel 3, spectrum (2), sub id 0 gives
        /// 0x11030200. BitConverter follows the host byte order, so the numeric value depends on
        /// that order.
        /// </summary>
        static uint BuildReference(byte topSectionId, byte channelType, byte channelId, byte subType, byte subId)
        {
            if ((topSectionId & 0xF0) > 0)
                throw new ArgumentOutOfRangeException(nameof(topSectionId), "Value should be between 0 and 15");

            if ((channelType & 0xF0) > 0)
                throw new ArgumentOutOfRangeException(nameof(channelType), "Value should be between 0 and 15");

            // subType is limited to four bits even though it is stored in a whole byte. subId
            // needs no check because any byte value fits.
            if ((subType & 0xF0) > 0)
                throw new ArgumentOutOfRangeException(nameof(subType), "Value should be between 0 and 15");

            // Adding gives the same result as OR-ing here, because the checks above keep
            // channelType within the low four bits.
            byte[] ret = new byte[4] { 0, 0, 0, (byte)((topSectionId << 4) + channelType) };

            ret[2] = channelId;
            ret[1] = subType;
            ret[0] = subId;

            return BitConverter.ToUInt32(ret, 0);
        }
    }
}
