/*
 * Holds one JalraVik expression text and the variable context it is evaluated in, and serializes
 * every context access through one lock. The Add methods create variables with a value kind per
 * category, and the Update methods set them by name. Evaluate reads them by loading, compiling and
 * evaluating the context on each call, then calling ClearAll.
 */
using System;
using JalraVik;

namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	/// <summary>
	/// Wraps one JalraVik expression and its variable context; every access to the context goes
	/// through one lock, so callers on different threads can share an instance.
	/// </summary>
	public class ZalveriaContextHandler
	{
		private readonly TMtxExpression _evaluatorExpression;
		private readonly TExprContext _context;
		/// <summary>
		/// Add, Update and Evaluate all take this lock, so an update cannot land in the middle of a
		/// compile and evaluation.
		/// </summary>
		private readonly object _lock = new object();

		public ZalveriaContextHandler(string expression)
		{
			if (expression == null)
			{
				throw new ArgumentNullException(@"expression");
			}
			_evaluatorExpression = new TMtxExpression();
			_context = new TExprContext {Expression = expression};
		}

		public bool Evaluate()
		{
			try
			{
				lock (_lock)
				{
					// The context is reloaded and recompiled on every call, so values updated
					// since the last call are picked up. ClearAll runs only when evaluation
					// succeeds.
					_evaluatorExpression.LoadContext(_context);
					_evaluatorExpression.Compile();
					var result = _evaluatorExpression.EvaluateCompiled().BoolValue;
					_evaluatorExpression.ClearAll();
					return result;
				}
			}
			catch (EMtxParseError parseError)
			{
				// Parse errors and null references get the localized invalid-expression message.
				// Any other exception keeps its own message, and all of them keep the original as
				// the inner exception.
				throw new ArgumentException(Localization.Common.Formula.TheExpressionIsInvalid, parseError);
			}
			catch (NullReferenceException nullReferenceException)
			{
				throw new ArgumentException(Localization.Common.Formula.TheExpressionIsInvalid, nullReferenceException);
			}
			catch (Exception exception)
			{
				throw new ArgumentException(exception.Message, exception);
			}
		}

		public void AddBooleanVariable(string name)
		{
			lock (_lock)
			{
				var variable = _context.Variables.Add(name);
				variable.Value = new TValueRec();
				variable.Value.DefineBool();
			}
		}

		public void AddScalarVariable(string name)
		{
			lock (_lock)
			{
				var variable = _context.Variables.Add(name);
				variable.Value.DefineDouble();
			}
		}

		public void AddPhasorVariable(string name)
		{
			lock (_lock)
			{
				// No value kind is defined here; UpdatePhasorVariableValue later replaces the
				// whole value with a vector.
				_context.Variables.Add(name);
			}
		}

		public void AddVectorVariable(string name)
		{
			lock (_lock)
			{
				var variable = _context.Variables.Add(name);
				variable.Value.DefineComplex();
			}
		}

		public void UpdateBooleanVariableValue(string name, bool value)
		{
			lock (_lock)
			{
				var variable = _context.Variables.FindByName(name);
				if (variable != null)
				{
					variable.Value.BoolValue = value;
				}
			}
		}

		public void UpdateScalarVariableValue(string name, float amplitude)
		{
			lock (_lock)
			{
				var variable = _context.Variables.FindByName(name);
				if (variable != null)
				{
					variable.Value.DoubleValue = (double) amplitude;
				}
			}
		}

		public void UpdateVectorVariableValue(string name, float amplitude, float phase)
		{
			lock (_lock)
			{
				var variable = _context.Variables.FindByName(name);
				if (variable != null)
				{
					variable.Value.ComplexValue = CreateComplexValue(amplitude, phase);
				}
			}
		}

		public void UpdatePhasorVariableValue(string name, float amplitude, float phase, float frequency)
		{
			lock (_lock)
			{
				var variable = _context.Variables.FindByName(name);
				if (variable != null)
				{
					// The phasor becomes a three-element vector in a fixed order: for example,
					// amplitude 230, phase 0.5 and frequency 50 give [230, 0.5, 50].
					TVec values;
					JalraVik.Units.MtxVec.CreateIt(out values);
					values.Length = 3;
					values.Values[0] = amplitude;
					values.Values[1] = phase;
					values.Values[2] = frequency;
					var _phasorValue = new TVectorValue(values);
					variable.Value = _phasorValue;
				}
			}
		}

		private static TCplx CreateComplexValue(float amplitude, float phase)
		{
			// Converts polar form to rectangular form. Amplitude 2 with phase π/2 gives Re ≈ 0 and
			// Im 2; with phase 0 it gives Re 2 and Im 0.
			var unitVectorReal = amplitude*Math.Cos(phase);
			var unitVectorImaginary = amplitude*Math.Sin(phase);

			return new TCplx
			{
				Re = unitVectorReal,
				Im = unitVectorImaginary
			};
		}
	}
}
