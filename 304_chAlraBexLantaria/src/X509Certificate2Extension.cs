using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ch.AlraBex.Lantaria
{
	public static class X509Certificate2Extension
	{
		public static string GetPemCertificate(this X509Certificate2 certificate)
		{
			if (certificate == null)
			{
				throw new ArgumentNullException(nameof(certificate));
			}
			return ToPem("CERTIFICATE", certificate.Export(X509ContentType.Cert));
		}

		public static string GetPemPrivateKey(this X509Certificate2 certificate)
		{
			if (certificate == null)
			{
				throw new ArgumentNullException(nameof(certificate));
			}
			if (!certificate.HasPrivateKey || !(certificate.PrivateKey is RSA rsa))
			{
				throw new InvalidOperationException("The certificate has no RSA private key");
			}
			RSAParameters parameters = rsa.ExportParameters(true);
			byte[] body = Concat(EncodeInteger(new byte[] { 0 }), EncodeInteger(parameters.Modulus), EncodeInteger(parameters.Exponent), EncodeInteger(parameters.D), EncodeInteger(parameters.P), EncodeInteger(parameters.Q), EncodeInteger(parameters.DP), EncodeInteger(parameters.DQ), EncodeInteger(parameters.InverseQ));
			return ToPem("RSA PRIVATE KEY", Concat(new byte[] { 0x30 }, EncodeLength(body.Length), body));
		}

		private static string ToPem(string label, byte[] data)
		{
			string base64 = Convert.ToBase64String(data);
			StringBuilder builder = new StringBuilder();
			builder.Append("-----BEGIN ").Append(label).Append("-----\n");
			for (int i = 0; i < base64.Length; i += 64)
			{
				builder.Append(base64, i, Math.Min(64, base64.Length - i)).Append('\n');
			}
			builder.Append("-----END ").Append(label).Append("-----\n");
			return builder.ToString();
		}

		private static byte[] EncodeInteger(byte[] value)
		{
			int start = 0;
			while (start < value.Length - 1 && value[start] == 0)
			{
				start++;
			}
			byte[] content = value.Skip(start).ToArray();
			if ((content[0] & 0x80) != 0)
			{
				content = Concat(new byte[] { 0 }, content);
			}
			return Concat(new byte[] { 0x02 }, EncodeLength(content.Length), content);
		}

		private static byte[] EncodeLength(int length)
		{
			if (length < 0x80)
			{
				return new byte[] { (byte)length };
			}
			List<byte> bytes = new List<byte>();
			while (length > 0)
			{
				bytes.Insert(0, (byte)(length & 0xFF));
				length >>= 8;
			}
			bytes.Insert(0, (byte)(0x80 | bytes.Count));
			return bytes.ToArray();
		}

		private static byte[] Concat(params byte[][] parts)
		{
			return parts.SelectMany(p => p).ToArray();
		}
	}
}
