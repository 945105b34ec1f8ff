/*
 * Defines job types as values identified by a Guid, with a name that ToString returns. Equality,
 * hashing and both operators compare Id alone. The three predefined types are expression-bodied
 * properties, so every read builds a new instance. Two reads of the same property are therefore
 * different references, yet they compare equal through Equals and ==.
 */
using System;
// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    public class DataManagementJobTypeDefinition : IEquatable<DataManagementJobTypeDefinition>
    {

        public Guid Id { get; }

        public String DefinitionName { get; }
        
        public static DataManagementJobTypeDefinition CopyDataManagementJobTypeDefinition => new DataManagementJobTypeDefinition(new Guid("39c9c49d-08e2-42df-b2a3-ea3299debf16"), "Copy DataRepository Operation");
        public static DataManagementJobTypeDefinition PurgeDataManagementJobTypeDefinition => new DataManagementJobTypeDefinition(new Guid("7c64ed44-0d14-466f-bcd0-830c4c95f2cd"), "Purge DataRepository Operation");

        public static DataManagementJobTypeDefinition BackupDataManagementJobTypeDefinition => new DataManagementJobTypeDefinition(new Guid("07341059-c30a-4acc-92b5-500d0f90f4c3"), "Backup DataRepository Operation");

        public DataManagementJobTypeDefinition(Guid id, String definitionName)
        {
            Id = id;
            DefinitionName = definitionName;
        }

        public bool Equals(DataManagementJobTypeDefinition other)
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
            // Requires the exact same runtime type before comparing Ids, so an instance of a
            // derived type is never equal here.
            return obj.GetType() == GetType() && Equals((DataManagementJobTypeDefinition)obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override String ToString()
        {
            return DefinitionName;
        }

        public static Boolean operator ==(DataManagementJobTypeDefinition status1, DataManagementJobTypeDefinition status2)
        {
            // Returns false when either operand is null, even when both are. Comparing with null
            // therefore always gives false from == and true from !=.
            return !(status1 is null) && !(status2 is null) && (status1.Id.Equals(status2.Id));
        }

        public static Boolean operator != (DataManagementJobTypeDefinition status1, DataManagementJobTypeDefinition status2)
        {
            return !(status1 == status2);
        }

    }
}
