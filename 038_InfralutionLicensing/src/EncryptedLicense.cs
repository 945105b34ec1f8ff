// Stands in for the licence library's EncryptedLicense: no key is ever decoded, so no licence holds product information.
namespace Infralution.Licensing
{
	public class EncryptedLicense
	{
		private readonly string _productInfo;

		public string ProductInfo => _productInfo;

		internal EncryptedLicense(string productInfo)
		{
			_productInfo = productInfo;
		}
	}
}
