/*
 * Validates a product-info string, reporting expiry through out parameters. It then answers
 * feature checks, typed property lookups, feature names and details, all keyed by integer codes.
 */
using System;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Licensing
{
    public interface IProductInfoParser
    {
        Guid Guid { get; }
        string ShortName { get; }
        string Name { get; }
        bool IsDemo { get; set; }

        string ProductInfo { get; }

        bool SetAndValidateProductInfo(string productInfo, out bool hasExpired, out DateTime expirationDate);

        bool IsAllowed(int feature);

        int SortIndex { get; }

        T GetInformation<T>(int property);

        string GetDetails();

        string GetFeatureName(int feature);
    }
}
