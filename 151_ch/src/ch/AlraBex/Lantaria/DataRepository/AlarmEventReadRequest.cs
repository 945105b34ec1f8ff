/*
 * Builds the SQL for reading alarm events by extending EventsQueryBuilder against the alarm events
 * table with support for a severity filter. A severity constraint is turned into a parenthesised
 * OR of parameter placeholders. An empty severity list, or a filter without any alarm entity,
 * marks the query as having no results. All other constraints go to the base builder.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataRepository
{
	internal class AlarmEventReadRequest : EventsQueryBuilder
	{
		#region ctor

		public AlarmEventReadRequest(IRowParser parser)
			: base (parser, AlarmEventsTableDefinition.Instance)
		{
		}

		#endregion

		#region overrides

		protected override bool IsSupportedConstraint(IEventFilterConstraint constraint)
		{
				return constraint is SeverityConstraint ||
					base.IsSupportedConstraint (constraint);
		}

		/// <summary>
		/// A severity constraint with null or empty Levels can match no row, so it reports a
		/// no-result query. Other constraints are judged by the base class.
		/// </summary>
		protected override bool IsNoResultQuery(IEventFilterConstraint constraint)
		{
			if(!(constraint is SeverityConstraint l_SeverityFilter))
			{
				return base.IsNoResultQuery (constraint);
			}
			return l_SeverityFilter.Levels == null ||
				!l_SeverityFilter.Levels.Any ();
		}

		protected override string GetWhereSubClause(IEventFilterConstraint constraint)
		{
			if(constraint is SeverityConstraint l_SeverityConstraint)
			{
				return this.GetSeveritySubClause (l_SeverityConstraint);
			}

			return base.GetWhereSubClause (constraint);
		}

		/// <summary>
		/// Without at least one alarm entity in the filter, there is nothing to read from the alarm
		/// table.
		/// </summary>
		protected override bool IsNoResultQuery(EventFilterWrapper filter)
			=> !filter.Entities.Any (e => e.Type == LantariaEventType.Alarm);

		#endregion

		#region private methods

		private string GetSeveritySubClause(SeverityConstraint constraint)
		{
			if(constraint.Levels.Any ())
			{
				var l_ConstraintsCollection = new System.Collections.Generic.List<string> ();
				// Each requested level and its Negate() value are both matched, with duplicates
				// removed. For example, levels {X} where X.Negate() differs from X give "(? =
				// SEVERITY OR ? = SEVERITY)" with two severity parameters.
				foreach(var i_SeverityLevel in constraint.Levels.Concat (constraint.Levels.Select (l => l.Negate ())).Distinct ())
				{
					// The placeholders are positional, so each one is added in the same loop pass
					// as its parameter to keep the clause and Parameters in the same order.
					l_ConstraintsCollection.Add ("? = SEVERITY");
					// - create dedicated parameter
					this.Parameters.Add (new ParameterInformation (
						"severity",
						(int)i_SeverityLevel));
				}

				return
					"(" +
					string.Join (" OR ", l_ConstraintsCollection.ToArray ()) +
					")";
			}
			// When there are no levels, no sub-clause is produced.
			return null;

		}

		#endregion

	} // class AlarmEventReadRequest
} // namespace ch.AlraBex.Lantaria.DataRepository
