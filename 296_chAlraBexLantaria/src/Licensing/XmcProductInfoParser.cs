using System;
using System.Collections.Generic;
using System.Text;
using ch.AlraBex.Lantaria.Xmc.Licensing;

namespace ch.AlraBex.Lantaria.Licensing
{
    /// <summary>
    /// Singleton parser for this package's licensed channel count. The product info is a hex string
    /// whose first 8 characters hold the count; anything after them is ignored.
    /// </summary>
    public class XmcProductInfoParser : IProductInfoParser
    {
        #region Constants

        /// <summary>
        /// Value indicating that the number of channels is unlimited
        /// </summary>
        private const int UNLIMITED_CHANNEL_NUMBER = -1;
        /// <summary>
        /// Property index to access the number of channels
        /// </summary>
        private const int CHANNELS_NUMBER_START = 0;

        /// <summary>
        /// Property size to read the number of channels from product info string
        /// </summary>
        private const int CHANNELS_NUMBER_LENGTH = 8;

        #endregion //Constants

        #region Fields

        private static readonly Guid _guid = new Guid("{6724B5F5-5C7E-4c40-A5DD-2CE537ED3929}");
        private static readonly Logger _logger = LoggerProvider.GetLogger("XmcProductInfoParser");

        /// <summary>
        /// The unique instance for this singleton class
        /// </summary>
        private static XmcProductInfoParser _instance;

        /// <summary>
        /// Meaningful only after SetAndValidateProductInfo has returned true. A failed parse never
        /// assigns it, so it keeps the previous value (0 at first).
        /// </summary>
        private int _channelsNumber;

        #endregion //Fields

        #region Properties

        /// <summary>
        /// Gets the unique instance of <see cref="XmcProductInfoParser"/>
        /// Adopted according to singleton pattern implementation <see href="http://msdn.microsoft.com/en-us/library/ff650316.aspx"/> 
        /// </summary>
        public static XmcProductInfoParser Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmcProductInfoParser();
                }

                return _instance;
            }
        }

        #region IProductInfoParser

        /// <summary>
        /// Gets the GUID of the product this class is parsing/processing info for
        /// </summary>
        public Guid Guid
        {
            get { return _guid; }
        }

        /// <summary>
        /// Gets the short name of the product this class is parsing/processing info for.
        /// This short name is used in language independent filenames, keys, etc.
        /// </summary>
        public string ShortName
        {
            get { return "Machine"; }
        }

        /// <summary>
        /// Gets the name of the product this class is parsing/processing info for
        /// </summary>
        public string Name
        {
            get { return XmcResources.PackageName; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether a demo license should be checked for a given product
        /// </summary>
        public bool IsDemo { get; set; }

        /// <summary>
        /// Gets the product related information
        /// </summary>
        public string ProductInfo { get; private set; }

        /// <summary>
        /// Gets the sort index of the package
        /// </summary>
        public int SortIndex
        {
            get { return 2; }
        }

        #endregion //IProductInfoParser

        #endregion //Properties

        #region Construction

        /// <summary>
        /// Prevents a default instance of the <see cref="XmcProductInfoParser"/> class from being created.
        /// </summary>
        private XmcProductInfoParser()
        {
        }

        #endregion //Construction

        #region Methods

        /// <summary>
        /// Returns false instead of throwing when the string is shorter than 8 characters or the
        /// first 8 are not hex digits.
        /// </summary>
        private bool InitializeInformation()
        {
            try
            {
                // Channel number
                _channelsNumber = DecodeChannelsNumber(ProductInfo.Substring(CHANNELS_NUMBER_START, CHANNELS_NUMBER_LENGTH));

                return true;
            }
            catch (ArgumentNullException ex)
            {
                _logger.Debug(ex, "'{0}' must not be null.");
                return false;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // The number of characters between startIndex and the end of this string is less than or equal to 0, or Length is less than or equal to 0....(see http://msdn.microsoft.com/en-us/library/system.string.substring.aspx)
                _logger.Debug(ex, "The given product info string doesn't match the expected format. It must be composed of hex digits and at least be '0000000000000000000000000000'.");
                return false;
            }
            catch (FormatException ex)
            {
                _logger.Debug(ex, "'{0}' must not be null.");
                return false;
            }
            catch (OverflowException ex)
            {
                _logger.Debug(ex, "'{0}' must not be null.");
                return false;
            }
        }

        /// <summary>
        /// Encode channels number to be store in hex string
        /// </summary>
        /// <param name="channelsNumber">Channels number to encode</param>
        /// <returns>Hex string</returns>
        private static string EncodeChannelsNumber(string channelsNumber)
        {
            // The input is decimal text. -1 means unlimited and is stored as int.MaxValue, which
            // encodes as "7FFFFFFF".
            int channelsNumberValue = int.Parse(channelsNumber);

            // Special case, -1 means infinite number of channels
            if (channelsNumberValue == UNLIMITED_CHANNEL_NUMBER)
            {
                channelsNumberValue = int.MaxValue;
            }

            // Always exactly 8 uppercase hex digits, so the fixed-width read in
            // InitializeInformation lines up. For example, 300 gives "0000012C" and -2 gives
            // "FFFFFFFE".
            return channelsNumberValue.ToString("X" + CHANNELS_NUMBER_LENGTH);
        }

        /// <summary>
        /// Decode channels number from hex string to value
        /// </summary>
        /// <param name="channelsNumberAsHexString">Hex string</param>
        /// <returns>Values of channels number</returns>
        private static int DecodeChannelsNumber(string channelsNumberAsHexString)
        {
            // HexNumber reads the 8 digits as 32-bit two's complement: "7FFFFFFF" gives
            // int.MaxValue, and "FFFFFFFE" gives -2 again.
            return int.Parse(channelsNumberAsHexString, System.Globalization.NumberStyles.HexNumber);
        }

        #region IProductInfoParser

        public string ComputeProductInfo(Dictionary<int, string[]> codeValueList)
        {
            // A missing license code key throws from the dictionary indexer. Only the first value
            // of the array is used.
            if (codeValueList[(int)LicenseManager.LicenseCode.XMCNumberOfMachineChannelsInUnlimitedDemoLicense][0] ==
                LicenseManager.License_MachineChanelsNumberNotFound)
            {
                // An empty string has fewer than 8 characters, so SetAndValidateProductInfo
                // returns false for it.
                return string.Empty;
            }

            StringBuilder productInfoStringBuilder = new StringBuilder();

            productInfoStringBuilder.Append(EncodeChannelsNumber(codeValueList[(int)LicenseManager.LicenseCode.XMCNumberOfMachineChannelsInUnlimitedDemoLicense][0]));

            return productInfoStringBuilder.ToString();
        }

        /// <summary>
        /// No expiry applies here: hasExpired is always false and expirationDate is default.
        /// ProductInfo keeps the new string even when this returns false.
        /// </summary>
        public bool SetAndValidateProductInfo(string productInfo, out bool hasExpired, out DateTime expirationDate)
        {
            hasExpired = false;

            ProductInfo = productInfo;

            expirationDate = default(DateTime);

            return InitializeInformation();
        }

        public bool IsAllowed(int feature)
        {
            // Feature checks are not part of this license; every call throws.
            throw new NotSupportedException(XmcResources.IsAllowedNotSupported);
        }

        public T GetInformation<T>(int property)
        {
            switch (property)
            {
                case (int)XmcProperty.ChannelsNumber:
                    // Demo mode reports int.MaxValue whatever was parsed. The unboxing cast means
                    // T must be int; any other T throws InvalidCastException.
                    return (T)(object)(!IsDemo ? _channelsNumber : int.MaxValue);
                default:
                    _logger.Error("Impossible to get the information because the given property index ({0}) isn't supported.", property);
                    // Only ChannelsNumber (index 0) is supported.
                    throw new NotSupportedException(string.Format(XmcResources.InvalidProperty, property));
            }
        }

        public string GetDetails()
        {
            StringBuilder productInfoStringBuilder = new StringBuilder();

            // The unlimited label is shown in demo mode and also when the stored count is
            // int.MaxValue, i.e. encoded from -1.
            productInfoStringBuilder.Append(
                $"{XmcResources.XmcChannelsNumber}: {(!IsDemo && _channelsNumber != int.MaxValue ? _channelsNumber.ToString() : XmcResources.UnlimitedLabel)}");

            return productInfoStringBuilder.ToString();
        }

        public string GetFeatureName(int feature)
        {
            // No features are defined, so every index gets the generic undefined-feature text.
            return string.Format(XmcResources.UndefinedFeature, feature);
        }

        #endregion //IProductInfoParser

        #endregion //Methods

        #region Types

        /// <summary>
        /// Property indices for GetInformation. ChannelsNumber has the value 0, the same as the hex
        /// field's start offset.
        /// </summary>
        public enum XmcProperty
        {
            /// <summary>
            /// Get channels number index
            /// </summary>
            ChannelsNumber = CHANNELS_NUMBER_START
        }

        #endregion //Types 
    }
}
