/*
 * Defines the formula input node, which holds an optional settings child and a color, and is
 * persisted as an "Expression" element. The persistence definition ties the Settings and Color
 * properties to the GetValue/SetValue store, and the id-taking constructor is the factory used
 * when loading. Validation adds two activation-error rules on top of the base rule set. The node
 * always joins the DataStorage view and exposes only its settings as a child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula
{
	[LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.Formula_Input))]
	public class FormulaInput : ConfigurationNode
	{
		#region persistance

		/// <summary>
		/// Registers two properties by name, rebuilds instances through the Guid constructor, and
		/// chains the base ConfigurationNode definition so inherited properties are persisted as
		/// well.
		/// </summary>
		public static readonly PersistedElementDefinition<ConfigurationNode> PersistanceDefinition = new(
			"Expression",
			new IPropertyDefinition[]
			{
				new ObjectDefinition<FormulaInput, FormulaInputSettings>("Settings", n => n.Settings, (n, v) => n.Settings = v),
				new ObjectDefinition<FormulaInput, Color>("Color", n => n.Color, (n, v) => n.Color = v),
			},
			id => new FormulaInput(id),
			ConfigurationNode.PersistanceDefinition
		);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion

		protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.FormulaInput;

		/// <summary>
		/// Read-only here: the "Parent" value is only read from the node's store, never set by this
		/// class.
		/// </summary>
		public ConditionFormula? Parent => GetValue<ConditionFormula?>("Parent");

		[LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.FormulaInputSettings))]
		public FormulaInputSettings? Settings
		{
			get => GetValue<FormulaInputSettings?>("Settings");
			set => SetValue(value, "Settings");
		}

		public Color Color
		{
			get => GetValue<Color>("Color");
			set => SetValue(value, "Color");
		}

		public FormulaInput(Guid id) : base(id)
		{
		}

		public FormulaInput()
		{
		}

		/// <summary>
		/// Both rules fail at activation level: Settings must not be null, and Color must differ
		/// from default(Color), so an unset color blocks activation. The base rules are kept by
		/// passing them to the new set.
		/// </summary>
		public override ValidationRuleSet GetValidationRules()
		{
			var baseRules = base.GetValidationRules();

			List<IValidationRule> rules = new List<IValidationRule>
			{
				new IsNotNullValidationRule<FormulaInput, FormulaInputSettings>(ValidationResultLevel.ActivationError, n => n.Settings),
				new NotEqualsConstantValidationRule<FormulaInput, Color>(ValidationResultLevel.ActivationError, t => t.Color, default(Color)),
			};

			return new ValidationRuleSet(GetType(), rules, baseRules);
		}

		public override void GetViews(List<ConfigurationView> views)
		{
			base.GetViews(views);
			views.Add(ConfigurationView.DataStorage);
		}

		/// <summary>
		/// Only Settings is reported as a child, and only when set; base.GetChildren is not called.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			if (Settings != null)
			{
				children.Add(Settings);
			}
		}

		protected override bool IsInView(ConfigurationView view)
		{
			// Makes the node visible in DataStorage on top of whatever views the base already
			// accepts, matching what GetViews adds.
			return base.IsInView(view) || view.Equals(ConfigurationView.DataStorage);
		}
	}
}
