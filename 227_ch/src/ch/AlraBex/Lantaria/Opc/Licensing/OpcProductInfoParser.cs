using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Opc.Licensing
{
    /// <summary>
    /// Product info is 16 hex characters: server tag count in characters 0-7, client tag count in
    /// characters 8-15.
    /// </summary>
    public class OpcProductInfoParser : IProductInfoParser
    {
        #region CONSTANTS

        // Defines the tags number which means unlimited
        private const int UNLIMITED_TAG_NUMBER = -1;

        // Defines the position of the Server Tags number inside the product info
        private const int SERVER_TAGS_NUMBER_START = 0;
        /// <summary>
        /// Eight hex digits hold any int, so every count fits without truncation.
        /// </summary>
        private const int SERVER_TAGS_NUMBER_LENGTH = 8;

        // Defines the position of the Client Tags number inside the product info
        private const int CLIENT_TAGS_NUMBER_START = 8;
        private const int CLIENT_TAGS_NUMBER_LENGTH = 8;
        #endregion

        #region ENUM
        public enum OpcProperty
        {
            ServerTagsNumber,
            ClientTagsNumber
        }
        #endregion

        #region PRIVATES
        private static readonly Guid _guid = new("1bb00c0f-e1c3-4dec-ba71-999990a221a4");

        private static readonly Logger _logger = LoggerProvider.GetLogger("OpcLicense");

        private static OpcProductInfoParser _instance;
        private int _serverTagsNumber;
        private int _clientTagsNumber;

        #endregion

        #region PROPERTIES
        public static OpcProductInfoParser Instance
        {
            get
            {
                _instance ??= new OpcProductInfoParser();
                return _instance;
            }
        }

        public Guid Guid => _guid;
        public string ShortName => "central";
        public string Name => OpcResources.PackageName;
        public bool IsDemo { get; set; }
        public string ProductInfo { get; private set; }
        public int SortIndex => 4;
        #endregion

        #region CONSTRUCTOR
        private OpcProductInfoParser()
        {
        }
        #endregion

        #region PRIVATE_METHODS
        /// <summary>
        /// This method initialize several information values relative to license and user rights (version, services) 
        /// according to the product info. It returns true if all information has been successfully retrieved, false otherwise.
        /// </summary>
        /// <returns>true if all informations have been correctly retrieved from product info, false otherwise.</returns>
        private bool InitializeInformation()
        {
            try
            {
                // Characters after the first 16 are ignored. A shorter string, including the empty
                // one built when both counts are none, throws here and fails validation.
                _serverTagsNumber = DecodeTagsNumber(ProductInfo.Substring(SERVER_TAGS_NUMBER_START, SERVER_TAGS_NUMBER_LENGTH));
                // If this line throws, the server count already holds the new value while the
                // client count keeps its previous one.
                _clientTagsNumber = DecodeTagsNumber(ProductInfo.Substring(CLIENT_TAGS_NUMBER_START, CLIENT_TAGS_NUMBER_LENGTH));
                return true;
            }
            catch (ArgumentNullException ane)
            {
                _logger.Debug(ane, "Product info is null");
                return false;
            }
            catch (ArgumentOutOfRangeException aoe)
            {
                _logger.Debug(aoe, "Product info is too short");
                return false;
            }
            catch (FormatException fe)
            {
                _logger.Debug(fe, "Product info is null");
                return false;
            }
            catch (OverflowException oe)
            {
                _logger.Debug(oe, "Product info is null");
                return false;
            }
        }

        /// <summary>
        /// Encode the tags number into a hexadecimal string of a specific length (8)
        /// </summary>
        /// <param name="tagsNumber">the tags number</param>
        /// <returns>product info part corresponding to the number of tags with a fixed length</returns>
        private static string EncodeTagsNumber(string tagsNumber, int tagsNumberLength)
        {
            // A count that is not a decimal int throws here. For example, 500 encodes as
            // "000001F4" and -1 encodes as "7FFFFFFF".
            var nbTags = int.Parse(tagsNumber);
            if (nbTags == UNLIMITED_TAG_NUMBER)
            {
                nbTags = int.MaxValue;
            }
            return nbTags.ToString("X" + tagsNumberLength);
        }

        /// <summary>
        /// Decode the tag number from a hexadecimal string
        /// </summary>
        /// <param name="tagsNumberAsHexString"></param>
        /// <returns>Number of tags</returns>
        private static int DecodeTagsNumber(string tagsNumberAsHexString)
        {
            // HexNumber accepts no sign or prefix, so the input must be bare hex digits.
            return int.Parse(tagsNumberAsHexString, NumberStyles.HexNumber);
        }
        #endregion

        /// <summary>
        /// Compute the product information from tags number, 
        /// The following mnemonic syntax is used:
        ///     server tags followed by client tags
        /// </summary>
        public string ComputeProductInfo(Dictionary<int, string[]> codeValueList)
        {
            // Both keys must be present or the lookup throws. When both counts are none, the
            // result is empty and is later rejected by validation.
            if (codeValueList[120][0] == ProdId.NoneText && codeValueList[130][0] == ProdId.NoneText)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();

            sb.Append(EncodeTagsNumber(codeValueList[120][0], SERVER_TAGS_NUMBER_LENGTH));
            sb.Append(EncodeTagsNumber(codeValueList[130][0], CLIENT_TAGS_NUMBER_LENGTH));

            return sb.ToString();
        }

        public bool SetAndValidateProductInfo(string productInfo, out bool hasExpired, out DateTime expirationDate)
        {
            // This licence never expires, so the expiry outputs are always the defaults.
            hasExpired = false;
            ProductInfo = productInfo;

            expirationDate = default;

            return InitializeInformation();
        }

        public bool IsAllowed(int feature)
        {
            throw new NotSupportedException(OpcResources.IsAllowedNotSupported);
        }

        /// <summary>
        /// Retrieve a specific information in the product info.
        /// </summary>
        /// <typeparam name="T">int, string.</typeparam>
        /// <returns>the value of the specific information</returns>
        public T GetInformation<T>(int property)
        {
            // The boxed value is an int, so only T = int works; any other type throws
            // InvalidCastException.
            switch ((OpcProperty)property)
            {
                case OpcProperty.ServerTagsNumber:
                    // Demo mode reports unlimited whatever the decoded count is.
                    return (T)(object)(IsDemo ? int.MaxValue : _serverTagsNumber);

                case OpcProperty.ClientTagsNumber:
                    return (T)(object)(IsDemo ? int.MaxValue : _clientTagsNumber);

                default:
                    _logger.Error("wrong property {0}", property);
                    throw new NotSupportedException(string.Format(OpcResources.InvalidProperty, property));
            }
        }

        /// <summary>
        /// This method get the license infos (tag con, client con...) as a multiline text
        /// </summary>
        /// <returns>The License infos as multi-string</returns>
        public string GetDetails()
        {
            var stringBuilder = new StringBuilder();

            // int.MaxValue is shown as the unlimited label, matching how -1 was encoded.
            stringBuilder.AppendLine($"{OpcResources.ServerTagsNumber}: {(!IsDemo && _serverTagsNumber != int.MaxValue ? _serverTagsNumber.ToString() : OpcResources.UnlimitedLabel)}");
            stringBuilder.Append($"{OpcResources.ClientTagsNumber}: {(!IsDemo && _clientTagsNumber != int.MaxValue ? _clientTagsNumber.ToString() : OpcResources.UnlimitedLabel)}");

            return stringBuilder.ToString();
        }

        public string GetFeatureName(int feature)
        {
            return string.Format(OpcResources.UndefinedFeature, feature);
        }
    }
}
