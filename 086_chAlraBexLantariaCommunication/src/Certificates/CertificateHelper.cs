using System.Security.Cryptography.X509Certificates;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Communication.Certificates
{
	/// <summary>
	/// Class to retrieve root certificate used for authentication of server and potentially the client as well.
	/// </summary>
	public class CertificateHelper
	{
		private const string ROOT_CERTIFICATE_PASSWORD = "<certificate-password>";

		/// <summary>
		/// Returns the root certificate.
		/// </summary>
		public static X509Certificate2 GetRootCertificate()
		{
			// The password must match the one the embedded PFX was exported with, or the
			// constructor throws CryptographicException.
			byte[] certificateRawData = GetCertificateRawDataFromResources();

			return new X509Certificate2(
				certificateRawData, 
				ROOT_CERTIFICATE_PASSWORD, 
				X509KeyStorageFlags.MachineKeySet 
				| X509KeyStorageFlags.Exportable);
		}

		/// <summary>
		/// Retrieves the manage resource data of ca_cert.pfx, which needs to available as embedded resource of the
		/// executing assembly.
		/// </summary>
		/// <returns></returns>
		private static byte[] GetCertificateRawDataFromResources()
		{
			var assembly = Assembly.GetExecutingAssembly();
			// The manifest name depends on the assembly's root namespace and folder; if it does
			// not match, GetManifestResourceStream returns null and Length throws.
			var resourceName = "Communication.Certificates.ca_cert.pfx";

			using (var stream = assembly.GetManifestResourceStream(resourceName))
			{
				byte[] ret = new byte[stream.Length];
				// A single Read may return fewer bytes than requested, and the result is not
				// checked, so the array could be only partly filled.
				stream.Read(ret, 0, ret.Length);
				return ret;
			}
		}
	}
}
