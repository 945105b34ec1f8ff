/*
 * Gathers the machine identity that a license is tied to, splits the product data of an encrypted
 * license into fields, and reports evaluation state. SystemInfoHelper reads network adapter
 * addresses and two WMI serial numbers, keeps them in static fields and passes them to
 * LicenseSystemInformation. That class can also be rebuilt from a three-line file or a three-part
 * delimited string. LantariaEncryptedLicense wraps an Infralution EncryptedLicense and cuts its
 * ProductInfo at fixed character offsets. LantariaEvaluationInfo maps a LicenseMode and its dates
 * to a localized message, and the two exception types pass every argument straight to
 * LicenseException.
 */
using Infralution.Licensing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Licensing;

/// <summary>
/// Adds no state of its own: each constructor forwards its arguments unchanged to the matching
/// LicenseException constructor, and the SerializationInfo constructor lets the exception be
/// deserialized.
/// </summary>
[Serializable]
public class LicenseNotFoundException : LicenseException
{
	public LicenseNotFoundException(System.Resources.ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args)
		: base(resourceManager, resourceKey, culture, args)
	{
	}

	public LicenseNotFoundException(System.Resources.ResourceManager resourceManager, string resourceKey, params object[] args)
		: base(resourceManager, resourceKey, args)
	{
	}

	public LicenseNotFoundException(Exception innerException, System.Resources.ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args)
		: base(innerException, resourceManager, resourceKey, culture, args)
	{
	}

	public LicenseNotFoundException(Exception innerException, System.Resources.ResourceManager resourceManager, string resourceKey, params object[] args)
		: base(innerException, resourceManager, resourceKey, args)
	{
	}

	public LicenseNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
	{
	}
}
public class LicenseStateChangedEventArgs : EventArgs
{
	public LantariaEvaluationInfo EvaluationInformation { get; }

	/// <summary>
	/// Leaves EvaluationInformation null, so handlers must check it before reading it.
	/// </summary>
	public LicenseStateChangedEventArgs()
	{
	}

	public LicenseStateChangedEventArgs(LantariaEvaluationInfo evaluationInfo)
	{
		// A null argument throws here instead of being stored, so only the parameterless
		// constructor yields a null EvaluationInformation.
		EvaluationInformation = evaluationInfo ?? throw new ArgumentNullException(EncryptedStrings.Get(57969));
	}
}
/// <summary>
/// Marked for both binary and protobuf serialization; only the three tagged properties reach the
/// protobuf form, and MacAddress is computed from them.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContractAttribute()]
public class LicenseSystemInformation
{
	private const string SYSTEM_INFO_SEPARATOR = "-$-";

	private const string SYSTEM_INFO_REGEX = "-\\$-";

	private static LicenseSystemInformation _dummyInstance;

	/// <summary>
	/// Tag numbers 1 to 3 identify the fields on the wire, so renumbering them stops previously
	/// serialized data from reading back correctly.
	/// </summary>
	[ProtoBuf.ProtoMemberAttribute(1)]
	public IEnumerable<string> MacAddresses { get; private set; }

	/// <summary>
	/// Gives the first address, or an empty string when the list is null or empty; ToString uses
	/// this, so only one address appears in the text form.
	/// </summary>
	public string MacAddress
	{
		get
		{
			if (MacAddresses == null || !MacAddresses.Any())
			{
				return string.Empty;
			}
			return MacAddresses.First();
		}
	}

	[ProtoBuf.ProtoMemberAttribute(2)]
	public string BiosSerialNumber { get; private set; }

	[ProtoBuf.ProtoMemberAttribute(3)]
	public string MotherboardSerialNumber { get; private set; }

	public static string MacAddressLabel => LantariaResources.LabelMacAddress;

	public static string BiosSerialNumberLabel => LantariaResources.LabelBiosSerialNumber;

	public static string MotherboardSerialNumberLabel => LantariaResources.LabelMotherboardSerialNumber;

	/// <summary>
	/// Built on first access and then reused for every later call, with the same resource string in
	/// all three fields.
	/// </summary>
	public static LicenseSystemInformation DummyInstance
	{
		get
		{
			if (_dummyInstance == null)
			{
				_dummyInstance = new LicenseSystemInformation(EncryptedStrings.Get(57931), EncryptedStrings.Get(57931), EncryptedStrings.Get(57931));
			}
			return _dummyInstance;
		}
	}

	/// <summary>
	/// Leaves every property null; being private, it is reachable only from inside the class or
	/// through reflection-based serializers.
	/// </summary>
	private LicenseSystemInformation()
	{
	}

	/// <summary>
	/// Wraps the single address in a one-element list, so MacAddresses is never null on this path,
	/// even when macAddress itself is null.
	/// </summary>
	public LicenseSystemInformation(string macAddress, string biosSerialNumber, string motherboardSerialNumber)
		: this(new List<string> { macAddress }, biosSerialNumber, motherboardSerialNumber)
	{
	}

	public LicenseSystemInformation(IEnumerable<string> macAddresses, string biosSerialNumber, string motherboardSerialNumber)
	{
		// Keeps the sequence reference as given, so a caller that later changes its list also
		// changes what this object reports.
		MacAddresses = macAddresses;
		BiosSerialNumber = biosSerialNumber;
		MotherboardSerialNumber = motherboardSerialNumber;
	}

	/// <summary>
	/// Only FormatException is turned into false; a null string reaches Regex.Split, whose
	/// ArgumentNullException propagates to the caller.
	/// </summary>
	public static bool TryParse(string systemInfoAsString, out LicenseSystemInformation? systemInfo)
	{
		try
		{
			systemInfo = Parse(systemInfoAsString);
			return true;
		}
		catch (FormatException)
		{
			systemInfo = null;
			return false;
		}
	}

	/// <summary>
	/// Reads lines until the first empty line or the end of the file. Lines one to three fill the
	/// three fields and later lines are counted but ignored. For lines "AA", "BB", "", "CC" the
	/// result is ("AA", "BB", ""). An empty file, or one whose first line is empty, returns null
	/// despite the non-nullable return type.
	/// </summary>
	public static LicenseSystemInformation GetLicenseInformationFromFile(string filename)
	{
		string text = string.Empty;
		string text2 = string.Empty;
		string text3 = string.Empty;
		using (StreamReader streamReader = new StreamReader(filename))
		{
			string text4;
			int num = 0;
			while (!string.IsNullOrEmpty(text4 = streamReader.ReadLine()))
			{
				switch (num)
				{
				case 0:
					text = text4;
					break;
				case 1:
					text2 = text4;
					break;
				case 2:
					text3 = text4;
					break;
				}
				num++;
			}
			streamReader.Close();
		}
		if (text == string.Empty && text2 == string.Empty && text3 == string.Empty)
		{
			return null;
		}
		return new LicenseSystemInformation(text, text2, text3);
	}

	/// <summary>
	/// Formats four values; the fourth is another resource string, not a property.
	/// </summary>
	public override string ToString()
	{
		return string.Format(EncryptedStrings.Get(57929), MacAddress, BiosSerialNumber, MotherboardSerialNumber, EncryptedStrings.Get(57945));
	}

	/// <summary>
	/// The split must give exactly three parts; "a" or four parts throws FormatException, which
	/// TryParse turns into false. Empty parts are accepted as empty strings.
	/// </summary>
	private static LicenseSystemInformation Parse(string systemInfoAsString)
	{
		string[] array = System.Text.RegularExpressions.Regex.Split(systemInfoAsString, EncryptedStrings.Get(57893));
		if (array.Length != 3)
		{
			throw new FormatException(LantariaResources.SystemInformationMalformed);
		}
		return new LicenseSystemInformation(array[0], array[1], array[2]);
	}
}
/// <summary>
/// Each property queries the system lazily and caches the result in a static field; no locking
/// surrounds the first fill.
/// </summary>
public static class SystemInfoHelper
{
	private static List<string> _macAddresses;

	private static string _biosSerialNumber = string.Empty;

	private static string _motherboardSerialNumber = string.Empty;

	private static readonly Logger _logger = LoggerProvider.GetLogger(EncryptedStrings.Get(58699));

	public static IEnumerable<string> MacAddresses
	{
		get
		{
			// The list is created before the lookups, so an empty list is cached too and later
			// calls never enumerate the adapters again.
			if (_macAddresses == null)
			{
				_macAddresses = new List<string>();
				try
				{
					NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
					foreach (NetworkInterface networkInterface in allNetworkInterfaces)
					{
						// Each adapter has its own try block, so one failing adapter is logged and
						// skipped without losing the addresses already collected.
						try
						{
							PhysicalAddress physicalAddress = networkInterface.GetPhysicalAddress();
							// Adapters that report a zero-length address are left out of the list.
							if (physicalAddress.GetAddressBytes().Length != 0)
							{
								_macAddresses.Add(FormatMacAddress(physicalAddress));
							}
						}
						catch (Exception exception)
						{
							_logger.Error(exception, EncryptedStrings.Get(57902), Array.Empty<object>());
						}
					}
				}
				catch (Exception exception2)
				{
					_logger.Error(exception2, EncryptedStrings.Get(57857), Array.Empty<object>());
				}
				_logger.Debug(EncryptedStrings.Get(58862), _macAddresses.Count);
			}
			return _macAddresses;
		}
	}

	public static string BiosSerialNumber
	{
		get
		{
			// An empty string marks "not read yet", so a failed or empty lookup is retried on
			// every access rather than cached.
			if (_biosSerialNumber == string.Empty)
			{
				try
				{
					// Takes the first WMI instance whose filter property is non-null, then reads
					// the value under a separately fetched key; if that value is null, ToString
					// throws and the catch below logs it and keeps the field empty.
					System.Management.ManagementObject? managementObject = new System.Management.ManagementClass(EncryptedStrings.Get(58820)).GetInstances().OfType<System.Management.ManagementObject>().FirstOrDefault((System.Management.ManagementObject o) => o[EncryptedStrings.Get(58670)] != null);
					if (managementObject != null)
					{
						_biosSerialNumber = managementObject[EncryptedStrings.Get(58827)].ToString();
					}
				}
				catch (Exception exception)
				{
					_logger.Error(exception, EncryptedStrings.Get(58844), Array.Empty<object>());
					_biosSerialNumber = string.Empty;
				}
			}
			return _biosSerialNumber;
		}
	}

	public static string MotherBoardSerialNumber
	{
		get
		{
			// Same empty-string retry rule as BiosSerialNumber.
			if (_motherboardSerialNumber == string.Empty)
			{
				try
				{
					System.Management.ManagementObject? managementObject = new System.Management.ManagementClass(EncryptedStrings.Get(58758)).GetInstances().OfType<System.Management.ManagementObject>().FirstOrDefault((System.Management.ManagementObject o) => o[EncryptedStrings.Get(59522)] != null);
					if (managementObject != null)
					{
						_motherboardSerialNumber = managementObject[EncryptedStrings.Get(58774)].ToString();
					}
				}
				catch (Exception exception)
				{
					_logger.Error(exception, EncryptedStrings.Get(58779), Array.Empty<object>());
					_motherboardSerialNumber = string.Empty;
				}
			}
			return _motherboardSerialNumber;
		}
	}

	/// <summary>
	/// Reading all three properties here triggers any lookups still pending; the cached MAC list
	/// itself is passed on, so the result shares that list with the helper.
	/// </summary>
	public static LicenseSystemInformation GetLicenseSystemInformation()
	{
		return new LicenseSystemInformation(MacAddresses, BiosSerialNumber, MotherBoardSerialNumber);
	}

	/// <summary>
	/// Formats each address byte with one resource format string and joins the pieces with another
	/// resource separator.
	/// </summary>
	private static string FormatMacAddress(PhysicalAddress physicalAddress)
	{
		return string.Join(EncryptedStrings.Get(58701), physicalAddress.GetAddressBytes().Select((byte bytes) => bytes.ToString(EncryptedStrings.Get(59549))).ToArray());
	}
}
/// <summary>
/// ProductInfo layout: characters 0 to 31 hold the GUID, 32 to 71 the checksum, 72 to 101 a
/// space-padded package name, and 102 onward the remaining product info.
/// </summary>
public class LantariaEncryptedLicense
{
	private const int GUID_START = 0;

	private const int GUID_LENGTH = 32;

	private const int CHECKSUM_START = 32;

	private const int CHECKSUM_LENGTH = 40;

	private const int PRODUCT_PACKAGE_NAME_START = 72;

	private const int PRODUCT_PACKAGE_NAME_LENGTH = 30;

	private const int PRODUCT_INFO_START = 102;

	private readonly EncryptedLicense m_license;

	private readonly Guid m_guid;

	private readonly string m_checkSum;

	private readonly string m_packageName;

	private readonly string m_productInfo;

	public EncryptedLicense License => m_license;

	public Guid Guid => m_guid;

	public string CheckSum => m_checkSum;

	public string PackageName => m_packageName;

	public string ProductInfo => m_productInfo;

	private LantariaEncryptedLicense(EncryptedLicense licence, Guid guid, string checkSum, string packageName, string productInfo)
	{
		m_license = licence;
		m_guid = guid;
		m_checkSum = checkSum;
		m_packageName = packageName;
		m_productInfo = productInfo;
	}

	/// <summary>
	/// Returns null when ProductInfo is shorter than 102 characters, because Substring then throws
	/// ArgumentOutOfRangeException. At exactly 102 characters productInfo is empty; at 110 it holds
	/// the last 8. A malformed GUID throws FormatException, which is not caught and reaches the
	/// caller.
	/// </summary>
	public static LantariaEncryptedLicense? Create(EncryptedLicense licence)
	{
		try
		{
			Guid guid = new Guid(licence.ProductInfo.Substring(0, 32));
			string checkSum = licence.ProductInfo.Substring(32, 40);
			string packageName = licence.ProductInfo.Substring(72, 30).TrimEnd();
			string productInfo = licence.ProductInfo.Substring(102);
			return new LantariaEncryptedLicense(licence, guid, checkSum, packageName, productInfo);
		}
		catch (ArgumentOutOfRangeException)
		{
			return null;
		}
	}
}
public class LantariaEvaluationInfo
{
	private readonly DateTime _licenseExpirationDate;

	public DateTime FirstUseDate { get; }

	public DateTime LastUseDate { get; }

	public int DayUsageCount { get; }

	public LicenseMode LicenseState { get; }

	public string StateMessage
	{
		get
		{
			switch (LicenseState)
			{
			case LicenseMode.Demo:
				// Day number is whole days since first use plus one, out of a fixed 30: first use
				// 2.5 days ago gives Days = 2, shown as day 3 of 30.
				return string.Format(ch.AlraBex.Lantaria.Localization.Common.License.EvaluationDemoMsg, DateTime.UtcNow.Subtract(FirstUseDate).Days + 1, 30);
			case LicenseMode.OutOfDate:
				return ch.AlraBex.Lantaria.Localization.Common.License.EvaluationOutOfDateMsg;
			case LicenseMode.Invalid:
				return ch.AlraBex.Lantaria.Localization.Common.License.EvaluationInvalid;
			case LicenseMode.Expired:
				return string.Format(ch.AlraBex.Lantaria.Localization.Common.License.LicenseExpiredMsg, _licenseExpirationDate.ToString(EncryptedStrings.Get(59544)));
			// Every mode not listed above, licensed modes included, gets the licensed message.
			default:
				return ch.AlraBex.Lantaria.Localization.Common.License.EvaluationLicensedMsg;
			}
		}
	}

	public DateTime EvaluationEndDate { get; }

	public LantariaEvaluationInfo(DateTime firstUseDate, DateTime lastUseDate, int usageCount, LicenseMode licenseState, DateTime licenseExpirationDate)
	{
		_licenseExpirationDate = licenseExpirationDate;
		FirstUseDate = firstUseDate;
		LastUseDate = lastUseDate;
		DayUsageCount = usageCount;
		LicenseState = licenseState;
		// Taken from the shared parser instance when this object is constructed, not from any
		// constructor argument.
		EvaluationEndDate = LantariaProductInfoParser.Instance.EvaluationEndDate;
	}

	/// <summary>
	/// Year 1 is what default(DateTime) and DateTime.MinValue give, so an unset end date means "not
	/// an evaluation".
	/// </summary>
	public bool IsEvaluation()
	{
		return !(EvaluationEndDate.Year == 1);
	}
}
/// <summary>
/// Like LicenseNotFoundException, adds nothing and forwards each constructor to LicenseException.
/// </summary>
[Serializable]
public class LantariaLicenseException : LicenseException
{
	public LantariaLicenseException(System.Resources.ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args)
		: base(resourceManager, resourceKey, culture, args)
	{
	}

	public LantariaLicenseException(System.Resources.ResourceManager resourceManager, string resourceKey, params object[] args)
		: base(resourceManager, resourceKey, args)
	{
	}

	public LantariaLicenseException(Exception innerException, System.Resources.ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args)
		: base(innerException, resourceManager, resourceKey, culture, args)
	{
	}

	public LantariaLicenseException(Exception innerException, System.Resources.ResourceManager resourceManager, string resourceKey, params object[] args)
		: base(innerException, resourceManager, resourceKey, args)
	{
	}

	public LantariaLicenseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		: base(info, context)
	{
	}
}
