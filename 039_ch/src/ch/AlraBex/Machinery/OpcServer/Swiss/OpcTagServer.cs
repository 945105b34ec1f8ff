/*
 * Wraps the inherited GenericServer item calls so that tags can be added, updated and removed by
 * integer ID. A nonzero return code becomes an ExternalException whose message comes from
 * HRESULTS, and it is logged. Tag IDs come from a counter held by each instance. LantariaQuality
 * values are mapped onto OPCQuality before a write. A disconnection is reported either as the last
 * known value or as a null value with a communication-failure quality.
 */
namespace ch.AlraBex.Machinery.OpcServer.Swiss
{
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using QuaveTo;
    using System;
    using System.Runtime.InteropServices;

    internal class OpcTagServer : OpcTagServerBase
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcTagServer));

        /// <summary>
        /// Starts at zero and is pre-incremented by GetNewTagId, so the first ID handed out is 1,
        /// then 2, and so on; this counter never hands out the same ID twice.
        /// </summary>
        private int _lastGivenTagId;

        public int GetNewTagId() => ++_lastGivenTagId;

        public void AddTag(int tagId, string fullTagName, object initialValue)
        {
            // The initial quality is the flag combination CONFIG_ERROR | GOOD, cast to short. Any
            // nonzero return code is logged and rethrown, so the caller learns that the tag was
            // not created.
            var returnValue = GenericServer.AddItem(tagId, fullTagName, 1, initialValue, (short)(OPCQuality.CONFIG_ERROR | OPCQuality.GOOD), DateTime.UtcNow, -1);

            if (returnValue != 0)
            {
                var exception = new ExternalException(HRESULTS.GetErrorMessage(returnValue), returnValue);
                _logger.Error(exception, "Error encountered when adding a tag with ID={0}, name={1}.\nOPCQuality: {2}", tagId, fullTagName, returnValue);
                throw exception;
            }
        }

        public void SetTagValue(int tagId, object value, LantariaQuality quality, DateTime timeStamp)
            => this.SetTagValue(tagId, value, ConvertToOpcQuality(quality), timeStamp);

        public void DeleteTag(int tagId)
        {
            // Before the item is removed, null is written with CONFIG_ERROR | BAD quality.
            // Failures from either call are only logged and never thrown, so the delete still runs
            // when this write fails.
            var returnValue = GenericServer.SetItemValue(tagId, null, (short)(OPCQuality.CONFIG_ERROR | OPCQuality.BAD), DateTime.UtcNow);

            if (returnValue != 0)
            {
                var exception = new ExternalException(HRESULTS.GetErrorMessage(returnValue), returnValue);
                _logger.Error(exception, "Error encountered when setting a tag with ID={0}.\nOPCQuality: {1}", tagId, returnValue);
            }

            returnValue = GenericServer.DeleteItem(tagId);

            if (returnValue != 0)
            {
                var exception = new ExternalException(HRESULTS.GetErrorMessage(returnValue), returnValue);
                // A failed removal is logged at information level, unlike the error level used
                // elsewhere.
                _logger.Information(exception, "Error encountered when removing a tag with ID={0}.\nOPCQuality: {1}", tagId, returnValue);
            }
        }

        public void NotifyDisconnection(int tagId, object lastKnownValue, DateTime dateTime)
        {
            // With a value, the quality is LAST_KNOWN and the caller's timestamp is kept. Without
            // one, the quality is COMM_FAILURE and the write is stamped with the current UTC time.
            if (lastKnownValue != null)
            {
                this.SetTagValue(tagId, lastKnownValue, OPCQuality.LAST_KNOWN | OPCQuality.LIMIT_OK, dateTime);
            }
            else
            {
                this.SetTagValue(tagId, null, OPCQuality.COMM_FAILURE | OPCQuality.LIMIT_OK, DateTime.UtcNow);
            }
        }

        public void SetTagValue(int tagId, object value, OPCQuality quality, DateTime timeStamp)
        {
            // Unlike DeleteTag, a nonzero code here is logged and then thrown to the caller.
            var returnValue = GenericServer.SetItemValue(tagId, value, (short)quality, timeStamp);

            if (returnValue != 0)
            {
                var exception = new ExternalException(HRESULTS.GetErrorMessage(returnValue), returnValue);
                _logger.Error(exception, "Error encountered when updating a tag with ID={0}.\nOPCQuality: {1}", tagId, returnValue);
                throw exception;
            }
        }

        /// <summary> Converts given <see cref="LantariaQuality" /> value to a <see cref="OPCQuality" /> value. </summary>
        /// <param name="quality"> The LANTARIA quality to convert. </param>
        /// <returns> The quality as a <see cref="OPCQuality" /> value. </returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when a quality is out of supported range.</exception>
        private static OPCQuality ConvertToOpcQuality(LantariaQuality quality)
        {
            switch (quality)
            {
                case LantariaQuality.Good:
                    return OPCQuality.GOOD;
                case LantariaQuality.Bad:
                    return OPCQuality.BAD;
                case LantariaQuality.Uncertain:
                    return OPCQuality.UNCERTAIN;
                default:
                    // Any LantariaQuality other than Good, Bad or Uncertain throws before the OPC
                    // server is called.
                    throw new ArgumentOutOfRangeException("Unsupported quality provided.");
            }
        }
    }
}
