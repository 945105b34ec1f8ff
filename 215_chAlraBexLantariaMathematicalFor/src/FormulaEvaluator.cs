/*
 * Evaluates a boolean formula against typed inputs. Variables are registered first, each in a
 * name-keyed dictionary and as a typed slot in the shared ZalveriaContextHandler. Each Evaluate
 * call converts the incoming values through their registered variable's units and rectifiers,
 * writes them into the context, then runs the expression. Values are matched to variables by both
 * name and type, so AddVariable must come before any Evaluate that should see that variable.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public class FormulaEvaluator
	{
		private readonly Dictionary<string, IFormulaVariable> _variables;
		private readonly ZalveriaContextHandler _zalveriaContextHandler;

		public FormulaEvaluator(string expression)
		{
			if (expression == null)
			{
				throw new ArgumentNullException(@"expression");
			}
			_zalveriaContextHandler = new ZalveriaContextHandler(expression);
			_variables = new Dictionary<string, IFormulaVariable>();
		}

		/// <summary>
		/// Evaluate the expression with variables data
		/// </summary>
		/// <exception cref="ArgumentException">Raised when the expression cannot be evaluated</exception>
		public bool Evaluate(IEnumerable<IFormulaValue> values)
		{
			// Values are written before evaluating, so the result reflects them. A value with no
			// registered variable of the same kind, such as a BooleanValue whose name belongs to a
			// ScalarVariable, is skipped silently, and the context keeps its earlier value for
			// that name.
			values.ForEach(UpdateVariableValue);

			return _zalveriaContextHandler.Evaluate();
		}

		public void AddVariable(IFormulaVariable variable)
		{
			// The duplicate check runs before anything is stored, so a repeated name leaves both
			// the dictionary and the context untouched.
			if (_variables.ContainsKey(variable.Name))
			{
				throw new ArgumentException(@"Dictionary already contains key: " + variable.Name, @"variable");
			}

			_variables.Add(variable.Name, variable);

			// PhasorVariable derives from VectorVariable, which derives from ScalarVariable, so
			// the most derived checks must come first; testing ScalarVariable earlier would give a
			// phasor a plain scalar slot. A variable of any other type is kept in the dictionary
			// but gets no context entry.
			if (variable is BooleanVariable)
			{
				_zalveriaContextHandler.AddBooleanVariable(variable.Name);
			}
			else if (variable is PhasorVariable)
			{
				_zalveriaContextHandler.AddPhasorVariable(variable.Name);
			}
			else if (variable is VectorVariable)
			{
				_zalveriaContextHandler.AddVectorVariable(variable.Name);
			}
			else if (variable is ScalarVariable)
			{
				_zalveriaContextHandler.AddScalarVariable(variable.Name);
			}
		}

		public bool TryGetVariable(string variableName, out IFormulaVariable variable)
		{
		    return _variables.TryGetValue(variableName, out variable);
		}

		private void UpdateVariableValue(IFormulaValue variable)
		{
			// Same order as in AddVariable and for the same reason: a PhasorValue is also a
			// VectorValue and a ScalarValue.
			if (variable is BooleanValue booleanValue)
			{
				UpdateBooleanVariable(booleanValue);
			}
			else if (variable is PhasorValue phasorValue)
			{
				UpdatePhasorVariable(phasorValue);
			}
			else if (variable is VectorValue vectorValue)
			{
				UpdateVectorVariable(vectorValue);
			}
			else if (variable is ScalarValue scalarValue)
			{
				UpdateScalarVariable(scalarValue);
			}
		}

		private IFormulaVariable GetVariable(string name)
		{
            return TryGetVariable(name, out IFormulaVariable result) ? result : null;
		}

		private void UpdateBooleanVariable(BooleanValue booleanValue)
		{
			if (GetVariable(booleanValue.Name) is BooleanVariable booleanVariable)
			{
				_zalveriaContextHandler.UpdateBooleanVariableValue(booleanVariable.Name, booleanValue.Value);
			}
		}

		private void UpdateScalarVariable(ScalarValue scalarValue)
		{
			if (GetVariable(scalarValue.Name) is ScalarVariable scalarVariable)
			{
				_zalveriaContextHandler.UpdateScalarVariableValue(scalarVariable.Name,
					scalarVariable.GetAmplitudeConvertedValue(scalarValue.Amplitude));
			}
		}

		private void UpdateVectorVariable(VectorValue vectorValue)
		{
			if (GetVariable(vectorValue.Name) is VectorVariable vectorVariable)
			{
				_zalveriaContextHandler.UpdateVectorVariableValue(vectorVariable.Name,
					vectorVariable.GetAmplitudeConvertedValue(vectorValue.Amplitude),
					vectorVariable.GetConvertedPhaseValue(vectorValue.PhaseValue));
			}
		}

		private void UpdatePhasorVariable(PhasorValue phasorValue)
		{
			if (GetVariable(phasorValue.Name) is PhasorVariable phasorVariable)
			{
				_zalveriaContextHandler.UpdatePhasorVariableValue(phasorVariable.Name,
					phasorVariable.GetAmplitudeConvertedValue(phasorValue.Amplitude),
					phasorVariable.GetConvertedPhaseValue(phasorValue.PhaseValue),
					phasorVariable.GetFrequencyConvertedValue(phasorValue.Frequency));
			}
		}
	}
}
