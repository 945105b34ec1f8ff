namespace ch.AlraBex.Lantaria.Common.Configuration;

using System.Security.Cryptography;
using System.Text;

public partial class ConfigurationNodeType
{
    public static Guid ToIdentifier(string identifier)
    {
        if (Guid.TryParse(identifier, out var guid))
        {
            return guid;
        }

        using (var md5 = MD5.Create())
        {
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(identifier));
            hash[7] = (byte)((hash[7] & 0x0F) | 0x30);
            hash[8] = (byte)((hash[8] & 0x3F) | 0x80);
            return new Guid(hash);
        }
    }
}
