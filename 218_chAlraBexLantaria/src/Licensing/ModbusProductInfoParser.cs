/*
 * Turns the Modbus server and client tag limits into a 16-character hex product-info string, and
 * reads such a string back into two tag counts held by one shared instance. ComputeProductInfo
 * builds the string from license code values. SetAndValidateProductInfo stores a string and parses
 * it into the count fields. GetInformation and GetDetails then read those fields, so they report
 * zero until a string has been parsed. When IsDemo is set, both limits are reported as unlimited
 * whatever was parsed.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ch.AlraBex.Lantaria.Licensing {
	public class ModbusProductInfoParser : IProductInfoParser {

		#region Public properties + indexers + events
		public static ModbusProductInfoParser Instance {
			get {
				// Created on first access; every caller then shares the same parsed tag counts and
				// IsDemo flag.
				if (_instance == null) {
					_instance = new ModbusProductInfoParser();
				}
				return _instance;
			}
		}

		public Guid Guid {
			get {
				return _guid;
			}
		}

		public string ShortName {
			get {
				return "ModbusModule";
			}
		}

		public string Name {
			get {
				return ModbusResources.PackageName;
			}
		}

		public bool IsDemo { get; set; }

		public string ProductInfo {
			get;
			private set;
		}

		public int SortIndex {
			get {
				return 5;
			}
		}
		#endregion

		#region Construction + Finalization 
		private ModbusProductInfoParser() {
		}
		#endregion

		#region Private methods
		private bool InitializeInformation() {
			try {
				// For example, "000003E8" decodes to 1000. A string shorter than 16 characters
				// makes Substring throw ArgumentOutOfRangeException, and non-hex text throws
				// FormatException; both are caught below as a false result. If only the client
				// part fails, the server field has already been overwritten.
				_serverTagsNumber = DecodeTagsNumber(ProductInfo.Substring(SERVER_TAGS_NUMBER_START, SERVER_TAGS_NUMBER_LENGTH));
				_clientTagsNumber = DecodeTagsNumber(ProductInfo.Substring(CLIENT_TAGS_NUMBER_START, CLIENT_TAGS_NUMBER_LENGTH));
				return true;
			} catch (ArgumentNullException ex) {
				_logger.Debug(ex, "ModbusProductInfoParser: Received ArgumentNullException", Array.Empty<object>());
				return false;
			} catch (ArgumentOutOfRangeException ex) {
				_logger.Debug(ex, "ModbusProductInfoParser: Received ArgumentOutOfRangeException", Array.Empty<object>());
				return false;
			} catch (FormatException ex) {
				_logger.Debug(ex, "ModbusProductInfoParser: Received ArgumentNullException", Array.Empty<object>());
				return false;
			} catch (OverflowException ex) {
				_logger.Debug(ex, "ModbusProductInfoParser: Received ArgumentNullException", Array.Empty<object>());
				return false;
			}
		}

		/// <summary>
		/// Takes a decimal count and returns it as zero-padded uppercase hex: "1000" with length 8
		/// gives "000003E8". The unlimited marker -1 is stored as int.MaxValue, so "-1" gives
		/// "7FFFFFFF".
		/// </summary>
		private static string EncodeTagsNumber(string tagsNumber, int tagsNumberLength) {
			int num = int.Parse(tagsNumber);

			if (num == UNLIMITED_TAG_NUMBER) {
				num = int.MaxValue;
			}

			return num.ToString("X" + tagsNumberLength);
		}

		private static int DecodeTagsNumber(string tagsNumberAsHexString) {
			return int.Parse(tagsNumberAsHexString, System.Globalization.NumberStyles.HexNumber);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Codes 100 and 110 are read at index 0 of their value arrays; a missing key throws from
		/// the dictionary indexer. Server "1000" with client "-1" yields "000003E87FFFFFFF". When
		/// both are "0" the result is empty, and an empty string later fails parsing in
		/// SetAndValidateProductInfo.
		/// </summary>
		public string ComputeProductInfo(Dictionary<int, string[]> codeValueList) {
			//1.100	n	Modbus Server Number of tags (0 to n)
			//1.110	n	Modbus Client Number of tags (0 to n)
			//unlimited -1
			if ((codeValueList[ModbusLicenseCodes.ModbusServerTagsNumber][0] == NO_TAGS_NUMBER) && (codeValueList[ModbusLicenseCodes.ModbusClientTagsNumber][0] == NO_TAGS_NUMBER)) {
				return string.Empty;
			} else {
				StringBuilder sb = new StringBuilder();
				sb.Append(EncodeTagsNumber(codeValueList[ModbusLicenseCodes.ModbusServerTagsNumber][0], 8));
				sb.Append(EncodeTagsNumber(codeValueList[ModbusLicenseCodes.ModbusClientTagsNumber][0], 8));
				return sb.ToString();
			}
		}

		/// <summary>
		/// There is no expiry for this product, so hasExpired is always false and expirationDate is
		/// the default DateTime. The return value is just the parse result.
		/// </summary>
		public bool SetAndValidateProductInfo(string productInfo, out bool hasExpired, out DateTime expirationDate) {
			hasExpired = false;
			ProductInfo = productInfo;
			expirationDate = new DateTime();
			return InitializeInformation();
		}

		public bool IsAllowed(int feature) {
			throw new NotSupportedException(ModbusResources.IsAllowedNotSupported);
		}

		/// <summary>
		/// The count is boxed and then unboxed to T, so T must be int or object; any other type
		/// throws InvalidCastException.
		/// </summary>
		public T GetInformation<T>(int property) {
			switch ((ModbusProperty)property) {
				case ModbusProperty.ServerTagsNumber:
					return IsDemo ? (T)(object)int.MaxValue : (T)(object)_serverTagsNumber;
				case ModbusProperty.ClientTagsNumber:
					return IsDemo ? (T)(object)int.MaxValue : (T)(object)_clientTagsNumber;
				default:
					_logger.Error("ModbusProductInfoParser: Invalid Property {0}", property);
					throw new NotSupportedException(string.Format(ModbusResources.InvalidProperty, property));
			}
		}

		public string GetDetails() {
			StringBuilder sb = new StringBuilder();
			// int.MaxValue is what EncodeTagsNumber stores for -1, so it is shown with the
			// unlimited label rather than as a number.
			sb.AppendLine($"{ModbusResources.ServerTagsNumber}: {(IsDemo || (_serverTagsNumber == int.MaxValue) ? ModbusResources.UnlimitedLabel : _serverTagsNumber.ToString())}");
			sb.Append($"{ModbusResources.ClientTagsNumber}: {(IsDemo || (_clientTagsNumber == int.MaxValue) ? ModbusResources.UnlimitedLabel : _clientTagsNumber.ToString())}");
			return sb.ToString();
		}

		public string GetFeatureName(int feature) {
			//There is nothing to do here as there are no features flags in the Modbus Modules
			return string.Format(ModbusResources.UndefinedFeature, feature);
		}
		#endregion

		#region Fields
		private static ModbusProductInfoParser _instance;
		private int _serverTagsNumber;
		private int _clientTagsNumber;

		//Constant
		private const int UNLIMITED_TAG_NUMBER = -1;
		/// <summary>
		/// Layout: chars 0–7 hold the server count and chars 8–15 the client count, matching the
		/// width of 8 passed in ComputeProductInfo.
		/// </summary>
		private const int SERVER_TAGS_NUMBER_START = 0;
		private const int SERVER_TAGS_NUMBER_LENGTH = 8;
		private const int CLIENT_TAGS_NUMBER_START = 8;
		private const int CLIENT_TAGS_NUMBER_LENGTH = 8;
		/// <summary>
		/// The value is compared as a raw string, so only exactly "0" counts as no tags.
		/// </summary>
		private const string NO_TAGS_NUMBER = "0";

		//Readonly
		private readonly static Guid _guid = new Guid("9e604ba7-4cc8-4101-9c4b-3c6c0c25877e");
		private static readonly Logger _logger = LoggerProvider.GetLogger("ModbusProductInfoParser");
		#endregion

		#region Nested
		/// <summary>
		/// Members are cast from the int passed to GetInformation: 0 is the server count and 1 is
		/// the client count.
		/// </summary>
		public enum ModbusProperty {
			ServerTagsNumber,
			ClientTagsNumber
		}
		#endregion
	}
}
