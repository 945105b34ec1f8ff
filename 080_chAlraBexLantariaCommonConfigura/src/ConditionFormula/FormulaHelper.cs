/*
 * Evaluates a formula expression as a boolean against the test values of its inputs. Each input
 * becomes a typed variable, named after the input, plus a value for it: phasor, vector or scalar
 * for static measurement data, boolean for a boolean test value. Variables are registered on a
 * FormulaEvaluator and values collected in input order, and the evaluator then computes the result
 * from that list.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData;
using ch.AlraBex.Lantaria.Mathematical.Formula;
using System.Collections.Generic;


namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula
{
  public static class FormulaHelper
  {
    public static bool Evaluate(string expression, IEnumerable<FormulaInput> inputs)
    {
      FormulaEvaluator formulaEvaluator = new FormulaEvaluator(expression);
      List<IFormulaValue> values = new List<IFormulaValue>();
      IFormulaValue formulaValue = null;
      IFormulaVariable variable = null;
      foreach (FormulaInput input in inputs)
      {
        switch (input.Settings.TestValue)
        {
          case Settings.TestValues.StaticDataTestValue staticDataTestValue:
            // Static test data is read with measurement-value settings; any other settings type
            // makes this cast throw InvalidCastException.
            MeasurementValueFormulaInputSettings settings = (MeasurementValueFormulaInputSettings)input.Settings;
            switch (staticDataTestValue.Value)
            {
              case PhasorData phasorData:
                // Each pair of slots gets the same value: the measurement unit, the qualifier, and
                // the owning formula's phase unit and frequency unit.
                PhasorVariable phasorVariable = new PhasorVariable(input.Name, 
                  settings.MeasurementUnit, settings.MeasurementUnit,
                  settings.MeasurementQualifier, settings.MeasurementQualifier,
                  input.Parent.PhaseUnit, input.Parent.PhaseUnit, input.Parent.FrequencyUnit, input.Parent.FrequencyUnit);
                formulaValue = new PhasorValue(phasorVariable, phasorData.Amplitude, phasorData.Phase,
                  phasorData.Frequency);
                variable = phasorVariable;
                break;
              case VectorData vectorData:
                VectorVariable vectorVariable = new VectorVariable(input.Name,
                  settings.MeasurementUnit, settings.MeasurementUnit,
                  settings.MeasurementQualifier, settings.MeasurementQualifier,
                  input.Parent.PhaseUnit, input.Parent.PhaseUnit);
                // Vectors use the same units as phasors, minus frequency, and carry amplitude and
                // phase.
                formulaValue = new VectorValue(vectorVariable, vectorData.Amplitude, vectorData.Phase);
                variable = vectorVariable;
                break;
              case ScalarData scalarData:
                ScalarVariable scalarVariable = new ScalarVariable(input.Name, settings.MeasurementUnit, settings.MeasurementUnit,
                  settings.MeasurementQualifier, settings.MeasurementQualifier);
                // A scalar carries only an amplitude, in the measurement unit and qualifier.
                formulaValue = new ScalarValue(scalarVariable, scalarData.Amplitude);
                variable = scalarVariable;
                break;
            }

            break;
          case BooleanTestValue booleanTestValue:
            variable = new BooleanVariable(input.Name);
            // The boolean variable has only a name; its value is paired with it by that input
            // name.
            formulaValue = new BooleanValue(input.Name, booleanTestValue.Value);
            break;
        }

        // Variables and values are added together per input, so the value list stays in the same
        // order as the registered variables.
        formulaEvaluator.AddVariable(variable);
        values.Add(formulaValue);
      }

      return formulaEvaluator.Evaluate(values);
    }
  }
}
