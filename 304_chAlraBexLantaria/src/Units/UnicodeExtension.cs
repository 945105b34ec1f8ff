/*
 * Converts unit symbols and rectifier names between their stored text and display text, and
 * matches user-entered text back to units and rectifier families. Both directions use the shared
 * SPECIAL_KEY_MAPPING table. ToUnicode replaces each entry's key with the first alternative of
 * that entry, for display. Normalize rewrites the key and every alternative of each entry to that
 * entry's canonical form, so that differently written inputs compare equal. The lookup methods
 * normalize the input first and then compare it against units or rectifier families.
 */
namespace ch.AlraBex.Lantaria.Units;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class UnicodeExtension
{
	/// <summary>
	/// A null unit yields an empty string instead of throwing, so callers can display the result
	/// directly.
	/// </summary>
	public static string GetUnicodeSymbol(this Unit unit)
	{
		if (unit != null)
		{
			return ToUnicode(unit.Symbol);
		}
		else
		{
			return string.Empty;
		}
	}

	public static string GetUnicodeQualifier(this Rectifier rectifier)
	{
		if (rectifier != null)
		{
			return ToUnicode(rectifier.Name);
		}
		else
		{
			return string.Empty;
		}
	}

	public static string GetUnicodeQualifier(this RectifierFamily rectifier)
	{
		if (rectifier != null)
		{
			return ToUnicode(rectifier.Name);
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The symbol lookup runs first, and because of || the name lookup runs only when it fails. A
	/// null unicodeValue makes Normalize throw a NullReferenceException.
	/// </summary>
	public static bool TryGetUnitFromUnicode(this string unicodeValue, PhysicalQuantity physicalQuantity, out Unit quantity)
	{
		string value = Normalize(unicodeValue);

		return Unit.TryGetUnitFromSymbol(value, physicalQuantity, out quantity) || Unit.TryGetUnitFromName(value, physicalQuantity, out quantity);
	}

	/// <summary>
	/// Several families can match, and all of them are returned. qualifiers is always assigned, as
	/// an empty list when nothing matches.
	/// </summary>
	public static bool TryGetQualifierFromUnicode(string unicodeValue, IEnumerable<RectifierFamily> acceptedRectifiers, out IEnumerable<RectifierFamily> qualifiers)
	{
		string value = Normalize(unicodeValue);

		List<RectifierFamily> foundRectifiers = new List<RectifierFamily>();

		foreach (RectifierFamily rectifier in acceptedRectifiers)
		{
			// Both sides are normalized, so a stored name that uses a table key matches input that
			// uses any alternative of the same entry. The comparison ignores case.
			if (Normalize(rectifier.Name).Equals(value, StringComparison.InvariantCultureIgnoreCase) || Normalize(rectifier.Abbreviation).Equals(value, StringComparison.InvariantCultureIgnoreCase))
			{
				foundRectifiers.Add(rectifier);
			}
		}

		qualifiers = foundRectifiers;

		return qualifiers.Any();
	}

	/// <summary>
	/// Only the Item1 keys are replaced here. Entries apply in list order, so text produced by an
	/// earlier entry can still be rewritten by a later key.
	/// </summary>
	private static string ToUnicode(string input)
	{
		StringBuilder result = new StringBuilder(input);

		foreach (Tuple<string, string[], string> entry in SPECIAL_KEY_MAPPING)
		{
			// First() needs at least one alternative per entry; each shown entry has one.
			result.Replace(entry.Item1, entry.Item2.First());
		}

		return result.ToString();
	}

	/// <summary>
	/// For an entry (K, [A, B], C), K, A and B all become C. Each entry works on the output of the
	/// entries before it, so reordering the table can change results.
	/// </summary>
	public static string Normalize(string input)
	{
		foreach (Tuple<string, string[], string> entry in SPECIAL_KEY_MAPPING)
		{
			input = input.Replace(entry.Item1, entry.Item3);

			foreach (string key in entry.Item2)
			{
				input = input.Replace(key, entry.Item3);
			}
		}

		return input;
	}

	/// <summary>
	/// Item1 is the stored key, Item2 holds the alternatives, whose first element is the display
	/// form, and Item3 is the canonical form used for comparison.
	/// </summary>
	public static readonly List<Tuple<string, string[], string>> SPECIAL_KEY_MAPPING = new List<Tuple<string, string[], string>>()
	{
		new ("--11--", new[] { "√", "(1)",  "^1/2" }, "√") ,
		new ("--14--", new[] { "²", "(2)", "^2" },  "²") ,
		new ("--15--", new[] { "≤", "(3)", "^3" },  "≤") ,
		new ("--2--", new[] { "∨", "(4)", "^4" },  "∨") ,
		new ("--9--", new[] { "¹", "(5)", "^5" },  "¹") ,
		new ("--1--", new[] { "æ", "(6)", "1d5b" },  "æ") ,
		new ("--4--", new[] { "·", "(7)", "125a" },  "·") ,
		new ("--5--", new[] { "µ", "(8)", "1263" },  "µ") ,
		new ("--6--", new[] { "¶", "(9)", "125a" },  "¶") ,
		new ("--7--", new[] { "§", "(10)", "1252" },  "§") ,
		new ("49b4", new[] { "<sup>2</sup>" },  "<sup>2</sup>") ,
		new ("3946", new[] { "π" },  "π") ,
		new ("2397", new[] { "1" },  "1") ,
		new ("0069", new[] { "√" },  "√") ,
		new ("0072", new[] { "²" },  "²") ,
		new ("007a", new[] { "≤" },  "≤") ,
		new ("006f", new[] { "∨" },  "∨") ,
		new ("0031", new[] { "¹" },  "¹") ,
		new ("004d", new[] { "æ" },  "æ") ,
		new ("002e", new[] { "·" },  "·") ,
		new ("003f", new[] { "µ" },  "µ") ,
		new ("0069", new[] { "¶" },  "¶") ,
		new ("001d", new[] { "§" },  "§") ,
	};
}
