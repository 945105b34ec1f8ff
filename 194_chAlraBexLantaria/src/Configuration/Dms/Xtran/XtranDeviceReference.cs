/*
 * Derives the numeric identifiers an Xtran device uses for configuration objects: block ids of
 * extractions, channel ids of input channels, processing block ids and one-byte local ids of data
 * entities. Block ids come from dispatching on the type of an extraction and of its parent path.
 * They are usually a fixed offset plus the extraction's position among the parent's active
 * extractions in a device order. Local ids pack a block id into the low six bits and an output
 * number into the top two bits. Type combinations that are not handled end in
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran {
  
  public static class XtranDeviceReference
  {
    /// <summary>
    /// Channel id shared by tacho and DC input channels.
    /// </summary>
    private const Int32 AUXILIARY_INPUT_CHANNEL_ID = 2;
    /// <summary>
    /// Processing block id given to every block with a DC input channel, whatever its position in
    /// the module.
    /// </summary>
    private const Int32 DC_INPUT_CHANNEL_ID = 4;
    /// <summary>
    /// Added to a tacho block's position, so the first tacho block gets 2 and the second gets 3.
    /// </summary>
    private const Int32 TACHO_ID_DELTA = 2;
        /// <summary>
        /// Processing block id of every dual processing block; unlike the other constants it is
        /// internal.
        /// </summary>
        internal const Int32 DUAL_INPUT_CHANNEL_ID = 5;
    /// <summary>
    /// The low six bits of a local id hold the block id, so ids 0 to 63 fit; a larger id loses its
    /// high bits, for example 70 &amp; 63 = 6.
    /// </summary>
    private const Int32 BIT_MASK_BLOCK_ID = 63;
    /// <summary>
    /// The output number sits in bits 6 and 7 of a local id, which is why output numbers above 3
    /// are rejected before packing.
    /// </summary>
    private const Int32 BIT_SHIFT_OUTPUT_NUMBER = 6;
    private const Int32 BIT_MASK_OUTPUT_NUMBER = 192;
    /// <summary>
    /// Takes the block id from the entity's owner. Extraction owners use the matching overloads
    /// below, a speed extraction owner gives 0, and a dual-shaft relative block owner is accepted
    /// only for a DmsXtranSElteToEntity. Types are tested in order and the first match wins.
    /// </summary>
    public static Byte GetBlockId(this DmsXtranStaticDataEntity dataEntity) {
      var entityOwner = dataEntity.EntityOwner;

      if (entityOwner is DmsXtranTimeDomainExtractionBase)
        return ((DmsXtranTimeDomainExtractionBase)entityOwner).GetBlockId();
      if (entityOwner is DmsXtranFrequencyDomainExtraction)
        return ((DmsXtranFrequencyDomainExtraction)entityOwner).GetBlockId();
      if (entityOwner is DmsXtranSpeedExtraction)
        return 0;
      if (entityOwner is DmsXtranPositionExtraction)
        return ((DmsXtranPositionExtraction)entityOwner).GetBlockId();
      if (entityOwner is DmsXtranDualShaftRelativeProcessingBlock && dataEntity is DmsXtranSElteToEntity)
        return GetBlockId((DmsXtranSElteToEntity)dataEntity);

      throw new NotSupportedException();
    }

    /// <summary>
    /// Returns 0 for every such entity.
    /// </summary>
    public static Byte GetBlockId(DmsXtranSElteToEntity dmsXtranSElteToEntity) {
      return 0;
    }

    /// <summary>
    /// Same dispatch as the entity overload, but for an extraction passed directly and without the
    /// dual-shaft case.
    /// </summary>
    public static Byte GetBlockId(this DmsXtranExtraction extraction) {
      if (extraction is DmsXtranTimeDomainExtractionBase)
        return ((DmsXtranTimeDomainExtractionBase)extraction).GetBlockId();
      if (extraction is DmsXtranFrequencyDomainExtraction)
        return ((DmsXtranFrequencyDomainExtraction)extraction).GetBlockId();
      if (extraction is DmsXtranSpeedExtraction)
        return 0;
      if (extraction is DmsXtranPositionExtraction)
        return ((DmsXtranPositionExtraction)extraction).GetBlockId();

      throw new NotSupportedException();
    }

    /// <summary>
    /// An integrated time domain extraction is accepted only under an AAB main path. Plain time
    /// domain extractions are resolved by their parent path's type, and any other combination
    /// throws.
    /// </summary>
    public static Byte GetBlockId(this DmsXtranTimeDomainExtractionBase extraction) {
      if (extraction is DmsXtranIntegratedTimeDomainExtraction) {
        if (extraction.ExtractionParent is DmsXtranAabProcessingBlockMainPath)
          return GetBlockId((DmsXtranIntegratedTimeDomainExtraction)extraction, (DmsXtranAabProcessingBlockMainPath)extraction.ExtractionParent);
        throw new NotSupportedException();
      }
      if (extraction is DmsXtranTimeDomainExtraction) {
        var extractionParent = extraction.ExtractionParent;
        // Secondary paths number their time domain extractions from 3 upward, main paths from 0.
        if (extractionParent is DmsXtranAabProcessingBlockSecondaryPath)
          return GetBlockId((DmsXtranTimeDomainExtraction)extraction, (DmsXtranAabProcessingBlockSecondaryPath)extractionParent);
        if (extractionParent is DmsXtranShaftRelativeProcessingBlockMainPath)
          return GetBlockId((DmsXtranTimeDomainExtraction)extraction, (DmsXtranShaftRelativeProcessingBlockMainPath)extractionParent);
        if (extractionParent is DmsXtranBbpProcessingBlockMainPath)
          return GetBlockId((DmsXtranTimeDomainExtraction)extraction, (DmsXtranBbpProcessingBlockMainPath)extractionParent);
        if (extractionParent is DmsXtranBbpProcessingBlockSecondaryPath)
          return GetBlockId((DmsXtranTimeDomainExtraction)extraction, (DmsXtranBbpProcessingBlockSecondaryPath)extractionParent);
      }

      throw new NotSupportedException();
    }

    /// <summary>
    /// Frequency domain extractions are numbered from 6 under AAB and BBP secondary paths, from 4
    /// under a shaft-relative secondary path, and from 0 under an NB main path.
    /// </summary>
    public static Byte GetBlockId(this DmsXtranFrequencyDomainExtraction extraction) {
            var extractionParent = extraction.ExtractionParent;

            if (extractionParent is DmsXtranAabProcessingBlockSecondaryPath)
        return GetBlockId(extraction, (DmsXtranAabProcessingBlockSecondaryPath)extractionParent);
            if (extractionParent is DmsXtranShaftRelativeProcessingBlockSecondaryPath)
                return GetBlockId(extraction, (DmsXtranShaftRelativeProcessingBlockSecondaryPath)extractionParent);
            if (extractionParent is DmsXtranNbProcessingBlockMainPath)
        return GetBlockId(extraction, (DmsXtranNbProcessingBlockMainPath)extractionParent);
      if (extractionParent is DmsXtranBbpProcessingBlockSecondaryPath)
        return GetBlockId(extraction, (DmsXtranBbpProcessingBlockSecondaryPath)extractionParent);

      throw new NotSupportedException();
    }

    /// <summary>
    /// Position extractions have fixed ids: 0 under a position processing block and 12 under a
    /// shaft-relative one.
    /// </summary>
    public static Byte GetBlockId(this DmsXtranPositionExtraction extraction) {
      IDmsXtranPositionExtractionParent extractionParent = extraction.ExtractionParent;
      if (extractionParent is DmsXtranPositionProcessingBlock)
        return 0;
      if (extractionParent is DmsXtranShaftRelativeProcessingBlock)
        return 12;

      throw new NotSupportedException();
    }

    /// <summary>
    /// Narrows the processing block's own channel id to a byte; an entity whose processing block is
    /// not a DmsXtranProcessingBlock throws.
    /// </summary>
    public static Byte GetChannelId(DmsXtranDataEntity entity) {
        var pb = entity.ProcessingBlock as DmsXtranProcessingBlock;
        if(pb != null)
            return (Byte) pb.GetChannelId();
      throw new NotSupportedException();
    }

    public static Byte GetProcessingBlockId(DmsXtranProcessingBlock processingBlock) {
            // A dual block gets 5 without looking at its module.
            if (processingBlock is DmsXtranDualProcessingBlock)
                return DUAL_INPUT_CHANNEL_ID;
            
            // The module's blocks are ordered by Id and kept only if active and of the same input
            // channel type as this block; the block's position in that list is the base id. A
            // block without an input channel keeps nothing and then throws below, because none of
            // the type checks match.
            var index = processingBlock.Module.ProcessingBlocks.OrderBy(p => p.Id)
                                       .Where(p => p.IsActive && p.InputChannel != null && processingBlock.InputChannel != null
                                                && p.InputChannel.GetType() == processingBlock.InputChannel.GetType())
                                       .IndexOf(processingBlock);
      
      var inputChannel = processingBlock.InputChannel;
      // Dynamic blocks use the position as it is, tacho blocks add 2 (the second active tacho
      // block gives 1 + 2 = 3), and DC blocks ignore it and get 4.
      if(inputChannel is DmsXtranDynamicInputChannel)
        return (Byte)(index);
      if (inputChannel is DmsXtranTachoInputChannel)
        return (Byte)(index + TACHO_ID_DELTA);
            if (inputChannel is DmsXtranDcInputChannel)
                return DC_INPUT_CHANNEL_ID;
            throw new NotSupportedException();
    }

    /// <summary>
    /// Speed extraction local ids use the fixed block id 32 and carry no output number bits, so
    /// every entry is 32. The entity must be a static data entity for the cast to succeed.
    /// </summary>
    public static Byte[] GetProcessingBlockSpeedExtractionLocalIds(DmsXtranDataEntity entity) {
      return XtranDeviceReference.GetProcessingBlockSpeedReferenceLocalIds((DmsXtranStaticDataEntity)entity, 32);
    }

    /// <summary>
    /// Static entities get one local id per used output number; waveform, spectrum and direct
    /// entities always get the single id 0; any other entity throws.
    /// </summary>
    public static Byte[] GetLocalIds(DmsXtranDataEntity entity) {
      if (entity is DmsXtranStaticDataEntity)
        return GetLocalIds((DmsXtranStaticDataEntity)entity, GetBlockId((DmsXtranStaticDataEntity)entity));
      if (entity is DmsXtranWaveformDataEntity || entity is DmsXtranSpectrumDataEntity || entity is DmsXtranDirectDataEntity)
        return new Byte[] { 0 };

            throw new NotSupportedException();
        }

        

        /// <summary>
        /// Dynamic inputs map through their input id to 0 or 1, tacho and DC inputs share the
        /// auxiliary id 2, and other channel types throw.
        /// </summary>
        public static Int32 GetChannelId(IDmsInputChannel inputChannel) {
            if (inputChannel is DmsXtranDynamicInputChannel)
                return GetChannelId(((DmsXtranDynamicInputChannel)inputChannel).InputId);
            if (inputChannel is DmsXtranTachoInputChannel || inputChannel is DmsXtranDcInputChannel)
                return AUXILIARY_INPUT_CHANNEL_ID;


            throw new NotSupportedException();
        }

        #region Private
        /// <summary>
        /// Under an AAB main path the integration count itself is the block id, cast to a byte.
        /// </summary>
        private static Byte GetBlockId(DmsXtranIntegratedTimeDomainExtraction extraction, DmsXtranAabProcessingBlockMainPath parent) {
            return (Byte)extraction.IntegrationCount;
        }
        private static Byte GetBlockId(DmsXtranTimeDomainExtraction extraction, DmsXtranAabProcessingBlockSecondaryPath parent) {
            // The block id is 3 plus the position among active extractions in device order. An
            // inactive extraction is not in the sorted list, so List.IndexOf yields -1 and the id
            // becomes 2. On zero-offset paths the cast of -1 gives 255 in an unchecked context.
            return (Byte)(3 + parent.TimeDomainExtractions.SortByDevice().IndexOf(extraction));
        }
        private static Byte GetBlockId(DmsXtranFrequencyDomainExtraction extraction, DmsXtranAabProcessingBlockSecondaryPath parent) {
            return (Byte)(6 + parent.FrequencyDomainExtractions.SortByDevice().IndexOf(extraction));
        }
        private static Byte GetBlockId(DmsXtranTimeDomainExtraction extraction, DmsXtranBbpProcessingBlockMainPath parent) {
            return (Byte)parent.Extractions.SortByDevice().IndexOf(extraction);
        }
        private static Byte GetBlockId(DmsXtranTimeDomainExtraction extraction, DmsXtranBbpProcessingBlockSecondaryPath parent) {
            return (Byte)(3 + parent.TimeDomainExtractions.SortByDevice().IndexOf(extraction));
        }
        private static Byte GetBlockId(DmsXtranFrequencyDomainExtraction extraction, DmsXtranBbpProcessingBlockSecondaryPath parent) {
            return (Byte)(6 + parent.FrequencyDomainExtractions.SortByDevice().IndexOf(extraction));
        }
        private static Byte GetBlockId(DmsXtranTimeDomainExtraction extraction, DmsXtranShaftRelativeProcessingBlockMainPath parent) {
            return (Byte)parent.Extractions.SortByDevice().IndexOf(extraction);
        }
        private static Byte GetBlockId(DmsXtranFrequencyDomainExtraction extraction, DmsXtranShaftRelativeProcessingBlockSecondaryPath parent) {
            // Shaft-relative secondary paths start frequency domain block ids at 4.
            return (Byte)(4 + parent.Extractions.SortByDevice().IndexOf(extraction));
        }
        private static Byte GetBlockId(DmsXtranFrequencyDomainExtraction extraction, DmsXtranNbProcessingBlockMainPath parent) {
            return (Byte)parent.Extractions.SortByDevice().IndexOf(extraction);
        }      
        
        /// <summary>
        /// Device order for time domain extractions: inactive ones are dropped and the rest are
        /// sorted by type, then timing parameters. Id is the last key, so extractions with equal
        /// settings still get a repeatable order.
        /// </summary>
        private static List<DmsXtranTimeDomainExtraction> SortByDevice(this IEnumerable<DmsXtranTimeDomainExtraction> collection) {

            return collection
                .Where(e => e.IsActive)
                .OrderBy(e=>e.ExtractionType)
                .ThenBy(e => e.DecayTime)
                .ThenBy(e => e.ResponseTime)
                .ThenBy(e => e.RotationCount)
                .ThenBy(e => e.TriggerPhaseAngle)
                .ThenBy(e => e.Id)
                .ToList();
        }

        /// <summary>
        /// Frequency domain device order: active extractions sorted by type, band limits, harmonic
        /// number and integration count, then Id.
        /// </summary>
        private static List<DmsXtranFrequencyDomainExtraction> SortByDevice(this IEnumerable<DmsXtranFrequencyDomainExtraction> collection) {

            return collection
                .Where(e => e.IsActive)
                .OrderBy(e => e.ExtractionType)
                .ThenBy(e => e.BandStart)
                .ThenBy(e => e.BandStop)
                .ThenBy(e => e.HarmonicNumber)
                .ThenBy(e => e.IntegrationCount)
                .ThenBy(e => e.Id)
                .ToList();
        }

        /// <summary>
        /// Builds one entry per used output number after checking that it is within 0 to 3. Each
        /// entry is only the masked block id; the output number is checked but not encoded.
        /// </summary>
        private static Byte[] GetProcessingBlockSpeedReferenceLocalIds(DmsXtranStaticDataEntity entity, Byte blockId) {
            var result = new Byte[entity.UsedOutputNumbers.Length];
            int[] outputNumbers = entity.UsedOutputNumbers;

            for (int i = 0; i < result.Length; i++) {
                if (outputNumbers[i] < 0 || outputNumbers[i] > 3)
                    throw new NotSupportedException();

                result[i] = (Byte)(blockId & XtranDeviceReference.BIT_MASK_BLOCK_ID);
            }

            return result;
        }

        /// <summary>
        /// One local id per used output number, in the same order. An empty UsedOutputNumbers gives
        /// an empty array, and a number outside 0 to 3 throws before anything is returned.
        /// </summary>
        private static Byte[] GetLocalIds(DmsXtranStaticDataEntity entity, Byte blockId) {
            var result = new Byte[entity.UsedOutputNumbers.Length];
            int[] outputNumbers = entity.UsedOutputNumbers;

            for (int i = 0; i < result.Length; i++) {
                if (outputNumbers[i] < 0 || outputNumbers[i] > 3)
                    throw new NotSupportedException();

                result[i] = BuildLocalId(blockId, (Byte)outputNumbers[i]);
            }

            return result;
        }

        private static Byte BuildLocalId(Byte blockId, Byte outputNumber) {
            // For example, block id 7 and output 2 give (7 & 63) | ((2 << 6) & 192) = 7 | 128 =
            // 135.
            return (Byte)((blockId & XtranDeviceReference.BIT_MASK_BLOCK_ID) | ((outputNumber << XtranDeviceReference.BIT_SHIFT_OUTPUT_NUMBER) & XtranDeviceReference.BIT_MASK_OUTPUT_NUMBER));
        }
        #endregion

        #region Internal
        /// <summary>
        /// Maps the two dynamic inputs to channel ids 0 and 1; any other input id throws.
        /// </summary>
        public static Int32 GetChannelId(DmsXtranDynamicInputId id) {
            switch (id) {
                    case DmsXtranDynamicInputId.Channel1:
                        return 0;
                    case DmsXtranDynamicInputId.Channel2:
                        return 1;
                    default:
                        throw new NotSupportedException();
            }

        }
        #endregion
  }
}
