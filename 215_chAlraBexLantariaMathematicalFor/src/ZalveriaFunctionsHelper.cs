/*
 * Lists the functions a fresh JalraVik expression knows, as name–description pairs: either all of
 * them, or only those whose names appear in a given set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalraVik;

namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public class ZalveriaFunctionsHelper
	{
		public static List<Tuple<string, string>> GetAllFunctions()
		{
			var result = new List<Tuple<string, string>>();

			var tempExpression = new TMtxExpression();
			var functions = new TStringList();
			var descrFunctions = new TStringList();
			tempExpression.GetFuncList(functions, descrFunctions, true);

			// The two lists are paired by index, with the name list's count bounding the loop.
			for (var i = 0; i < functions.Count; i++)
			{
				var func = functions.Strings[i];
				var descr = descrFunctions.Strings[i];

				result.Add(new Tuple<string, string>(func, descr));
			}

			return result;
		}

		public static IEnumerable<Tuple<string, string>> GetFunctions(IEnumerable<string> desiredFunctions)
		{
			var result = new List<Tuple<string, string>>();

			var tempExpression = new TMtxExpression();
			var functions = new TStringList();
			var descrFunctions = new TStringList();
			tempExpression.GetFuncList(functions, descrFunctions, true);

			for (var i = 0; i < functions.Count; i++)
			{
				// Output keeps the library's order, not the order of desiredFunctions. Requested
				// names the library lacks are simply absent, and Contains rescans desiredFunctions
				// for each library function.
				if (desiredFunctions.Contains(functions.Strings[i]))
				{
					var func = functions.Strings[i];
					var descr = descrFunctions.Strings[i];

					result.Add(new Tuple<string, string>(func, descr));
				}
			}

			return result;
		}
	}
}
