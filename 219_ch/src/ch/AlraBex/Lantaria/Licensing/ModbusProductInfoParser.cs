using System;
using System.Collections.Generic;
using System.Text;

namespace ch.AlraBex.Lantaria.Licensing
{
    /// <summary>
    /// Parser for the modbus system product-info.
    /// </summary>
    public class ModbusProductInfoParser : IProductInfoParser
    {
        #region Enums

        /// <summary>
        /// The modbus properties
        /// </summary>
        public enum ModbusProperty
        {
            /// <summary>
            /// The server tags number
            /// </summary>
            ServerTagsNumber,

            /// <summary>
            /// The client tags number
            /// </summary>
            ClientTagsNumber
        }

        #endregion // Enums

        #region Const and Readonly members

        /// <summary>
        /// The licence codes use -1 for "unlimited". EncodeTagsNumber stores it as int.MaxValue,
        /// and GetDetails shows int.MaxValue as the unlimited label.
        /// </summary>
        private const int UNLIMITED_TAG_NUMBER = -1;

        /// <summary>
        /// The product info is 16 hex characters: server count at 0-7, client count at 8-15.
        /// Example: 100 server tags with unlimited clients gives "000000647FFFFFFF".
        /// </summary>
        private const int SERVER_TAGS_NUMBER_START = 0;

        private const int SERVER_TAGS_NUMBER_LENGTH = 8;

        private const int CLIENT_TAGS_NUMBER_START = 8;

        private const int CLIENT_TAGS_NUMBER_LENGTH = 8;

        private static readonly Guid _guid = new Guid("C76F869F-3B0D-49fb-8CB0-9D1A3F20EFF7");

        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Modbus.Data.ModbusProductInfoParser");

        #endregion // Const and Readonly members

        #region Member

        private static ModbusProductInfoParser _instance;

        private int _serverTagsNumber;
        private int _clientTagsNumber;

        #endregion // Member

        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ModbusProductInfoParser Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ModbusProductInfoParser();
                }

                return _instance;
            }
        }

        #endregion

        #region Implementation of IProductInfoParser

        /// <summary>
        /// Gets the guid.
        /// </summary>
        /// <value></value>
        public Guid Guid
        {
            get { return _guid; }
        }

        /// <summary>
        /// Gets the name of the short.
        /// </summary>
        /// <value>The name of the short.</value>
        public string ShortName
        {
            get { return "Modbus"; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value></value>
        public string Name
        {
            get { return ModbusResources.PackageName; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is demo.
        /// </summary>
        /// <value><c>true</c> if this instance is demo; otherwise, <c>false</c>.</value>
        public bool IsDemo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the product info.
        /// </summary>
        /// <value></value>
        public string ProductInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the index of the sort.
        /// </summary>
        /// <value>The index of the sort.</value>
        public int SortIndex
        {
            get { return 5; }
        }

        #endregion

        /// <summary>
        /// Private, so Instance is the only way to obtain a parser. It is created on first access.
        /// </summary>
        private ModbusProductInfoParser()
        {
        }

        /// <summary>
        /// Returns false on a parse failure. If the server count decodes and the client count
        /// fails, the server count is already updated while the client count keeps its earlier
        /// value.
        /// </summary>
        private bool InitializeInformation()
        {
            try
            {
                // Substring throws ArgumentOutOfRangeException when the info is shorter than 16
                // characters. Characters beyond 16 are ignored.
                _serverTagsNumber = DecodeTagsNumber(ProductInfo.Substring(SERVER_TAGS_NUMBER_START, SERVER_TAGS_NUMBER_LENGTH));
                _clientTagsNumber = DecodeTagsNumber(ProductInfo.Substring(CLIENT_TAGS_NUMBER_START, CLIENT_TAGS_NUMBER_LENGTH));

                return true;
            }
            catch (ArgumentNullException argE)
            {
                _logger.Debug(argE, "Product-info is null!!!");
                return false;
            }
            catch (ArgumentOutOfRangeException argoutoRangeEx)
            {
                _logger.Debug(argoutoRangeEx, "Product-info has not enought charracters!!!");
                return false;
            }
            catch (FormatException formatEx)
            {
                _logger.Debug(formatEx, "Product-info is null!!!");
                return false;
            }
            catch (OverflowException overflowEx)
            {
                _logger.Debug(overflowEx, "Product-info is null!!!");
                return false;
            }
        }

        private static string EncodeTagsNumber(string tagsNumber, int tagsNumberLength)
        {
            // The input is a decimal string. Example: "100" becomes "00000064" when padded to 8
            // hex digits.
            var encodedTagsNumber = int.Parse(tagsNumber);

            if (encodedTagsNumber == UNLIMITED_TAG_NUMBER)
            {
                encodedTagsNumber = int.MaxValue;
            }

            // The "X8" format always fits a 32-bit int, so each field is exactly tagsNumberLength
            // characters.
            return encodedTagsNumber.ToString("X" + tagsNumberLength);
        }

        private static int DecodeTagsNumber(string tagsNumberAsHexString)
        {
            // Hex digits only, with no prefix. "7FFFFFFF" decodes back to int.MaxValue, and
            // "00000064" to 100.
            return int.Parse(tagsNumberAsHexString, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Computes the product info.
        /// </summary>
        /// <param name="codeValueList">The code value list.</param>
        /// <returns></returns>
        public string ComputeProductInfo(Dictionary<int, string[]> codeValueList)
        {
            // if there is no specific modbus opt code
            if (string.Equals(codeValueList[100][0], UNLIMITED_TAG_NUMBER.ToString()) &&
                 string.Equals(codeValueList[110][0], UNLIMITED_TAG_NUMBER.ToString()))
            {
                // An empty info fails the length check in InitializeInformation, so
                // SetAndValidateProductInfo returns false for it. Only the first element of codes
                // 100 and 110 is read, and a missing key throws.
                return string.Empty;
            }

            var sb = new StringBuilder();

            // The server field must come first to match the start offsets used when decoding.
            sb.Append(EncodeTagsNumber(codeValueList[100][0], SERVER_TAGS_NUMBER_LENGTH));
            sb.Append(EncodeTagsNumber(codeValueList[110][0], CLIENT_TAGS_NUMBER_LENGTH));

            return sb.ToString();
        }

        /// <summary>
        /// Sets and validates the product info.
        /// </summary>
        /// <param name="productInfo">The license string.</param>
        /// <param name="hasExpired">if set to <c>true</c> [expired].</param>
        /// <param name="expirationDate">The expiration date.</param>
        /// <returns></returns>
        public bool SetAndValidateProductInfo(string productInfo, out bool hasExpired, out DateTime expirationDate)
        {
            // This format carries no expiry, so the licence is never reported as expired here.
            hasExpired = false;
            // Stored before validation, so ProductInfo keeps the new string even when validation
            // returns false.
            ProductInfo = productInfo;
            expirationDate = default(DateTime);

            return InitializeInformation();
        }

        /// <summary>
        /// Determines whether [is allowed] [the specified feature].
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        /// 	<c>true</c> if [is allowed] [the specified feature]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAllowed(int feature)
        {
            // Always throws. Limits are read through GetInformation instead.
            throw new NotSupportedException(ModbusResources.IsAllowedNotSupported);
        }

        /// <summary>
        /// Gets the information.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        public T GetInformation<T>(int property)
        {
            // 0 means server tags and 1 means client tags. T must be int or object, because
            // unboxing to any other type throws InvalidCastException.
            switch ((ModbusProperty)property)
            {
                case ModbusProperty.ServerTagsNumber:
                    // Demo mode reports int.MaxValue whatever the decoded counts are.
                    return IsDemo ? (T)(object)int.MaxValue : (T)(object)_serverTagsNumber;
                case ModbusProperty.ClientTagsNumber:
                    return IsDemo ? (T)(object)int.MaxValue : (T)(object)_clientTagsNumber;
                default:
                    _logger.Error("The property {0} is invalid!", property);
                    throw new NotSupportedException(string.Format(ModbusResources.InvalidProperty, property));
            }
        }

        /// <summary>
        /// Gets the details.
        /// </summary>
        /// <returns></returns>
        public string GetDetails()
        {
            var sb = new StringBuilder();

            // Demo mode and a stored int.MaxValue (licence code -1) both display the unlimited
            // label.
            sb.AppendLine(ModbusResources.ServerTagsNumber + ":\t" + (!IsDemo && _serverTagsNumber != int.MaxValue ? _serverTagsNumber.ToString() : ModbusResources.UnlimitedLabel));
            sb.Append(ModbusResources.ClientTagsNumber + ":\t" + (!IsDemo && _clientTagsNumber != int.MaxValue ? _clientTagsNumber.ToString() : ModbusResources.UnlimitedLabel));
            return sb.ToString();
        }

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns></returns>
        public string GetFeatureName(int feature)
        {
            return string.Format(ModbusResources.UndefinedFeature, feature);
        }
    }
}
