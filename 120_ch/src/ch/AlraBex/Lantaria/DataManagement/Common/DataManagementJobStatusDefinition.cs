/*
 * Defines job states as values identified by a Guid, with a name that ToString returns. The static
 * fields hold the seven predefined states. Equality, hashing and both operators compare Id alone,
 * so an instance built elsewhere with the same Guid matches a predefined one even if its name
 * differs.
 */
using System;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    public class DataManagementJobStatusDefinition : IEquatable<DataManagementJobStatusDefinition>
    {
    
        public Guid Id { get; }

        public String DefinitionName { get; }

        /// <summary>
        /// Created once when the type loads, so every comparison against these fields uses the same
        /// shared instance.
        /// </summary>
        public static readonly DataManagementJobStatusDefinition Error = new DataManagementJobStatusDefinition(new Guid("b3d2d8ff-9db7-4793-bf79-e81022c488ce"), "Error");
        public static readonly DataManagementJobStatusDefinition Trashed = new DataManagementJobStatusDefinition(new Guid("c5e9387a-cf4b-4a6b-a7e9-36e5a2eedfe7"), "Trashed");
        public static readonly DataManagementJobStatusDefinition Cancelling = new DataManagementJobStatusDefinition(new Guid("a6de6df2-00be-4b06-b37a-3d865e937ebe"), "Cancelling");
        public static readonly DataManagementJobStatusDefinition Cancelled = new DataManagementJobStatusDefinition(new Guid("ab720a3f-5a2e-40b3-8343-f7482a713d21"), "Cancelled");
        public static readonly DataManagementJobStatusDefinition Queued = new DataManagementJobStatusDefinition(new Guid("def57050-f4ef-4fc6-adef-169d6a12fd18"), "Queued");
        public static readonly DataManagementJobStatusDefinition Running = new DataManagementJobStatusDefinition(new Guid("4439601e-bdf9-4317-bf7a-904efe02fc19"), "Running");
        public static readonly DataManagementJobStatusDefinition Finished = new DataManagementJobStatusDefinition(new Guid("13c033b8-1114-45fe-a859-a8a1f766fec5"), "Finished");

        public DataManagementJobStatusDefinition(Guid id, String definitionName)
        {
            Id = id;
            DefinitionName = definitionName;
        }

        public bool Equals(DataManagementJobStatusDefinition other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Id.Equals(other.Id);
        }

        /// <summary>
        /// Demands the exact same runtime type, so an instance of a derived class never equals a
        /// base instance, even with the same Id.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return obj.GetType() == GetType() && Equals((DataManagementJobStatusDefinition) obj);
        }

        /// <summary>
        /// Based on Id alone, matching Equals, so instances with equal Ids produce equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override String ToString()
        {
            return DefinitionName;
        }

        /// <summary>
        /// Null on either side yields false, even when both are null. So status == null is always
        /// false and status != null is always true, and a null check has to use "is null".
        /// </summary>
        public static Boolean operator == (DataManagementJobStatusDefinition status1, DataManagementJobStatusDefinition status2)
        {
            return !(status1 is null) && !(status2 is null) && (status1.Id.Equals(status2.Id));
        }

        public static Boolean operator !=(DataManagementJobStatusDefinition status1, DataManagementJobStatusDefinition status2)
        {
            return !(status1==status2);
        }

    }
}
