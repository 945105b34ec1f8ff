/*
 * Maps the BasicMath scalar table definition onto the database layer as a CSV transferable package
 * map. A single eagerly created instance builds the list of column names once in its private
 * constructor. The base class reaches the scalar table through TableDefinition and reads the
 * cached names through SelectFields.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.Common.Configuration.Encapsulation;
using ch.AlraBex.Lantaria.DataManagement.Datatypes;
using ch.AlraBex.Lantaria.DataRepository.BasicMath;
using ch.AlraBex.Lantaria.Datatypes.Database;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.BasicMath;
using ch.AlraBex.Lantaria.DataRepository.Datatypes.Encapsulation;
using ch.AlraBex.Lantaria.DataManagement.TransferableData;
using ch.AlraBex.Lantaria.Database;
using ch.AlraBex.Lantaria.DataManagement.Deployment;

namespace ch.AlraBex.Lantaria.DataManagement.Database.BasicMath
{
	#region TableDefinition Maps

	#region ScalarDataTableDefinitionDatabaseMap Definition

	sealed class BasicMathScalarDataTableDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		#region Private fields

		/// <summary>
		/// Created during type initialization, so any exception thrown while building the field
		/// list surfaces as a type initialization failure the first time the class is touched.
		/// </summary>
		private static readonly BasicMathScalarDataTableDefinitionDatabaseMap m_instance = new BasicMathScalarDataTableDefinitionDatabaseMap();

		/// <summary>
		/// private string, lest memory trash during query
		/// </summary>
		private readonly IEnumerable<string> m_selectFields;

		#endregion

		#region Constructors / Instance

		/// <summary>
		/// class constructor...:=)
		/// </summary>
		private BasicMathScalarDataTableDefinitionDatabaseMap()
		{
			// Each entry is keyed by its column's enum value, so the names come out ordered by
			// those numeric values rather than by the order they are written here. The collection
			// initializer calls Add, which throws on a duplicate key, so two columns sharing a
			// value would fail construction.
			var orderedFields = new SortedList<int, string>
				{
					{(int)BasicMathScalarDataTableDefinition.Column.DeviceId, BasicMathScalarDataTableDefinition.Column.DeviceId.ToString()},
					{(int)BasicMathScalarDataTableDefinition.Column.SensorSubUnitNumber, BasicMathScalarDataTableDefinition.Column.SensorSubUnitNumber.ToString()},
					{(int)BasicMathScalarDataTableDefinition.Column.BasicMathFunction, BasicMathScalarDataTableDefinition.Column.BasicMathFunction.ToString()},
					{(int)BasicMathScalarDataTableDefinition.Column.TimeBase, BasicMathScalarDataTableDefinition.Column.TimeBase.ToString()},
					{(int)BasicMathScalarDataTableDefinition.Column.TimeSpan, BasicMathScalarDataTableDefinition.Column.TimeSpan.ToString()},
					{(int)BasicMathScalarDataTableDefinition.Column.Counter, BasicMathScalarDataTableDefinition.Column.Counter.ToString()}
				};

			// Values is kept as the field list, so every query gets this same collection rather
			// than a newly built one.
			m_selectFields = orderedFields.Values;
		}

		public static BasicMathScalarDataTableDefinitionDatabaseMap Instance
		{
			get
			{
				return m_instance;
			}
		}

		#endregion

		#region Protected Members

		/// <summary>
		/// Gets the TableDefinition object on which the instance is mapping
		/// </summary>
		/// <returns>TableDefinition object</returns>
		protected override ITableDefinition TableDefinition
		{
			// Always the shared scalar table definition, which is the same instance the
			// initializer registers.
			get { return BasicMathScalarDataTableDefinition.Instance; }
		}

		#endregion

		#region IDatabaseMap implementation


		/// <summary>
		/// Select Fields Enumerator
		/// </summary>
		/// <returns>List of fields names already formated based on the database Engine
		/// in which The IDatabaseMap is </returns>
		public override IEnumerable<string> SelectFields
		{
			// Returns the cached names.
			get { return m_selectFields; }
		}


		#endregion
	}

	#endregion

	#endregion
}
