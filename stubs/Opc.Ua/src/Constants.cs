// Stands in for the OPC UA stack's well-known identifiers and constants (ObjectIds, Attributes, Namespaces, Utils).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Opc.Ua
{
	public static class Namespaces
	{
		public const string OpcUa = "http://opcfoundation.org/UA/";

		public const string OpcUaXsd = "http://opcfoundation.org/UA/2008/02/Types.xsd";

		public const string OpcBinarySchema = "http://opcfoundation.org/BinarySchema/";

		public const string OpcUaConfig = "http://opcfoundation.org/UA/SDK/Configuration.xsd";

		public const string OpcUaSdkConfiguration = OpcUaConfig;
	}

	public static class Attributes
	{
		public const uint NodeId = 1;

		public const uint NodeClass = 2;

		public const uint BrowseName = 3;

		public const uint DisplayName = 4;

		public const uint Description = 5;

		public const uint Value = 13;

		public const uint DataType = 14;

		public const uint ValueRank = 15;

		public const uint AccessLevel = 17;

		public const uint UserAccessLevel = 18;

		public const uint Historizing = 20;

		public const uint DataTypeDefinition = 23;
	}

	public static class AccessLevels
	{
		public const byte None = 0;

		public const byte CurrentRead = 1;

		public const byte CurrentWrite = 2;

		public const byte CurrentReadOrWrite = 3;

		public const byte HistoryRead = 4;

		public const byte HistoryWrite = 8;
	}

	public static class ValueRanks
	{
		public const int ScalarOrOneDimension = -3;

		public const int Any = -2;

		public const int Scalar = -1;

		public const int OneOrMoreDimensions = 0;

		public const int OneDimension = 1;

		public const int TwoDimensions = 2;
	}

	public static class BrowseNames
	{
		public const string DefaultBinary = "Default Binary";

		public const string DefaultXml = "Default XML";

		public const string EnumStrings = "EnumStrings";

		public const string EnumValues = "EnumValues";

		public const string OptionSetValues = "OptionSetValues";

		public const string EURange = "EURange";

		public const string EngineeringUnits = "EngineeringUnits";

		public const string InstrumentRange = "InstrumentRange";

		public const string AddRole = "AddRole";

		public const string RemoveRole = "RemoveRole";

		public const string Identities = "Identities";

		public const string Applications = "Applications";

		public const string ApplicationsExclude = "ApplicationsExclude";

		public const string Endpoints = "Endpoints";

		public const string EndpointsExclude = "EndpointsExclude";

		public const string AddIdentity = "AddIdentity";

		public const string RemoveIdentity = "RemoveIdentity";

		public const string AddApplication = "AddApplication";

		public const string RemoveApplication = "RemoveApplication";

		public const string AddEndpoint = "AddEndpoint";

		public const string RemoveEndpoint = "RemoveEndpoint";
	}

	public static class SecurityPolicies
	{
		public const string BaseUri = "http://opcfoundation.org/UA/SecurityPolicy#";

		public const string None = BaseUri + "None";

		public const string Basic256Sha256 = BaseUri + "Basic256Sha256";

		public const string Aes128_Sha256_RsaOaep = BaseUri + "Aes128_Sha256_RsaOaep";

		public const string Aes256_Sha256_RsaPss = BaseUri + "Aes256_Sha256_RsaPss";

		public static ServerSecurityPolicyCollection Add(ServerSecurityPolicyCollection policies, MessageSecurityMode securityMode, string policyUri)
		{
			if (policies == null)
			{
				policies = new ServerSecurityPolicyCollection();
			}
			policies.Add(new ServerSecurityPolicy
			{
				SecurityMode = securityMode,
				SecurityPolicyUri = policyUri
			});
			return policies;
		}
	}

	public static class ObjectIds
	{
		public static readonly NodeId RootFolder = new NodeId(84u);

		public static readonly NodeId ObjectsFolder = new NodeId(85u);

		public static readonly NodeId TypesFolder = new NodeId(86u);

		public static readonly NodeId ViewsFolder = new NodeId(87u);

		public static readonly NodeId Server = new NodeId(2253u);

		public static readonly NodeId ModellingRule_Mandatory = new NodeId(78u);

		public static readonly NodeId ModellingRule_Optional = new NodeId(80u);

		public static readonly NodeId ModellingRule_ExposesItsArray = new NodeId(83u);

		public static readonly NodeId ModellingRule_OptionalPlaceholder = new NodeId(11508u);

		public static readonly NodeId ModellingRule_MandatoryPlaceholder = new NodeId(11510u);

		public static readonly NodeId Server_ServerCapabilities_ModellingRules = new NodeId(2999u);

		public static readonly NodeId Server_ServerCapabilities_RoleSet = new NodeId(15606u);

		public static readonly NodeId WellKnownRole_Anonymous = new NodeId(15644u);

		public static readonly NodeId WellKnownRole_AuthenticatedUser = new NodeId(15656u);

		public static readonly NodeId WellKnownRole_Observer = new NodeId(15668u);

		public static readonly NodeId WellKnownRole_Operator = new NodeId(15680u);

		public static readonly NodeId WellKnownRole_Engineer = new NodeId(16036u);

		public static readonly NodeId WellKnownRole_Supervisor = new NodeId(15692u);

		public static readonly NodeId WellKnownRole_ConfigureAdmin = new NodeId(15716u);

		public static readonly NodeId WellKnownRole_SecurityAdmin = new NodeId(15704u);
	}

	public static class ObjectTypeIds
	{
		public static readonly NodeId BaseObjectType = new NodeId(58u);

		public static readonly NodeId FolderType = new NodeId(61u);

		public static readonly NodeId RoleType = new NodeId(15620u);

		public static readonly NodeId ServerType = new NodeId(2004u);

		public static readonly NodeId DataTypeEncodingType = new NodeId(76u);
	}

	public static class VariableTypeIds
	{
		public static readonly NodeId BaseVariableType = new NodeId(62u);

		public static readonly NodeId BaseDataVariableType = new NodeId(63u);

		public static readonly NodeId PropertyType = new NodeId(68u);

		public static readonly NodeId DataItemType = new NodeId(2365u);

		public static readonly NodeId AnalogItemType = new NodeId(2368u);

		public static readonly NodeId ArrayItemType = new NodeId(12021u);
	}

	public static class ReferenceTypeIds
	{
		public static readonly NodeId References = new NodeId(31u);

		public static readonly NodeId HierarchicalReferences = new NodeId(33u);

		public static readonly NodeId Organizes = new NodeId(35u);

		public static readonly NodeId HasEventSource = new NodeId(36u);

		public static readonly NodeId HasModellingRule = new NodeId(37u);

		public static readonly NodeId HasEncoding = new NodeId(38u);

		public static readonly NodeId HasDescription = new NodeId(39u);

		public static readonly NodeId HasTypeDefinition = new NodeId(40u);

		public static readonly NodeId HasSubtype = new NodeId(45u);

		public static readonly NodeId HasProperty = new NodeId(46u);

		public static readonly NodeId HasComponent = new NodeId(47u);

		public static readonly NodeId HasNotifier = new NodeId(48u);
	}

	public static class DataTypeIds
	{
		public static readonly NodeId BaseDataType = new NodeId(24u);

		public static readonly NodeId Boolean = new NodeId(1u);

		public static readonly NodeId Int32 = new NodeId(6u);

		public static readonly NodeId UInt32 = new NodeId(7u);

		public static readonly NodeId Float = new NodeId(10u);

		public static readonly NodeId Double = new NodeId(11u);

		public static readonly NodeId String = new NodeId(12u);

		public static readonly NodeId DateTime = new NodeId(13u);

		public static readonly NodeId LocalizedText = new NodeId(21u);

		public static readonly NodeId Structure = new NodeId(22u);

		public static readonly NodeId Number = new NodeId(26u);

		public static readonly NodeId Integer = new NodeId(27u);

		public static readonly NodeId UInteger = new NodeId(28u);

		public static readonly NodeId Enumeration = new NodeId(29u);

		public static readonly NodeId Range = new NodeId(884u);

		public static readonly NodeId EUInformation = new NodeId(887u);

		public static readonly NodeId OptionSet = new NodeId(12755u);

		public static readonly NodeId EnumValueType = new NodeId(7594u);
	}

	public static partial class Utils
	{
		public static class TraceMasks
		{
			public const int None = 0;

			public const int Error = 1;

			public const int Information = 2;

			public const int StackTrace = 4;

			public const int Service = 8;

			public const int ServiceDetail = 16;

			public const int Operation = 32;

			public const int OperationDetail = 64;

			public const int StartStop = 128;

			public const int ExternalSystem = 256;

			public const int Security = 512;

			public const int All = 0x3FF;
		}

		private static int _traceMasks = TraceMasks.Error | TraceMasks.StartStop | TraceMasks.Security;

		private static string _traceFile;

		private static readonly object _traceLock = new object();

		public static void SetTraceOutput(string filePath, int masks)
		{
			lock (_traceLock)
			{
				_traceFile = filePath;
				_traceMasks = masks;
			}
		}

		public static void Trace(string format, params object[] args)
		{
			Trace(TraceMasks.Information, format, args);
		}

		public static void Trace(int traceMask, string format, params object[] args)
		{
			if ((traceMask & _traceMasks) == 0 && traceMask != TraceMasks.Error)
			{
				return;
			}
			string message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
			WriteTrace(message);
		}

		public static void Trace(Exception e, string format, params object[] args)
		{
			string message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
			WriteTrace(message + " " + e);
		}

		private static void WriteTrace(string message)
		{
			string line = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + message;
			System.Diagnostics.Trace.WriteLine(line);
			lock (_traceLock)
			{
				if (string.IsNullOrEmpty(_traceFile))
				{
					return;
				}
				try
				{
					string directory = Path.GetDirectoryName(_traceFile);
					if (!string.IsNullOrEmpty(directory))
					{
						Directory.CreateDirectory(directory);
					}
					File.AppendAllText(_traceFile, line + Environment.NewLine);
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
		}

		public static string Format(string text, params object[] args)
		{
			if (args == null || args.Length == 0)
			{
				return text;
			}
			return string.Format(CultureInfo.InvariantCulture, text, args);
		}

		public static string ToString(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static Uri ParseUri(string uri)
		{
			if (Uri.TryCreate(uri, UriKind.Absolute, out Uri result))
			{
				return result;
			}
			return null;
		}

		public static void SilentDispose(object objectToDispose)
		{
			try
			{
				(objectToDispose as IDisposable)?.Dispose();
			}
			catch (Exception)
			{
			}
		}

		public static string GetAssemblySoftwareVersion()
		{
			return typeof(Utils).Assembly.GetName().Version.ToString(3);
		}

		public static string GetAssemblyBuildNumber()
		{
			return typeof(Utils).Assembly.GetName().Version.Revision.ToString(CultureInfo.InvariantCulture);
		}

		public static DateTime GetAssemblyTimestamp()
		{
			try
			{
				return File.GetLastWriteTimeUtc(typeof(Utils).Assembly.Location);
			}
			catch (Exception)
			{
				return DateTime.MinValue;
			}
		}

		public static string ReplaceSpecialFolderNames(string input)
		{
			if (string.IsNullOrEmpty(input) || input[0] != '%')
			{
				return input;
			}
			int end = input.IndexOf('%', 1);
			if (end < 0)
			{
				return input;
			}
			string name = input.Substring(1, end - 1);
			string rest = input.Substring(end + 1).Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar);
			if (Enum.TryParse(name, true, out Environment.SpecialFolder folder))
			{
				return Path.Combine(Environment.GetFolderPath(folder), rest);
			}
			return input;
		}

		public static bool IsEqual(object value1, object value2)
		{
			return Variant.ValuesEqual(value1, value2);
		}

		public static T Clone<T>(T value)
		{
			return value;
		}
	}
}
