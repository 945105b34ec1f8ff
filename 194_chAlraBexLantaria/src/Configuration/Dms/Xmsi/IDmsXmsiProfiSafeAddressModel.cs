/*
 * Declares an internal check of whether a register's address and size are valid.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   internal interface IDmsXmsiProfiSafeAddressModel
   {
      bool IsRegisterValid(int registerAddress, int registerSize);
   }
}
