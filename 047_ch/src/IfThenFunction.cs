/*
 * Implements a three-argument conditional for the JalraVik expression engine. Argument 0 is the
 * condition, arguments 1 and 2 are the values for true and false, and the chosen one is written to
 * param.Res. Execute, Validate and Evaluate all run ProcessIf, so validation already produces a
 * typed result. ProcessIf first checks that both branches share one value type, then turns the
 * condition into Args[0].BoolValue, then dispatches on the branch type to one If* helper that
 * defines Res with that type and fills it.
 */
using System;
using System.Collections.Generic;
using JalraVik;
using ch.AlraBex.Lantaria.Data.BasicMath;

/// <summary>
/// Derives from FunctionBase rather than CachedFunctionBase, so it keeps no value cache and never
/// sets ComputingAdditionalFlags.
/// </summary>
internal class IfThenFunction : FunctionBase
{
    public override string FunctionName
    {
        get
        {
            return StringTable.Get(30772);
        }
    }

    public override string FunctionDescription
    {
        get
        {
            return LantariaJalraVikFunctionsDescriptions.IfThen_Description;
        }
    }

    public override int FunctionArgNumber
    {
        get
        {
            // The three arguments are condition, value if true and value if false; the help count
            // is the same 3, unlike CachedFunctionBase, which shows one fewer.
            return 3;
        }
    }

    public override int FunctionArgNumberForHelp
    {
        get
        {
            return FunctionArgNumber;
        }
    }

    /// <summary>
    /// All three engine entry points share ProcessIf, so a type error is raised the same way at
    /// validation and at run time.
    /// </summary>
    public override void Execute(TExprRec param)
    {
        ProcessIf(param);
    }

    public override void Validate(TExprRec param)
    {
        ProcessIf(param);
    }

    public override void Evaluate(TExprRec param)
    {
        ProcessIf(param);
    }

    /// <summary>
    /// Returns the expression text unchanged, so no tag is inserted for this function.
    /// </summary>
    protected override string PreprocessExpression(string expression, ref int uniqueFunctionIndex, IEnumerable<string> variables)
    {
        return expression;
    }

    private void ProcessIf(TExprRec param)
    {
        // The branch check runs before the condition is looked at, so mismatched branch types
        // throw whatever the condition is. For example, an integer then-branch with a double
        // else-branch fails even though both are numeric.
        if (param.Args[1].ValueType != param.Args[2].ValueType)
        {
            throw new ArgumentException($"{StringTable.Get(32241)}{param.Args[1].ValueType}{StringTable.Get(29334)}{param.Args[2].ValueType}{StringTable.Get(29505)}");
        }
        // The condition is written into Args[0].BoolValue in place, and the If* helpers read it
        // later. A number is true when it does not equal zero: 2.5 and -1 give true, 0 and 0.0
        // give false, and NaN, not being equal to 0, gives true.
        if (param.Args[0].ValueType == TValueType.mvDouble)
        {
            param.Args[0].BoolValue = !param.Args[0].DoubleValue.Equals(0);
        }
        else if (param.Args[0].ValueType == TValueType.mvInteger)
        {
            param.Args[0].BoolValue = !param.Args[0].IntegerValue.Equals(0);
        }
        else if (param.Args[0].ValueType == TValueType.mvString)
        {
            // A string is lowercased and compared against two string-table entries; the first
            // entry gives true and the second gives false.
            if (param.Args[0].StringValue.ToLower().Equals(StringTable.Get(29466)))
            {
                param.Args[0].BoolValue = true;
            }
            else if (param.Args[0].StringValue.ToLower().Equals(StringTable.Get(29687)))
            {
                param.Args[0].BoolValue = false;
            }
        }
        else if (param.Args[0].ValueType != TValueType.mvBool)
        {
            // A condition that is not a double, integer, string or bool is rejected here; a bool
            // condition is used as it is.
            throw new ArgumentException(StringTable.Get(29659));
        }
        // The result type follows the branch type, which the check above made the same for both
        // branches.
        switch (param.Args[1].ValueType)
        {
            // Branch types not listed below fall through to here and return without defining
            // param.Res.
            default:
                return;
            case TValueType.mvBool:
                IfBool(param);
                return;
            case TValueType.mvInteger:
                IfInteger(param);
                return;
            case TValueType.mvDouble:
                IfDouble(param);
                return;
            case TValueType.mvComplex:
                IfComplex(param);
                return;
            case TValueType.mvVector:
                IfVector(param);
                return;
            case TValueType.mvMatrix:
                IfMatrix(param);
                return;
            case TValueType.mvIntVector:
                IfIntVector(param);
                return;
            case TValueType.mvIntMatrix:
                IfIntMatrix(param);
                return;
            case TValueType.mvBoolVector:
                IfBoolVector(param);
                return;
            case TValueType.mvBoolMatrix:
                IfBoolMatrix(param);
                return;
            case TValueType.mvString:
                IfString(param);
                return;
            case TValueType.mvCustomerType:
                IfCustomValue(param);
                return;
            case TValueType.mvRange:
                IfRange(param);
                return;
            // A branch without a value type is reported as an error instead of being skipped.
            case TValueType.mvNone:
                throw new ArgumentException(StringTable.Get(29581));
        }
    }

    private void IfDouble(TExprRec param)
    {
        param.Res.DefineDouble();
        // Scalar results are assigned directly from the chosen branch. For example, a true
        // condition with 3.0 and 7.0 gives 3.0.
        param.Res.DoubleValue = param.Args[0].BoolValue ? param.Args[1].DoubleValue : param.Args[2].DoubleValue;
    }

    private void IfBool(TExprRec param)
    {
        param.Res.DefineBool();
        param.Res.BoolValue = param.Args[0].BoolValue ? param.Args[1].BoolValue : param.Args[2].BoolValue;
    }

    private void IfInteger(TExprRec param)
    {
        param.Res.DefineInteger();
        param.Res.IntegerValue = param.Args[0].BoolValue ? param.Args[1].IntegerValue : param.Args[2].IntegerValue;
    }

    private void IfComplex(TExprRec param)
    {
        param.Res.DefineComplex();
        param.Res.ComplexValue = param.Args[0].BoolValue ? param.Args[1].ComplexValue : param.Args[2].ComplexValue;
    }

    private void IfVector(TExprRec param)
    {
        param.Res.DefineVector();
        // Vector and matrix results go through the Copy method of the value that DefineVector
        // prepared on Res, whereas scalar, string, custom and range results are assigned.
        param.Res.VectorValue.Copy(param.Args[0].BoolValue ? param.Args[1].VectorValue : param.Args[2].VectorValue);
    }

    private void IfMatrix(TExprRec param)
    {
        param.Res.DefineMatrix();
        param.Res.MatrixValue.Copy(param.Args[0].BoolValue ? param.Args[1].MatrixValue : param.Args[2].MatrixValue);
    }

    private void IfIntVector(TExprRec param)
    {
        param.Res.DefineIntVector();
        param.Res.IntVectorValue.Copy(param.Args[0].BoolValue ? param.Args[1].IntVectorValue : param.Args[2].IntVectorValue);
    }

    private void IfIntMatrix(TExprRec param)
    {
        param.Res.DefineIntMatrix();
        param.Res.IntMatrixValue.Copy(param.Args[0].BoolValue ? param.Args[1].IntMatrixValue : param.Args[2].IntMatrixValue);
    }

    private void IfBoolVector(TExprRec param)
    {
        param.Res.DefineBoolVector();
        param.Res.BoolVectorValue.Copy(param.Args[0].BoolValue ? param.Args[1].BoolVectorValue : param.Args[2].BoolVectorValue);
    }

    private void IfBoolMatrix(TExprRec param)
    {
        param.Res.DefineBoolMatrix();
        param.Res.BoolMatrixValue.Copy(param.Args[0].BoolValue ? param.Args[1].BoolMatrixValue : param.Args[2].BoolMatrixValue);
    }

    private void IfString(TExprRec param)
    {
        param.Res.DefineString();
        param.Res.StringValue = param.Args[0].BoolValue ? param.Args[1].StringValue : param.Args[2].StringValue;
    }

    private void IfCustomValue(TExprRec param)
    {
        param.Res.DefineCustomValue();
        param.Res.CustomValue = (param.Args[0].BoolValue ? param.Args[1].CustomValue : param.Args[2].CustomValue);
    }

    private void IfRange(TExprRec param)
    {
        param.Res.DefineRange();
        param.Res.Range = (param.Args[0].BoolValue ? param.Args[1].Range : param.Args[2].Range);
    }
}
