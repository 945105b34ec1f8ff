using System.Security.Cryptography;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
   /// <summary>
   /// Local Use Only Helpers
   /// </summary>
   internal struct LantariaEncryptionSegment
   {
      public int Start;
      public int Count;
   }

}
