using System.Collections.Generic;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using Xunit;

namespace Lantaria.Tests
{
	public class WpfCommandTests
	{
		private sealed class Session : IWizardSession<List<string>>
		{
			public List<string> ModelToFill { get; set; } = new List<string>();

			public void Dispose()
			{
			}
		}

		private sealed class Step : WizardStepDescriptor<List<string>>
		{
			public Step(IEnumerable<WizardStepDescriptor<List<string>>> nextSteps, System.Func<IWizardSession<List<string>>, bool> canApply = null)
				: base(nextSteps, canApply)
			{
			}

			public override IList<WizardPageDescriptor<List<string>>> GetPages(IWizardSession<List<string>> wizardSession) => new List<WizardPageDescriptor<List<string>>>();
		}

		[Fact]
		public void WizardStepGoesToTheOneApplicableNextStep()
		{
			var empty = new Step(null, s => s.ModelToFill.Count == 0);
			var filled = new Step(null, s => s.ModelToFill.Count > 0);
			var first = new Step(new[] { empty, filled });
			var session = new Session();
			Assert.Same(empty, first.GetNextStep(session));
			session.ModelToFill.Add("x");
			Assert.Same(filled, first.GetNextStep(session));
			Assert.False(filled.HasNextSteps);
			Assert.Throws<System.InvalidOperationException>(() => filled.GetNextStep(session));
		}
	}
}
