/*
 * Carries tag changes from the server controller into the generic server's static item functions,
 * hands out tag ids from a simple counter, and maps the controller's qualities to OPC quality
 * codes. A nonzero result from adding a tag or setting a value is logged and rethrown as an
 * ExternalException carrying that code. During deletion, failures are only logged.
 */
using System;
using System.Runtime.InteropServices;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.OpcServer;

namespace QuaveTo;

internal class OpcInterfaceAdapter : IOpcInterface
{
    /// <summary>
    /// Starts at 0, so ids run 1, 2, 3 and so on. Deleted ids are not handed out again.
    /// </summary>
    private int _lastGivenTagId;

    public int GetNewTagId()
    {
        _lastGivenTagId++;
        return _lastGivenTagId;
    }

    public void AddTag( int tagId, string fullTagName, object? initialValue )
    {
        // The tag is added as read-only with NOT_CONNECTED quality, so clients see it as not yet
        // valid until the first SetTagValue.
        int result = GenericServer.AddItem(tagId, fullTagName, ( int )OPCAccess.READABLE, initialValue, ( short )OPCQuality.NOT_CONNECTED, DateTime.UtcNow, -1);

        if( result != 0 )
        {
            var e = new ExternalException(result.GetErrorMessage(), result);
            _logger.Error(e, "Error while adding the tag {0} {1}. Returned Value: {2:X}.", tagId, fullTagName, result);
            throw e;
        }
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger("Client.OpcServer.OpcInterfaceAdapter");

    public void SetTagValue( int tagId, object? value, LantariaQuality quality, DateTime timeStamp )
    {
        SetTagValue(tagId, value, ConvertToOpcQuality(quality), timeStamp);
    }

    public void DeleteTag( int tagId )
    {
        // The tag is marked CONFIG_ERROR with a null value before removal. If that step fails,
        // deletion is still attempted.
        int result = GenericServer.SetItemValue(tagId, null, ( int )OPCQuality.CONFIG_ERROR, DateTime.UtcNow);

        if( result != 0 )
        {
            var e = new ExternalException(result.GetErrorMessage(), result);
            _logger.Error(e, "Error while setting value on tag id {0}. Returned Value: {1:X}.", tagId, result);
        }

        result = GenericServer.DeleteItem(tagId);

        if( result != 0 )
        {
            var e = new ExternalException(result.GetErrorMessage(), result);
            _logger.Information(e, "Tag id {0} not deleted. Returned Value: {1:X}.", tagId, result);
        }
    }

    /// <summary>
    /// With a last value of 12.5, clients see 12.5 at its original time with LAST_KNOWN quality.
    /// With no value, they see null with COMM_FAILURE at the current UTC time.
    /// </summary>
    public void NotifyDisconnection(int tagId, object? lastKnownValue, DateTime dateTime)
    {
        if( lastKnownValue != null )
        {
            SetTagValue(tagId, lastKnownValue, OPCQuality.LAST_KNOWN, dateTime);
        }
        else
        {
            SetTagValue(tagId, null, OPCQuality.COMM_FAILURE, DateTime.UtcNow);
        }
    }

    public void SetTagValue( int tagId, object? value, OPCQuality quality, DateTime timeStamp )
    {
        int result = GenericServer.SetItemValue(tagId, value, ( int )quality, timeStamp);

        if( result != 0 )
        {
            var e = new ExternalException(result.GetErrorMessage(), result);
            _logger.Error(e, "Error while setting value on tag {0}. Returned Value: {1:X}.", tagId, result);
            throw e;
        }
    }

    /// <summary>
    /// Only Good, Bad and Uncertain are mapped. Any other value throws before the generic server is
    /// called.
    /// </summary>
    private static OPCQuality ConvertToOpcQuality( LantariaQuality quality )
    {
        switch( quality )
        {
            case LantariaQuality.Good:
                return OPCQuality.GOOD;

            case LantariaQuality.Bad:
                return OPCQuality.BAD;

            case LantariaQuality.Uncertain:
                return OPCQuality.UNCERTAIN;

            default:
                throw new ArgumentOutOfRangeException(nameof(quality));
        }
    }
}
