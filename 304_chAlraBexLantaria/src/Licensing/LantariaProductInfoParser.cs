/*
 * Builds and reads a fixed-width product information key. ComputeProductInfo appends the encoded
 * fields in a set order, and SetAndValidateProductInfo slices them back out at the same offsets
 * through InitializeInformation, storing the results in the single shared Instance. Each field has
 * a fixed start and width except the system information, which takes the rest of the key and is
 * parsed by LicenseSystemInformation. Once a key is decoded, IsAllowed, GetInformation and
 * GetDetails answer from the stored fields, while IsDemo replaces them with fixed demo values. The
 * static IsSystemInformationOk overloads compare the key's MAC address, BIOS and motherboard
 * serial numbers with the values SystemInfoHelper reports for this machine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime;
using System.Text;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Licensing
{
	/// <summary>
	/// The constructor is private, so Instance is the only object; every caller shares its fields,
	/// and each SetAndValidateProductInfo call overwrites them.
	/// </summary>
	public class LantariaProductInfoParser : IProductInfoParser
	{
		//the structure of product information key is
		//swversion-orderNb-enddate-support-type-languages-packages-softedition-optclients-support-features
		//and the length is 6+14+8+8+2+4+4+4+2+2+8 = 62
		private const int SOFTWARE_VERSION_START = 0;
		/// <summary>
		/// Each START equals the previous START plus LENGTH. These offsets must match the order in
		/// which ComputeProductInfo appends its fields, or keys that are written and keys that are
		/// read will disagree.
		/// </summary>
		private const int SOFTWARE_VERSION_LENGTH = 6;

		private const int ORDER_NUMBER_START = 6;
		/// <summary>
		/// EncodeOrderNumber left-pads order numbers with zeros to this width; a longer number is
		/// not cut, so it would push every later field out of place.
		/// </summary>
		private const int ORDER_NUMBER_LENGTH = 14;

		private const int EVALUATION_END_DATE_START = 20;
		/// <summary>
		/// Both date fields hold yyyyMMdd as eight decimal digits.
		/// </summary>
		private const int EVALUATION_END_DATE_LENGTH = 8;

		private const int SUPPORT_END_DATE_START = 28;
		private const int SUPPORT_END_DATE_LENGTH = 8;

		private const int ORDER_TYPE_START = 36;
		/// <summary>
		/// The order type is two hex digits, read and written through SoftwareOrderType values.
		/// </summary>
		private const int ORDER_TYPE_LENGTH = 2;

		private const int LANGUAGES_START = 38;
		private const int LANGUAGES_LENGTH = 4;

		private const int PACKAGES_START = 42;
		private const int PACKAGES_LENGTH = 4;

		private const int SOFTWARE_EDITION_START = 46;
		private const int SOFTWARE_EDITION_LENGTH = 4;

		private const int REMOTE_CLIENTS_START = 50;
		private const int REMOTE_CLIENTS_LENGTH = 2;

		private const int SUPPORT_MAINTENANCE_START = 52;
		private const int SUPPORT_MAINTENANCE_LENGTH = 2;

		private const int FEATURES_START = 54;
		/// <summary>
		/// Eight hex digits hold the 31 usable bits of LantariaFeature.
		/// </summary>
		private const int FEATURES_LENGTH = 8;

		/// <summary>
		/// There is no length here: the system information runs from this offset to the end of the
		/// key, so a valid key is longer than 62 characters.
		/// </summary>
		private const int SYSTEM_INFO_START = 62;

		/// <summary>
		/// ComputeProductInfo always writes this value into the remote-clients slot, where it
		/// encodes as "00".
		/// </summary>
		private const string NO_REMOTE_CLIENT_VALUE = "0";

		/// <summary>
		/// Fixed identifier exposed through Guid; it is the same in every process.
		/// </summary>
		private static readonly Guid _guid = new Guid("A09AD6C3-79C0-4c44-9CC9-F3BF4E311A5E");
		/// <summary>
		/// These are the decoded parts of the last key passed to InitializeInformation. If decoding
		/// stops partway, the fields it never reached keep the values from the previous key.
		/// </summary>
		private string _softwareVersion;
		private string _orderNumber;
		private SoftwareOrderType _orderType;
		private List<Language> _languages;
		private List<OptionalPackage> _optionalPackages;
		private LantariaEdition _softwareEdition;
		private int _productSupportYears;
		/// <summary>
		/// Bit mask of granted features, set from the key, or by GetDetails in demo mode from the
		/// Standard edition preset.
		/// </summary>
		private LantariaFeature _features;
		private LicenseSystemInformation _systemInfo;

		private static readonly Logger _logger = LoggerProvider.GetLogger("LicenseManager.LantariaProductInfoParser");

		/// <summary>
		/// Access to the Product Information parser.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "Intended functionality")]
		public static LantariaProductInfoParser Instance { get; } = new();

		#region IProductInfoParser Members

		public Guid Guid => _guid;
		public string ShortName =>"LANTARIA";

		public string Name => LantariaResources.PackageName;

		/// <summary>
		/// When true, IsAllowed grants every feature, and GetInformation and GetDetails ignore the
		/// decoded fields.
		/// </summary>
		public bool IsDemo { get; set; }

		/// <summary>
		/// The product information as it comes from the LicenseQueryResult.
		/// </summary>
		public string ProductInfo { get; private set; }

		public int SortIndex => 0;

		/// <summary>
		/// The default DateTime here means no evaluation limit; IsEvaluation tests exactly that.
		/// </summary>
		public DateTime EvaluationEndDate { get; private set; }

		/// <summary>
		/// SetAndValidateProductInfo compares this against the build time to set hasExpired.
		/// </summary>
		public DateTime SupportEndDate { get; private set; }

		#endregion  IProductInfoParser Member

		/// <summary>
		/// Constructor
		/// </summary>
		private LantariaProductInfoParser()
		{
		}

		/// <summary>
		/// Transforms the version label into a readable Version
		/// that can be compared (for feature newer than)
		/// </summary>
		/// <param name="versionLabel"></param>
		/// <returns></returns>
		public static Version GetFromVersion(string versionLabel)
		{
			// Drops everything from the first '-' on, so "1.10-beta" becomes Version 1.10. If the
			// text before the dash is not a valid version, the Version constructor throws.
			var separatorIndex = versionLabel.IndexOf('-');
			return separatorIndex != -1
				? new Version(versionLabel.Substring(0, separatorIndex))
				: new Version(versionLabel);
		}

		/// <summary>
		/// Sets the current product information and validates it.
		/// </summary>
		/// <param name="productInfo"></param>
		/// <returns></returns>
		public bool SetAndValidateProductInfo(string productInfo, out bool hasExpired, out DateTime expirationDate)
		{
			// Stored before decoding, so ProductInfo holds the new key even when
			// InitializeInformation fails.
			ProductInfo = productInfo;

			// False means at least one slice or parse failed, and the out values set below are
			// placeholders.
			var editionSlected = InitializeInformation();

			if (!editionSlected)
			{
				hasExpired = false;
				expirationDate = new DateTime();
				return false;
			}

			// Expiry is judged against the time BuildDate.GetLinkerTime reports for the executing
			// assembly, not against the current clock.
			hasExpired = this.SupportEndDate < BuildDate.GetLinkerTime(Assembly.GetExecutingAssembly());
			expirationDate = this.SupportEndDate;

			// True only means every field decoded. Expiry comes back through hasExpired, and the
			// machine binding is not checked here.
			return true;
		}

		/// <summary>
		/// Checks if a feature is allowed.
		/// </summary>
		/// <param name="feature"></param>
		/// <returns>True if the feature is allowed, false otherwise.</returns>
		public bool IsAllowed(int feature)
		{
			// Every bit of the requested mask must be set. With the Standard preset, asking for
			// TrendPlot|SpectrumPlot (0xC000) gives true, but a mask with any missing bit gives
			// false. A mask of 0 is always allowed.
			return IsDemo || (_features & (LantariaFeature)feature) == (LantariaFeature)feature;
		}

		/// <summary>
		/// Gets a specific Lantaria Evaluation Properties.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="property"></param>
		/// <returns></returns>
		public T GetInformation<T>(int property)
		{
			// Each value is boxed and then unboxed to T, so T must be exactly the stored type:
			// string for SoftwareVersion, List<Language> for decoded Languages, but a single
			// Language in demo mode. Any other T throws InvalidCastException.
			switch ((LantariaProperty)property)
			{
				// Every case returns a fixed demo value when IsDemo is set, and the decoded field
				// otherwise.
				case LantariaProperty.SoftwareVersion:
					return IsDemo ? (T)(object)"1.10" : (T)(object)_softwareVersion;
				case LantariaProperty.OrderNumber:
					return IsDemo ? (T)(object)"cG93ZXJlZA==" : (T)(object)_orderNumber;
				case LantariaProperty.EvaluationEndDate:
					return IsDemo ? (T)(object)new DateTime() : (T)(object)EvaluationEndDate;
				case LantariaProperty.OrderType:
					return IsDemo ? (T)(object)SoftwareOrderType.Demo : (T)(object)_orderType;
				case LantariaProperty.Languages:
					return IsDemo ? (T)(object)Language.English : (T)(object)_languages;
				case LantariaProperty.OptionalPackages:
					// Folds the decoded package list back into one flags value with bitwise OR.
					return IsDemo
						? (T)(object)(OptionalPackage.HydroAirgapMonitoring |
							OptionalPackage.CombustionMonitoring |
							OptionalPackage.MathematicalOutputs |
							OptionalPackage.DirectData |
							OptionalPackage.BandInterpolatedPeakRectifier |
							OptionalPackage.DiagnosticRuleBox)
						: (T)(object) _optionalPackages.AggregateSafe((i, j) => i | j);
				case LantariaProperty.SoftwareEdition:
					// The edition text is looked up in the resources under the enum member name,
					// for example "Standard".
					return IsDemo
						? (T)(object)LantariaResources.Demo
						: (T)(object)LantariaResources.ResourceManager.GetString(_softwareEdition.ToString());
				case LantariaProperty.ProductSupportYears:
					return IsDemo ? (T)(object)0 : (T)(object)_productSupportYears;
				case LantariaProperty.SupportEndDate:
					return IsDemo ? (T)(object)new DateTime() : (T)(object)SupportEndDate;
				case LantariaProperty.SystemInformation:
					return IsDemo ? (T)(object)LicenseSystemInformation.DummyInstance : (T)(object)_systemInfo;
				// RemoteClientsNumber and any id outside the enum end up here; they are logged,
				// then NotSupportedException is thrown.
				default:
					_logger.Error("Invalid property {0}.", property);
					throw new NotSupportedException(string.Format(LantariaResources.InvalidProperty, property));
			}
		}

		/// <summary>
		/// Returns the details of the product information
		/// </summary>
		/// <returns></returns>
		public string GetDetails()
		{
			var result = new StringBuilder();
			if (IsDemo)
			{
				result.AppendLine($"{LantariaResources.LabelSoftwareEdition} : {LantariaResources.Demo}");
				result.AppendLine($"{LantariaResources.LabelLanguages} : {LantariaResources.English}");
				// Demo mode overwrites _features with the Standard preset by encoding and then
				// decoding it (0x30FFFFFF). The feature list below, and any later read of
				// _features, reflect Standard until the next key is decoded.
				_features = DecodeFeatures(EncodeFeatures(((int)LantariaEdition.Standard).ToString(CultureInfo.InvariantCulture)));
				result.Append(GetFeaturesAsString());
				// Demo mode always prints zero support years.
				result.Append($"{LantariaResources.LabelProductSupportYears} : {0}");
			}
			else
			{
				result.AppendLine($"{LantariaResources.LabelSoftwareEdition} : {LantariaResources.ResourceManager.GetString(_softwareEdition.ToString())}");
				result.AppendLine($"{LantariaResources.LabelVersion} : {_softwareVersion}");
				result.AppendLine($"{LantariaResources.LabelOrderNumber} : {_orderNumber}");
				// _systemInfo is set only by the last step of InitializeInformation, so this
				// branch expects a fully decoded key.
				result.AppendLine($"{LantariaResources.LabelSystemInformation} : ");
				result.AppendLine($"	{LantariaResources.LabelMacAddress} : {_systemInfo.MacAddress}");
				result.AppendLine($"	{LantariaResources.LabelBiosSerialNumber} : {_systemInfo.BiosSerialNumber}");
				result.AppendLine($"	{LantariaResources.LabelMotherboardSerialNumber} : {_systemInfo.MotherboardSerialNumber}");
				// The evaluation line appears only when the key carried a non-default evaluation
				// date.
				if (IsEvaluation())
				{
					// Dates print as day/month/year without zero padding, so day 5 of month 3
					// shows as "5/3/" followed by the year.
					result.AppendLine($"{LantariaResources.LabelEvaluationEndDate} : {EvaluationEndDate.Day}/{EvaluationEndDate.Month}/{EvaluationEndDate.Year}");
				}
				result.AppendLine($"{LantariaResources.LabelOrderType} : {LantariaResources.ResourceManager.GetString(_orderType.ToString())}");
				result.AppendLine($"{LantariaResources.LabelLanguages} : {GetLanguagesAsString()}");
				result.AppendLine($"{LantariaResources.LabelOptionalPackages} : {GetOptionalPackagesAsString()}");
				result.Append(GetFeaturesAsString());
				result.AppendLine($"{LantariaResources.LabelProductSupportYears} : {_productSupportYears}");
				// The last line uses Append, so the text does not end with a newline.
				result.Append($"{LantariaResources.LabelSupportEndDate} : {SupportEndDate.Day}/{SupportEndDate.Month}/{SupportEndDate.Year}");
			}
			return result.ToString();
		}

		/// <summary>
		/// Returns the feature name given a id from LantariaProperty.
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public string GetFeatureName(int feature)
		{
			// Only single flags match. A combined mask, or a bit with no case here such as
			// PolarWaveformPlot or DiagnosticRuleBox's neighbours, falls to the default text
			// carrying the number.
			switch ((LantariaFeature)feature)
			{
				case LantariaFeature.HydroAirgapMonitoring:
					return LantariaResources.HydroAirgapMonitoring;
				case LantariaFeature.CombustionMonitoring:
					return LantariaResources.CombustionMonitoring;
				case LantariaFeature.MathematicalOutputs:
					return LantariaResources.MathematicalOutputs;
				case LantariaFeature.DiagnosticRuleBox:
					return LantariaResources.DiagnosticRuleBox;
				case LantariaFeature.DirectData:
					return LantariaResources.DirectData;
				case LantariaFeature.DataLive:
					return LantariaResources.DataLive;
				case LantariaFeature.DataDbWrite:
					return LantariaResources.DataDbWrite;
				case LantariaFeature.DataDbRead:
					return LantariaResources.DataDbRead;
				case LantariaFeature.StaticData:
					return LantariaResources.StaticData;
				case LantariaFeature.DynamicData:
					return LantariaResources.DynamicData;
				case LantariaFeature.Mimics:
					return LantariaResources.Mimics;
				case LantariaFeature.BarChartPlot:
					return LantariaResources.BarChartPlot;
				case LantariaFeature.SpiderPlot:
					return LantariaResources.SpiderPlot;
				case LantariaFeature.TablePlot:
					return LantariaResources.TablePlot;
				case LantariaFeature.TrendPlot:
					return LantariaResources.TrendPlot;
				case LantariaFeature.SpectrumPlot:
					return LantariaResources.SpectrumPlot;
				case LantariaFeature.WaveformPlot:
					return LantariaResources.WaveformPlot;
				case LantariaFeature.BodePlot:
					return LantariaResources.BodePlot;
				case LantariaFeature.PolarPlot:
					return LantariaResources.PolarPlot;
				case LantariaFeature.OrbitPlot:
					return LantariaResources.OrbitPlot;
				case LantariaFeature.CorbitPlot:
					return LantariaResources.CorbitPlot;
				case LantariaFeature.CascadePlot:
					return LantariaResources.CascadePlot;
				case LantariaFeature.WaterfallPlot:
					return LantariaResources.WaterfallPlot;
				case LantariaFeature.ShaftCenterlinePlot:
					return LantariaResources.ShaftCenterlinePlot;
				case LantariaFeature.CorrelationPlot:
					return LantariaResources.CorrelationPlot;
				case LantariaFeature.SpectrogramPlot:
					return LantariaResources.SpectrogramPlot;
				case LantariaFeature.LongWaveformPlot:
					return LantariaResources.LongWaveformPlot;
				case LantariaFeature.RemoteAccess:
					return LantariaResources.RemoteAccess;
				case LantariaFeature.DisplayLiveData:
					return LantariaResources.DisplayLiveData;
				case LantariaFeature.DisplayHistoricalData:
					return LantariaResources.DisplayHistoricalData;
				default:
					return string.Format(LantariaResources.UndefinedFeature, feature);
			}
		}

		/// <summary>
		/// Reads the shared Instance, so the result reflects the last decoded key; while
		/// _systemInfo is still null, the check fails.
		/// </summary>
		public static bool IsSystemInformationOk()
		{
			if (Instance._systemInfo == null)
			{
				_logger.Error("Software October needs valid License Information ");
				return false;
			}
			return IsBroadcastMacAddress(Instance._systemInfo.MacAddress) || IsSystemInformationOk(Instance._systemInfo);
		}

		/// <summary>
		/// Check if the system information described in the string are ok
		/// </summary>
		/// <param name="productInfo"></param>
		/// <returns></returns>
		public static bool IsSystemInformationOk(string productInfo)
		{
			// Decodes only the tail from SYSTEM_INFO_START, and the broadcast MAC shortcut does
			// not apply here. A rejected tail returns false, but a key shorter than 62 characters
			// makes Substring throw ArgumentOutOfRangeException, which is not caught.
			try
			{
				return IsSystemInformationOk(DecodeSystemInformation(productInfo.Substring(SYSTEM_INFO_START)));
			}
			catch (LantariaLicenseException)
			{
				return false;
			}
		}

		/// <summary>
		/// Computes system checksum
		/// </summary>
		/// <returns>bool true if systeminformation is equal to macAddress, motherBoardSerialNumber or biosSerial Number</returns>
		private static bool IsSystemInformationOk(LicenseSystemInformation sysInfo)
		{
			// Counts mismatches among the three identifiers. Up to two may differ, so a single
			// match is enough: a new motherboard and BIOS with the same MAC still passes, while
			// three mismatches fail.
			var systemCompareFailedCount = 0;

			if (!IsMacAddressOk(sysInfo.MacAddress))
			{
				_logger.Warning("Computer Mac Address Checksum Mismatch {0}", sysInfo.MacAddress);
				++systemCompareFailedCount;
			}
			if (!IsMotherboardSerialNumberOk(sysInfo.MotherboardSerialNumber))
			{
				// Logs the local value first, then the value from the key.
				_logger.Warning(
					@"Computer Motherboard Serial Number Checksum Mismatch {0} \ {1}",
					SystemInfoHelper.MotherBoardSerialNumber,
					sysInfo.MotherboardSerialNumber);
				++systemCompareFailedCount;
			}
			if (!IsBiosSerialNbOk(sysInfo.BiosSerialNumber))
			{
				_logger.Warning(@"Computer BIOs Serial Number Checksum Mismatch {0} \ {1}",
					SystemInfoHelper.BiosSerialNumber,
					sysInfo.BiosSerialNumber);
				++systemCompareFailedCount;
			}

			// Each mismatch has already been logged as a warning, even when the check as a whole
			// passes.
			return systemCompareFailedCount <= 2;
		}

		private static bool IsBroadcastMacAddress(string macAddress)
		{
			// The comparison is an exact string match; other spellings of the same address do not
			// count.
			return (macAddress == "255.255.255.255") ? true : false;
		}

		private static bool IsMacAddressOk(string macAddress)
		{
			// Passes if the key's MAC equals any address SystemInfoHelper lists, compared as
			// exact, case-sensitive strings.
			foreach (string systemMacAddress in SystemInfoHelper.MacAddresses)
			{
				if (systemMacAddress == macAddress)
				{
					return true;
				}
			}
			return false;
		}

		private static bool IsBiosSerialNbOk(string biosSerialNumber)
		{
			return SystemInfoHelper.BiosSerialNumber == biosSerialNumber;
		}

		private static bool IsMotherboardSerialNumberOk(string motherboardSerialNumber)
		{
			return SystemInfoHelper.MotherBoardSerialNumber == motherboardSerialNumber;
		}

		/// <summary>
		/// Slices and decodes each fixed field in key order. The first exception stops the run, so
		/// fields before it hold the new key's values and the rest keep the previous ones.
		/// </summary>
		private bool InitializeInformation()
		{

			// The catch list covers a key too short for a slice, non-numeric or oversized digits,
			// an impossible date and a rejected system tail. Other exception types, such as the
			// NullReferenceException from a null key, reach the caller.
			try
			{
				// Software version is in result 
				_softwareVersion = DecodeSoftwareVersion(ProductInfo.Substring(SOFTWARE_VERSION_START, SOFTWARE_VERSION_LENGTH));
				// Order Number 
				_orderNumber = DecodeOrderNumber(ProductInfo.Substring(ORDER_NUMBER_START, ORDER_NUMBER_LENGTH));
				// Evaluation end date
				EvaluationEndDate = DecodeDate(ProductInfo.Substring(EVALUATION_END_DATE_START, EVALUATION_END_DATE_LENGTH));
				// Support end date
				SupportEndDate = DecodeDate(ProductInfo.Substring(SUPPORT_END_DATE_START, SUPPORT_END_DATE_LENGTH));
				// Type of order
				_orderType = DecodeOrderType(ProductInfo.Substring(ORDER_TYPE_START, ORDER_TYPE_LENGTH));
				// Languages information
				_languages = DecodeLanguages(ProductInfo.Substring(LANGUAGES_START, LANGUAGES_LENGTH));
				// Optional packages
				_optionalPackages = DecodeOptionalPackages(ProductInfo.Substring(PACKAGES_START, PACKAGES_LENGTH));
				// Software Edition
				_softwareEdition = DecodeSoftwareEdition(ProductInfo.Substring(SOFTWARE_EDITION_START, SOFTWARE_EDITION_LENGTH));
				// Product support years
				_productSupportYears = DecodeProductSupportYears(ProductInfo.Substring(SUPPORT_MAINTENANCE_START, SUPPORT_MAINTENANCE_LENGTH));
				// Features
				_features = DecodeFeatures(ProductInfo.Substring(FEATURES_START, FEATURES_LENGTH));
				//System Information
				_systemInfo = DecodeSystemInformation(ProductInfo.Substring(SYSTEM_INFO_START));
				return true;
			}
			catch (ArgumentNullException ex)
			{
				_logger.Debug(ex, "Decoding Failed ");
				return false;
			}
			catch (ArgumentOutOfRangeException ex)
			{
				_logger.Debug(ex, "Decoding Failed");
				return false;
			}
			catch (FormatException ex)
			{
				_logger.Debug(ex, "Decoding Failed ");
				return false;
			}
			catch (OverflowException ex)
			{
				_logger.Debug(ex, "Decoding Failed ");
				return false;
			}
			catch (LantariaLicenseException ex)
			{
				_logger.Debug(ex, "Invalid License ");
				return false;
			}
		}

		/// <summary>
		/// Encode the Softare version
		/// </summary>
		/// <param name="version"></param>
		/// <returns></returns>
		private static string EncodeSoftwareVersion(Version version)
		{
			// Writes three digits each for major and minor, so Version 1.10 gives "001010". Build
			// and revision are dropped, and a part above 999 writes more digits and shifts the
			// rest of the key.
			return $"{version.Major:000}{version.Minor:000}";
		}

		/// <summary>
		/// Decode the software version
		/// </summary>
		/// <param name="encodedVersion"></param>
		/// <returns></returns>
		private static string DecodeSoftwareVersion(string encodedVersion)
		{
			// Parses each three-digit half back to an int, so "001010" yields "1.10"; leading
			// zeros of each part disappear.
			return $"{int.Parse(encodedVersion.Substring(0, 3))}.{int.Parse(encodedVersion.Substring(3))}";
		}

		private static string EncodeOrderNumber(string orderNumber)
		{
			// For example, "12345" becomes "00000000012345".
			return orderNumber.PadLeft(ORDER_NUMBER_LENGTH, '0');
		}

		private static string DecodeOrderNumber(string encodedOrderNumber)
		{
			// This also strips zeros that belong to the number itself, so an order number that
			// starts with 0 does not come back unchanged.
			return encodedOrderNumber.TrimStart('0');
		}

		/// <summary>
		/// Is it an evaluation version 
		/// </summary>
		/// <returns>true if it is the case</returns>
		public bool IsEvaluation()
		{
			// A key with 00010101 in the evaluation slot decodes to the default DateTime and so
			// marks a non-evaluation license.
			return EvaluationEndDate != default(DateTime);
		}

		/// <summary>
		/// Builds the product information key from its parts.
		/// </summary>
		/// <returns></returns>
		public string ComputeProductInfo(string version, string orderNumber, DateTime evaluationEndDate, DateTime supportEndDate, string macAddress, string biosSerialNumber, string motherboardSerialNumber, Dictionary<int, string[]> codeValueList)
		{
			// The append order must follow the START constants, because InitializeInformation
			// slices by offset, not by separator.
			var result = new StringBuilder();
			result.Append(EncodeSoftwareVersion(GetFromVersion(version)));
			result.Append(EncodeOrderNumber(orderNumber));
			result.Append(EncodeDate(evaluationEndDate));
			result.Append(EncodeDate(supportEndDate));
			// codeValueList keys select groups: 10 order type, 20 languages, 50 packages, 30
			// edition, 210 support years. Single-valued groups use element 0, and a missing key
			// throws KeyNotFoundException.
			result.Append(EncodeOrderType(codeValueList[10][0]));
			result.Append(EncodeLanguages(codeValueList[20]));
			result.Append(EncodeOptionalPackages(codeValueList[50]));
			result.Append(EncodeSoftwareEdition(codeValueList[30][0]));
			result.Append(EncodeRemoteClientsNumber(NO_REMOTE_CLIENT_VALUE));
			result.Append(EncodeProductSupportYears(codeValueList[210][0]));
			// The feature mask is not passed in. It is derived from the edition name in group 30,
			// so every key built here carries exactly one edition preset.
			result.Append(EncodeFeatures(codeValueList[30][0]));
			result.Append(EncodeSystemInformation(macAddress, biosSerialNumber, motherboardSerialNumber));
			return result.ToString();
		}

		/// <summary>
		/// Encoding of a date.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		private static string EncodeDate(DateTime date)
		{
			// Writes zero-padded yyyyMMdd, so the default DateTime encodes as "00010101".
			return $"{date.Year:0000}{date.Month:00}{date.Day:00}";
		}

		/// <summary>
		/// Decoding of a date from a string	
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		private static DateTime DecodeDate(string date)
		{
			var year = int.Parse(date.Substring(0, 4));
			var monthDecoded = int.Parse(date.Substring(4, 2));
			var dayDecoded = int.Parse(date.Substring(6, 2));

			// An impossible date, such as month 13 or year 0000, throws
			// ArgumentOutOfRangeException, which InitializeInformation catches.
			var result = new DateTime(year, monthDecoded, dayDecoded);
			// Only 00010101 maps back to the default DateTime. Every other date is moved to
			// 23:59:59, so comparisons against it include that whole day.
			return result == default(DateTime)
						? result
						: new DateTime(year, monthDecoded, dayDecoded, 23, 59, 59);
		}

		/// <summary>
		/// Encoding of a order type.
		/// </summary>
		/// <param name="orderType"></param>
		/// <returns></returns>
		private static string EncodeOrderType(String orderType)
		{
			// Takes the member name, for example "NewOrder", and writes its value as two hex
			// digits, "01". Enum.Parse also accepts a numeric string here.
			var orderTypeValue = (int)Enum.Parse(typeof(SoftwareOrderType), orderType);
			return orderTypeValue.ToString("X" + 2);
		}

		/// <summary>
		/// Decoding of a order type.
		/// </summary>
		/// <param name="orderAsHexString"></param>
		/// <returns></returns>
		private static SoftwareOrderType DecodeOrderType(String orderAsHexString)
		{
			// Parses the hex back to an int and passes its decimal text to Enum.Parse. A number
			// that names no member is still returned as a cast value rather than rejected.
			return (SoftwareOrderType)Enum.Parse(typeof(SoftwareOrderType), int.Parse(orderAsHexString, NumberStyles.HexNumber).ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Encoding of the software edition.
		/// </summary>
		/// <param name="edition"></param>
		/// <returns></returns>
		private static string EncodeSoftwareEdition(String edition)
		{
			// For example, Standard becomes "0003".
			int editionValue = (int)Enum.Parse(typeof(LantariaEdition), edition);
			return editionValue.ToString("X" + 4);
		}

		/// <summary>
		/// Decoding of the software edition.
		/// </summary>
		/// <param name="editionTypeAsHexString"></param>
		/// <returns></returns>
		private static LantariaEdition DecodeSoftwareEdition(string editionTypeAsHexString)
		{
			// Same route as DecodeOrderType: "0003" gives Standard, and an unnamed number is still
			// returned as a cast value.
			return (LantariaEdition)Enum.Parse(typeof(LantariaEdition), int.Parse(editionTypeAsHexString, NumberStyles.HexNumber).ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Encoding of the remote clients number.
		/// </summary>
		/// <param name="remoteClientsNumber"></param>
		/// <returns></returns>
		private static string EncodeRemoteClientsNumber(String remoteClientsNumber)
		{
			// Takes decimal text and writes two hex digits, so "0" gives "00". Values above 255
			// write more digits and shift later fields.
			int remoteClientsNumberValue = int.Parse(remoteClientsNumber);
			return remoteClientsNumberValue.ToString("X" + 2);
		}


		/// <summary>
		/// Encoding of the maintenance / support validity in years.
		/// </summary>
		/// <param name="productSupportYears"></param>
		/// <returns></returns>
		private static string EncodeProductSupportYears(string productSupportYears)
		{
			// Decimal years become hex: "10" gives "0A", which DecodeProductSupportYears reads
			// back as 10.
			var years = int.Parse(productSupportYears);
			return years.ToString("X" + 2);
		}

		/// <summary>
		/// Decoding of the product support years.
		/// </summary>
		/// <param name="productSupportAsHexString"></param>
		/// <returns></returns>
		private static int DecodeProductSupportYears(string productSupportAsHexString)
		{
			return int.Parse(productSupportAsHexString, System.Globalization.NumberStyles.HexNumber);
		}

		private static string EncodeSystemInformation(String macAddress, String biosSerialNumber, String motherboardSerialNumber)
		{
			// The tail is whatever LicenseSystemInformation.ToString writes;
			// DecodeSystemInformation reads it back with LicenseSystemInformation.TryParse.
			var systemInformation = new LicenseSystemInformation(macAddress, biosSerialNumber, motherboardSerialNumber);
			return systemInformation.ToString();
		}

		/// <summary>
		/// Decoding of the the system Information.
		/// </summary>
		/// <param name="systemInfoAsString"></param>
		/// <returns></returns>
		private static LicenseSystemInformation DecodeSystemInformation(string systemInfoAsString)
		{
			if (LicenseSystemInformation.TryParse(systemInfoAsString, out var infos))
			{
				return infos;
			}

			_logger.Fatal("Lantaria Product information has not been crafted using colors \\ not any systeme tag ", systemInfoAsString);

			// InitializeInformation and the string overload of IsSystemInformationOk both catch
			// this exception and report failure instead.
			throw new LantariaLicenseException(LantariaResources.ResourceManager, "InvalidLicense");
		}

		/// <summary>
		/// Encoding of the features taking into accounts the selected software edition.
		/// </summary>
		/// <param name="softwareEdition"></param>
		/// <returns></returns>
		private static string EncodeFeatures(string softwareEdition)
		{
			// Maps an edition name to a fixed feature preset. A name that is not a member makes
			// Enum.Parse throw ArgumentException, and Demo has no case, so it leaves the mask at
			// 0, written "00000000".
			var edition = (LantariaEdition)Enum.Parse(typeof(LantariaEdition), softwareEdition);
			LantariaFeature features = 0x0;

			switch (edition)
			{
				// Live grants live data and the analysis plots, but no database read or write and
				// no historical display.
				case LantariaEdition.Live:
					features |= LantariaFeature.CorbitPlot |
						LantariaFeature.PolarWaveformPlot |
						LantariaFeature.DataLive |
						LantariaFeature.StaticData |
						LantariaFeature.DynamicData |
						LantariaFeature.Mimics |
						LantariaFeature.BarChartPlot |
						LantariaFeature.TablePlot |
						LantariaFeature.TrendPlot |
						LantariaFeature.SpectrumPlot |
						LantariaFeature.WaveformPlot |
						LantariaFeature.BodePlot |
						LantariaFeature.PolarPlot |
						LantariaFeature.OrbitPlot |
						LantariaFeature.CascadePlot |
						LantariaFeature.WaterfallPlot |
						LantariaFeature.ShaftCenterlinePlot |
						LantariaFeature.CorrelationPlot |
						LantariaFeature.SpectrogramPlot |
						LantariaFeature.RemoteAccess |
						LantariaFeature.DisplayLiveData |
						LantariaFeature.SpiderPlot | 
						LantariaFeature.LongWaveformPlot;
					break;
				// Trend grants database access and historical display, but only a few plot types:
				// bar chart, table, trend, Bode and spider.
				case LantariaEdition.Trend:
					features |= LantariaFeature.DataLive |
						LantariaFeature.DataDbWrite |
						LantariaFeature.DataDbRead |
						LantariaFeature.StaticData |
						LantariaFeature.Mimics |
						LantariaFeature.BarChartPlot |
						LantariaFeature.TablePlot |
						LantariaFeature.TrendPlot |
						LantariaFeature.BodePlot |
						LantariaFeature.RemoteAccess | 
						LantariaFeature.DisplayLiveData | 
						LantariaFeature.DisplayHistoricalData |
						LantariaFeature.SpiderPlot;
					break;

				// Standard grants every bit of the other presets combined, which encodes as
				// "30FFFFFF". No preset sets DiagnosticRuleBox or the four package bits from
				// 0x01000000 to 0x08000000.
				case LantariaEdition.Standard:
					features |= LantariaFeature.CorbitPlot |
						LantariaFeature.PolarWaveformPlot |
						LantariaFeature.DataLive |
						LantariaFeature.DataDbWrite |
						LantariaFeature.DataDbRead |
						LantariaFeature.StaticData |
						LantariaFeature.DynamicData |
						LantariaFeature.Mimics |
						LantariaFeature.BarChartPlot |
						LantariaFeature.TablePlot |
						LantariaFeature.TrendPlot |
						LantariaFeature.SpectrumPlot |
						LantariaFeature.WaveformPlot |
						LantariaFeature.BodePlot |
						LantariaFeature.PolarPlot |
						LantariaFeature.OrbitPlot |
						LantariaFeature.CascadePlot |
						LantariaFeature.WaterfallPlot |
						LantariaFeature.ShaftCenterlinePlot |
						LantariaFeature.CorrelationPlot |
						LantariaFeature.SpectrogramPlot |
						LantariaFeature.RemoteAccess |
						LantariaFeature.DisplayLiveData |
						LantariaFeature.DisplayHistoricalData |
						LantariaFeature.SpiderPlot | 
						LantariaFeature.LongWaveformPlot;
					break;

				// NetworkClientAndOffline is Standard without DataLive and DataDbWrite.
				case LantariaEdition.NetworkClientAndOffline:
					features |= LantariaFeature.CorbitPlot |
						LantariaFeature.PolarWaveformPlot |
						LantariaFeature.DataDbRead |
						LantariaFeature.StaticData |
						LantariaFeature.DynamicData |
						LantariaFeature.Mimics |
						LantariaFeature.BarChartPlot |
						LantariaFeature.TablePlot |
						LantariaFeature.TrendPlot |
						LantariaFeature.SpectrumPlot |
						LantariaFeature.WaveformPlot |
						LantariaFeature.BodePlot |
						LantariaFeature.PolarPlot |
						LantariaFeature.OrbitPlot |
						LantariaFeature.CascadePlot |
						LantariaFeature.WaterfallPlot |
						LantariaFeature.ShaftCenterlinePlot |
						LantariaFeature.CorrelationPlot |
						LantariaFeature.SpectrogramPlot |
						LantariaFeature.RemoteAccess |
						LantariaFeature.DisplayLiveData |
						LantariaFeature.DisplayHistoricalData |
						LantariaFeature.SpiderPlot |
						LantariaFeature.LongWaveformPlot;
					break;

				// Offline additionally drops Mimics, RemoteAccess and DisplayLiveData.
				case LantariaEdition.Offline:
					features |= LantariaFeature.CorbitPlot |
						LantariaFeature.PolarWaveformPlot |
						LantariaFeature.DataDbRead |
						LantariaFeature.StaticData |
						LantariaFeature.DynamicData |
						LantariaFeature.BarChartPlot |
						LantariaFeature.TablePlot |
						LantariaFeature.TrendPlot |
						LantariaFeature.SpectrumPlot |
						LantariaFeature.WaveformPlot |
						LantariaFeature.BodePlot |
						LantariaFeature.PolarPlot |
						LantariaFeature.OrbitPlot |
						LantariaFeature.CascadePlot |
						LantariaFeature.WaterfallPlot |
						LantariaFeature.ShaftCenterlinePlot |
						LantariaFeature.CorrelationPlot |
						LantariaFeature.SpectrogramPlot |
						LantariaFeature.DisplayHistoricalData |						
						LantariaFeature.SpiderPlot |
						LantariaFeature.LongWaveformPlot;
					break;
			}
			int encodedFeatures = (int)features;
			// Bit 0x80000000 is never defined, so the cast stays non-negative and fits in eight
			// hex digits.
			return encodedFeatures.ToString("X" + 8);
		}

		/// <summary>
		/// Decode the features
		/// </summary>
		/// <param name="featuresAsString"></param>
		/// <returns></returns>
		private static LantariaFeature DecodeFeatures(string featuresAsString)
		{
			// Any eight hex digits are accepted; bits with no named flag stay in the mask, and
			// IsAllowed treats them like any other bit.
			return (LantariaFeature)int.Parse(featuresAsString, System.Globalization.NumberStyles.HexNumber);
		}

		private string GetFeaturesAsString()
		{
			var result = new StringBuilder();
			// Lists each flag whose bit is set, in the order Enum.GetValues returns, which is by
			// value, so LongWaveformPlot comes first.
			foreach (LantariaFeature feature in Enum.GetValues(typeof(LantariaFeature)))
			{
				if ((_features & feature) == feature)
				{
					result.AppendLine(LantariaResources.ResourceManager.GetString(feature.ToString()) + " : " + LantariaResources.LabelEnabled);
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// Encoding of all the languages.
		/// </summary>
		/// <param name="languages"></param>
		/// <returns></returns>
		public static string EncodeLanguages(IEnumerable<string> languages)
		{
			// Language codes arrive as decimal text and are ORed together, so ["1"] gives "0001".
			// A non-numeric entry throws FormatException.
			int languagesValue = 0;
			foreach (String language in languages)
			{
				languagesValue = languagesValue | int.Parse(language);
			}
			return languagesValue.ToString("X" + 4);
		}

		/// <summary>
		/// Decodes the list of Languages.
		/// </summary>
		/// <param name="languagesAsHexString"></param>
		/// <returns></returns>
		public static List<Language> DecodeLanguages(string languagesAsHexString)
		{
			// Only defined members are returned. In "0003", bit 0x2 has no Language member and is
			// dropped, so the list holds English only.
			int value = int.Parse(languagesAsHexString, System.Globalization.NumberStyles.HexNumber);
			var result = new List<Language>();
			foreach (int language in Enum.GetValues(typeof(Language)))
			{
				if ((value & language) == language)
				{
					result.Add((Language)Enum.Parse(typeof(Language), language.ToString(CultureInfo.InvariantCulture)));
				}
			}
			return result;
		}

		/// <summary>
		/// Encoding of all the optional packages.
		/// </summary>
		/// <param name="optionalPackages"></param>
		/// <returns></returns>
		public static string EncodeOptionalPackages(IEnumerable<string> optionalPackages)
		{
			// Package codes are ORed as with languages, so ["1","4"] gives 5, written "0005".
			int value = 0;
			foreach (string package in optionalPackages)
			{
				value = value | int.Parse(package);
			}
			return value.ToString("X" + 4);
		}

		/// <summary>
		/// Decodes the list of OptionalPackages.
		/// </summary>
		/// <param name="optionalPackagesAsHexString"></param>
		/// <returns></returns>
		public static List<OptionalPackage> DecodeOptionalPackages(string optionalPackagesAsHexString)
		{
			// Decoding "0005" tests each defined package bit and yields HydroAirgapMonitoring and
			// MathematicalOutputs.
			int value = int.Parse(optionalPackagesAsHexString, System.Globalization.NumberStyles.HexNumber);
			var result = new List<OptionalPackage>();
			foreach (int package in Enum.GetValues(typeof(OptionalPackage)))
			{
				if ((value & package) == package)
				{
					result.Add((OptionalPackage)Enum.Parse(typeof(OptionalPackage), package.ToString(CultureInfo.InvariantCulture)));
				}
			}
			return result;
		}

		private string GetLanguagesAsString()
		{
			var list = new List<string>();
			foreach (Language language in _languages)
			{
				list.Add(LantariaResources.ResourceManager.GetString(language.ToString()));
			}
			// Language names are joined with " ; ", and a name missing from the resources adds a
			// null entry.
			return string.Join(" ; ", list.ToArray());
		}

		private string GetOptionalPackagesAsString()
		{
			var list = new List<string>();
			foreach (OptionalPackage optionalPackage in _optionalPackages)
			{
				list.Add(LantariaResources.ResourceManager.GetString(optionalPackage.ToString()));
			}
			// Packages are joined with " | " instead of the " ; " used for languages.
			return string.Join(" | ", list.ToArray());
		}
			
		/// <summary>
		/// These numbers are what EncodeSoftwareEdition writes into the key, so renumbering a
		/// member changes the meaning of existing keys.
		/// </summary>
		public enum LantariaEdition
		{
			Demo = 0x0,
			Live = 0x1,
			Trend = 0x2,
			Standard = 0x3,
			NetworkClientAndOffline = 0x4,
			Offline = 0x5,
		}

		/// <summary>
		/// The codec reads and writes this as a single value through Enum.Parse rather than as
		/// combined bits.
		/// </summary>
		[Flags]
		public enum SoftwareOrderType
		{
			Demo = 0x00,
			NewOrder = 0x01,
			Upgrade = 0x02,
			Expansion = 0x04,
		}

		/// <summary>
		/// DecodeLanguages tests each member as a bit, so a new member needs its own unused bit.
		/// </summary>
		[Flags]
		public enum Language
		{
			English = 0x01,
		}

		/// <summary>
		/// These bits fill the four-hex-digit packages field, which has room for 16 flags.
		/// </summary>
		[Flags]
		public enum OptionalPackage
		{
			HydroAirgapMonitoring = 0x0001,
			CombustionMonitoring = 0x0002,
			MathematicalOutputs = 0x0004,
			DirectData = 0x0008,
			BandInterpolatedPeakRectifier = 0x0010,
			DiagnosticRuleBox = 0x0020,
		}

		/// <summary>
		/// Each member is one bit of the eight-digit features field.
		/// </summary>
		[Flags]
		public enum LantariaFeature
		{
			//LANTARIA features uses the last 31 bits of the license file.

			DiagnosticRuleBox = 0x40000000,
			CorbitPlot = 0x20000000,
			PolarWaveformPlot = 0x10000000,
			HydroAirgapMonitoring = 0x08000000,
			CombustionMonitoring = 0x04000000,
			MathematicalOutputs = 0x02000000,
			DirectData = 0x01000000,
			DataLive = 0x00800000,
			DataDbWrite = 0x00400000,
			DataDbRead = 0x00200000,
			StaticData = 0x00100000,
			DynamicData = 0x00080000,
			Mimics = 0x00040000,
			BarChartPlot = 0x00020000,
			TablePlot = 0x00010000,
			TrendPlot = 0x00008000,
			SpectrumPlot = 0x00004000,
			WaveformPlot = 0x00002000,
			BodePlot = 0x00001000,
			PolarPlot = 0x00000800,
			OrbitPlot = 0x00000400,
			CascadePlot = 0x00000200,
			WaterfallPlot = 0x00000100,
			ShaftCenterlinePlot = 0x00000080,
			CorrelationPlot = 0x00000040,
			SpectrogramPlot = 0x00000020,
			RemoteAccess = 0x00000010,
			DisplayLiveData = 0x00000008,
			DisplayHistoricalData = 0x00000004,
			SpiderPlot = 0x00000002,
			LongWaveformPlot = 0x00000001
		}

		/// <summary>
		/// These are the integer ids accepted by GetInformation. RemoteClientsNumber has no case
		/// there and throws NotSupportedException.
		/// </summary>
		public enum LantariaProperty
		{
			SoftwareVersion = 1,
			OrderNumber = 2,
			EvaluationEndDate = 3,
			OrderType = 4,
			Languages = 5,
			SoftwareEdition = 6,
			RemoteClientsNumber = 7,
			ProductSupportYears = 8,
			SystemInformation = 9,
			OptionalPackages = 10,
			SupportEndDate = 11
		}
	}

}
