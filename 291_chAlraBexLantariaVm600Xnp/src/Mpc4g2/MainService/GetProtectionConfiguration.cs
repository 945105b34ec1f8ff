/*
 * Asks the device for its protection configuration and splits the returned bytes into a text
 * header and a compressed definition, which is then unzipped. The header length comes from the
 * first response's index. The status of the last response decides whether the result is returned
 * or which exception is thrown. When the answer spans several fragments, the header boundary is
 * carried from fragment to fragment by subtracting each fragment's length until it reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Compression;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
	public static class GetProtectionConfiguration
	{
		public static DeviceSplitConfigurationInfo Execute( IXnpSocket tcpSocket )
		{
			List<GetProtectionConfigurationResponse> responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetProtectionConfigurationResponse>( new GetProtectionConfigurationRequest() );
			// Only the first response's index is used. First() throws InvalidOperationException if
			// no response was collected.
			int configurationIndex = responses.First().CymeDorConfigurationIndex;
			// Earlier fragments may carry intermediate statuses, so only the final one is checked.
			switch( responses.Last().StatusId )
			{
			default:
				throw new XnpException( XnpErrorCode.UnexpectedAnswer, @"Xnp: Unexpected received answer status." );
			case ( int )XnpSuccessStatus.SUCCESS:
                {
                    if ( responses.Count > 1 )
                    {
                        StringBuilder headerFile = new StringBuilder();
                        List<byte> fragments = new List<byte>();
                        for( int i = 0; i < responses.Count; i ++)
                        {
                            // This is true when the remaining header bytes end inside this
                            // fragment. Once the index reaches zero, it is true for every later
                            // non-empty fragment, which then goes entirely to the definition.
                            if( configurationIndex < responses[ i ].Data.Length )
                            {
                                var headerPart = configurationIndex == 0 ? new byte[ 0 ] : responses[ i ].Data.Take( configurationIndex ).ToArray();
                                headerFile.Append( XnpMessage.GetStringFromBytes( headerPart, true ) );
                                var fragmentPart = ( configurationIndex == 0 ) ? responses[ i ].Data : responses[ i ].Data.Skip( configurationIndex ).ToArray();
                                fragments.AddRange( fragmentPart );
                            }
                            else
                            {
                                headerFile.Append( XnpMessage.GetStringFromBytes( responses[ i ].Data, true ) );
                            }

                            // Example: with an index of 100 and fragments of 60 and 80 bytes, the
                            // first fragment goes wholly to the header and leaves 40. The second
                            // gives 40 bytes to the header and 40 to the definition, and the index
                            // becomes 0.
                            configurationIndex = Math.Max( configurationIndex - responses[ i ].Data.Length, 0 );
                        }

                        var xml = headerFile.ToString();
                        // The definition is unzipped only after all fragments are concatenated,
                        // because a single fragment is not a complete compressed stream.
                        var definition = fragments.ToArray().Unzip();
                        return new DeviceSplitConfigurationInfo( xml, definition );
                    }

                    // With a single response, Take and Skip split at the index. An index past the
                    // data's end puts every byte in the header and leaves an empty definition.
                    var xmlFile = XnpMessage.GetStringFromBytes(responses[ 0 ].Data.Take( configurationIndex ).ToArray(), true );
                    var splitConfigurationFile = responses[ 0 ].Data.Skip( configurationIndex ).ToArray().Unzip();
                    return new DeviceSplitConfigurationInfo( xmlFile, splitConfigurationFile );
				}
			case ( int )XnpErrorStatus.STATUS_ERROR_PROTECTION_CONFIGURATION_NOT_ACTIVATED:
				throw new XnpException( XnpErrorCode.SpecificError, @"Received ""Protection configuration not activated"" error from device." );
			case ( int )XnpErrorStatus.GENERAL_STATUS_ERROR_COMMAND_NOT_SUPPORTED_WITH_THE_PROTOCOL_VERSION:
				throw new XnpException( XnpErrorCode.SpecificError, @"Received ""Command not supported with protocol version"" error from device." );
			}
		}
	}
}
