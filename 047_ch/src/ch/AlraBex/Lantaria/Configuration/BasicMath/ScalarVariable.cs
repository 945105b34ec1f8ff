/*
 * A scalar variable that adds no persisted properties of its own and is stored as an
 * "XsdScalarVariable" element using the fields defined for StaticVariable.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath
{
	public class ScalarVariable:
		StaticVariable
	{

		public static readonly PersistedElementDefinition<ScalarVariable> PersistanceDefinition;

		#region Overrides of LantariaPersitedElement

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion

		#region Overrides of StaticVariable

		/// <summary>
		/// The copy carries only Name and TestValue; every other property keeps its default.
		/// </summary>
		public override StaticVariable Clone() => new ScalarVariable() { Name = this.Name, TestValue = this.TestValue };

		#endregion
		static ScalarVariable()
		{

			// An empty list, so all persisted data comes from the base definition passed below.
			var propertyDefinitions = new IPropertyDefinition<ScalarVariable>[]
			{
			};

            PersistanceDefinition = new PersistedElementDefinition<ScalarVariable>("XsdScalarVariable", propertyDefinitions, () => new ScalarVariable(), StaticVariable.PersistanceDefinition);
        }
	}
}
