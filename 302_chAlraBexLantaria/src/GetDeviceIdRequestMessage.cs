/*
 * Request message with its command response ID and status ID both set to zero.
 */
using ch.AlraBex.Lantaria.Xnp.V2;

internal class GetDeviceIdRequestMessage : XnpMessage
{
  public GetDeviceIdRequestMessage()
  {
    this.CommandResponseId = 0;
    this.StatusId = 0;
  }
}
