using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Data
{
    /// <summary>
    /// Represents a data filter. Hold a list of entity identifiers and a list of constraints.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class DataFilter : Filter, ICloneable<DataFilter>, ICloneable
    {
        /// <summary>
        /// Data entity identifiers.
        /// </summary>
        public ICollection<ILantariaDataEntityIdentifier> EntityIdentifiers => _entityIdentifiers;

        /// <summary>
        /// Constraints.
        /// </summary>
        public ICollection<IDataFilterConstraint> Constraints => _constraints;

        /// <summary>
        /// Per data entity constraints
        /// </summary>
        public Dictionary<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>> DataEntityConstraints
        {
            get { return _dataEntityConstraints; }
            private set { _dataEntityConstraints = value; }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DataFilter"/> class.
        /// </summary>
        public DataFilter()
        {
            // Keys are compared ignoring revision, so identifiers differing only by revision share
            // one constraint list.
            _dataEntityConstraints = new Dictionary<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>>(DataEntityIdentifierWithoutRevisionComparer.Instance);
        }

        /// <summary>
        /// Clone function to make copy of this instance.
        /// </summary>
        /// <returns>Copy of this instance.</returns>
        public DataFilter Clone()
        {
            // The new filter gets the same revision-ignoring comparer from its constructor.
            var df = new DataFilter();
            EntityIdentifiers.ForEach(i => df.EntityIdentifiers.Add(i));
            // Dictionary.Add throws on a duplicate key. Constraint collections are copied, so the
            // clone does not share them with the original.
            DataEntityConstraints.ForEach(c => df.DataEntityConstraints.Add(c.Key, new List<IDataFilterConstraint>(c.Value)));
            Constraints.ForEach(c => df.Constraints.Add(c));
            return df;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Adds a data entity constraint.
        /// </summary>
        /// <param name="dataEntityIdentifier">Data entity identifier to add</param>
        /// <param name="dataFilterConstraint">Constraint to add.</param>
        public void AddDataEntityConstraint(ILantariaDataEntityIdentifier dataEntityIdentifier, IDataFilterConstraint dataFilterConstraint)
        {
            // Creates the list for an identifier on first use; duplicate constraints are kept.
            if (!DataEntityConstraints.TryGetValue(dataEntityIdentifier, out var constraints))
            {
                constraints = new List<IDataFilterConstraint>();
                DataEntityConstraints.Add(dataEntityIdentifier, constraints);
            }
            constraints.Add(dataFilterConstraint);
        }

        /// <summary>
        /// Removes a data entity constraint.
        /// </summary>
        /// <param name="dataEntityIdentifier">Data entity identifier to remove.</param>
        /// <param name="dataFilterConstraint">Constraint to remove.</param>
        /// <returns>True/False</returns>
        public bool RemoveDataEntityConstraint(ILantariaDataEntityIdentifier dataEntityIdentifier, IDataFilterConstraint dataFilterConstraint)
        {
            var modified = false;
            // This rebuilt dictionary keeps the revision-ignoring comparer, so later lookups and
            // adds behave as before.
            var modifiedConstraints = new Dictionary<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>>(DataEntityIdentifierWithoutRevisionComparer.Instance);
            foreach (var kvp in DataEntityConstraints)
            {
                // Uses the key's own Equals, which may take revision into account, unlike the
                // dictionary comparer.
                if (kvp.Key.Equals(dataEntityIdentifier))
                {
                    // The list is copied so a collection shared with a clone is not changed.
                    var list = new List<IDataFilterConstraint>(kvp.Value);
                    modified = list.Remove(dataFilterConstraint);
                    // An identifier whose last constraint is removed is dropped from the
                    // dictionary.
                    if (list.Count > 0)
                    {
                        modifiedConstraints.Add(kvp.Key, list);
                    }
                    continue;
                }
                modifiedConstraints.Add(kvp.Key, kvp.Value);
            }
            DataEntityConstraints = modifiedConstraints;
            return modified;
        }

        /// <summary>
        /// Gets existent time ranges.
        /// </summary>
        /// <param name="timeRanges">out time ranges result.</param>
        /// <returns>True if time constraints exist; otherwise False.</returns>
        public bool TryGetDataFilterTimeRanges(out IEnumerable<TimeRange> timeRanges)
        {
            var absoluteRangesConstraint = Constraints.OfType<AbsoluteTimeConstraint>();
            var relativeRangesConstraint = Constraints.OfType<RelativeTimeConstraint>();
            // Returns false only when there are no time constraints at all; other constraint types
            // are ignored here.
            if (!(absoluteRangesConstraint.Any() || relativeRangesConstraint.Any()))
            {
                timeRanges = null;
                return false;
            }
            var list = new List<TimeRange>();
            list.AddRange(absoluteRangesConstraint.SelectMany(c => c.Periods));
            foreach (var c in relativeRangesConstraint)
            {
                // Without a ToDate the range ends at the environment's current time, so the result
                // depends on when this is called.
                var toDate = c.ToDate ?? LantariaEnvironment.Instance.Now;
                // E.g. ToDate 12:00 with a Duration of 2 hours gives the range 10:00 to 12:00.
                var fromDate = toDate - c.Duration;
                list.Add(new TimeRange(fromDate, toDate));
            }
            // Ordered by start only; overlapping ranges are not merged. The result is lazy and is
            // ordered again on each enumeration.
            timeRanges = list.OrderBy(t => t.Min);
            return true;
        }

        [ProtoMember(1)]
        private readonly List<ILantariaDataEntityIdentifier> _entityIdentifiers = new List<ILantariaDataEntityIdentifier>();

        [ProtoMember(2)]
        private readonly List<IDataFilterConstraint> _constraints = new List<IDataFilterConstraint>();

        /// <summary>
        /// Not readonly because RemoveDataEntityConstraint replaces the whole dictionary.
        /// </summary>
        [ProtoMember(3)]
        private Dictionary<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>> _dataEntityConstraints;
    }
}
