/*
 * Builds the LED-test request: command 0x8002 with status 0 and no sections.
 */
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class TestLedRequestMessage : XnpMessage
   {
      public TestLedRequestMessage()
      {
         CommandResponseId = 0x8002;
         StatusId = 0;
      }
   }
}
