using System;
using ch.AlraBex.Lantaria.Mathematical.Formula;
using Xunit;

namespace Lantaria.Tests
{
	public class FormulaTests
	{
		[Fact]
		public void BooleanFormulaFollowsTheValuesOfEachEvaluation()
		{
			var evaluator = new FormulaEvaluator("A and not B");
			evaluator.AddVariable(new BooleanVariable("A"));
			evaluator.AddVariable(new BooleanVariable("B"));

			Assert.True(evaluator.Evaluate(new[] { new BooleanValue("A", true), new BooleanValue("B", false) }));
			Assert.False(evaluator.Evaluate(new[] { new BooleanValue("A", true), new BooleanValue("B", true) }));
			Assert.Throws<ArgumentException>(() => evaluator.AddVariable(new BooleanVariable("A")));
		}
	}
}
