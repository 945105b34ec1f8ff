using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JalraVik;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal interface IJalraVikFunction
    {
        string FunctionName { get; }

        string FunctionDescription { get; }

        int FunctionArgNumber { get; }

        int FunctionArgNumberForHelp { get; }

        void Execute(TExprRec param);

        void Validate(TExprRec param);

        void Evaluate(TExprRec param);

        string PreprocessExpression(string expression, ref int uniqueFunctionIndex, IEnumerable<string> variables, Dictionary<string, ValueCache> valueCacheDictionary);

        void PrepareExecution(DateTime timestamp);

        DataFlags? FinishExecution();
    }
}
