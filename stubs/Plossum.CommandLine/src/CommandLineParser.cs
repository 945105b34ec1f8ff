// Stands in for the Plossum command line library's parser: splits a command line, assigns option values to the annotated properties and reports errors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Plossum.CommandLine
{
	public static class CommandLine
	{
		public static string MergeArgs(string[] args)
		{
			return string.Join(" ", args.Select(a => a.IndexOfAny(new[] { ' ', '\t' }) >= 0 && !a.StartsWith("\"") ? "\"" + a + "\"" : a));
		}

		internal static List<string> Split(string commandLine)
		{
			List<string> tokens = new List<string>();
			StringBuilder current = new StringBuilder();
			bool quoted = false;
			bool hasToken = false;
			foreach (char c in commandLine ?? string.Empty)
			{
				if (c == '"')
				{
					quoted = !quoted;
					hasToken = true;
				}
				else if (char.IsWhiteSpace(c) && !quoted)
				{
					if (hasToken)
					{
						tokens.Add(current.ToString());
						current.Clear();
						hasToken = false;
					}
				}
				else
				{
					current.Append(c);
					hasToken = true;
				}
			}
			if (hasToken)
			{
				tokens.Add(current.ToString());
			}
			return tokens;
		}
	}

	public class ErrorInfo
	{
		internal ErrorInfo(string option, string message)
		{
			Option = option;
			Message = message;
		}

		public string Option { get; }

		public string Message { get; }
	}

	public class OptionInfo
	{
		internal OptionInfo(CommandLineOptionAttribute attribute, PropertyInfo property)
		{
			Name = attribute.Name ?? property.Name.ToLowerInvariant();
			Aliases = (attribute.Aliases ?? string.Empty).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			Description = attribute.Description;
			MinOccurs = attribute.MinOccurs;
			MaxOccurs = attribute.MaxOccurs;
			GroupId = attribute.GroupId;
			Property = property;
		}

		public string Name { get; }

		public IEnumerable<string> Aliases { get; }

		public string Description { get; }

		internal int MinOccurs { get; }

		internal int MaxOccurs { get; }

		internal string GroupId { get; }

		internal PropertyInfo Property { get; }

		internal bool Matches(string name)
		{
			return string.Equals(Name, name, StringComparison.OrdinalIgnoreCase) || Aliases.Any(a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase));
		}
	}

	public class UsageInfo
	{
		internal UsageInfo(IEnumerable<OptionInfo> options)
		{
			Options = options.ToList();
		}

		public IEnumerable<OptionInfo> Options { get; }
	}

	public class CommandLineParser
	{
		private readonly object m_optionsObject;

		private readonly List<OptionInfo> m_options;

		private readonly OptionStyles m_styles;

		private readonly List<CommandLineOptionGroupAttribute> m_groups;

		private readonly List<ErrorInfo> m_errors = new List<ErrorInfo>();

		private readonly List<string> m_remainingArguments = new List<string>();

		public CommandLineParser(object optionsObject)
		{
			m_optionsObject = optionsObject ?? throw new ArgumentNullException(nameof(optionsObject));
			Type type = optionsObject.GetType();
			m_styles = type.GetCustomAttribute<CommandLineManagerAttribute>()?.EnabledOptionStyles ?? (OptionStyles.Windows | OptionStyles.ShortUnix | OptionStyles.LongUnix);
			m_options = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Select(p => new { Property = p, Attribute = p.GetCustomAttribute<CommandLineOptionAttribute>() })
				.Where(p => p.Attribute != null)
				.Select(p => new OptionInfo(p.Attribute, p.Property))
				.ToList();
			m_groups = type.GetCustomAttributes<CommandLineOptionGroupAttribute>().ToList();
			UsageInfo = new UsageInfo(m_options);
		}

		public UsageInfo UsageInfo { get; }

		public bool HasErrors => m_errors.Count > 0;

		public IEnumerable<ErrorInfo> Errors => m_errors;

		public IEnumerable<string> RemainingArguments => m_remainingArguments;

		public void Parse(string commandLine, bool containsExecutable)
		{
			m_errors.Clear();
			m_remainingArguments.Clear();
			List<string> tokens = CommandLine.Split(commandLine);
			if (containsExecutable && tokens.Count > 0)
			{
				tokens.RemoveAt(0);
			}
			Dictionary<OptionInfo, int> occurrences = m_options.ToDictionary(o => o, o => 0);
			for (int i = 0; i < tokens.Count; i++)
			{
				string token = tokens[i];
				if (token.Length < 2 || !IsOption(token))
				{
					m_remainingArguments.Add(token);
					continue;
				}
				string body = token.TrimStart('-', '/');
				string value = null;
				int separator = body.IndexOfAny(new[] { '=', ':' });
				if (separator > 0 && m_options.Any(o => o.Matches(body.Substring(0, separator))))
				{
					value = body.Substring(separator + 1);
					body = body.Substring(0, separator);
				}
				OptionInfo option = m_options.FirstOrDefault(o => o.Matches(body));
				if (option == null && (m_styles & OptionStyles.Group) != 0)
				{
					option = m_options.Where(o => body.StartsWith(o.Name, StringComparison.OrdinalIgnoreCase)).OrderByDescending(o => o.Name.Length).FirstOrDefault();
					if (option != null)
					{
						value = body.Substring(option.Name.Length);
					}
				}
				if (option == null)
				{
					m_errors.Add(new ErrorInfo(body, "Unknown option \"" + body + "\"."));
					continue;
				}
				if (string.IsNullOrEmpty(value) && option.Property.PropertyType != typeof(bool) && i + 1 < tokens.Count && !IsOption(tokens[i + 1]))
				{
					value = tokens[++i];
				}
				occurrences[option]++;
				if (option.MaxOccurs > 0 && occurrences[option] > option.MaxOccurs)
				{
					m_errors.Add(new ErrorInfo(option.Name, "Option \"" + option.Name + "\" may be specified at most " + option.MaxOccurs + " time(s)."));
					continue;
				}
				SetValue(option, value);
			}
			foreach (OptionInfo option in m_options.Where(o => occurrences[o] < o.MinOccurs))
			{
				m_errors.Add(new ErrorInfo(option.Name, "Missing required option \"" + option.Name + "\"."));
			}
			foreach (CommandLineOptionGroupAttribute group in m_groups.Where(g => g.Require == OptionGroupRequirement.ExactlyOne))
			{
				if (m_options.Count(o => o.GroupId == group.Id && occurrences[o] > 0) != 1)
				{
					m_errors.Add(new ErrorInfo(group.Id, "Exactly one option of the group \"" + (group.Name ?? group.Id) + "\" must be specified."));
				}
			}
		}

		private bool IsOption(string token)
		{
			return token.StartsWith("-") || (token.StartsWith("/") && (m_styles & OptionStyles.Windows) != 0);
		}

		private void SetValue(OptionInfo option, string value)
		{
			try
			{
				Type type = option.Property.PropertyType;
				object converted;
				if (type == typeof(bool))
				{
					converted = string.IsNullOrEmpty(value) || bool.Parse(value);
				}
				else if (type == typeof(string))
				{
					converted = value;
				}
				else
				{
					converted = Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, System.Globalization.CultureInfo.InvariantCulture);
				}
				option.Property.SetValue(m_optionsObject, converted);
			}
			catch (TargetInvocationException exception) when (exception.InnerException is InvalidOptionValueException)
			{
				m_errors.Add(new ErrorInfo(option.Name, "Invalid value for option \"" + option.Name + "\": " + exception.InnerException.Message));
			}
			catch (Exception exception) when (exception is FormatException || exception is InvalidCastException || exception is OverflowException)
			{
				m_errors.Add(new ErrorInfo(option.Name, "Invalid value for option \"" + option.Name + "\": " + exception.Message));
			}
		}
	}
}
