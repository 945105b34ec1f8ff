using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public static class TemporaryUtils
    {
        private static readonly Lazy<string> _installNumber = new Lazy<string>(() =>
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()));
                return string.Concat(hash.Take(4).Select(b => b.ToString("X2")));
            }
        });

        public static string InstallNumber => _installNumber.Value;
    }
}
