#region Using Directives

using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using System;

#endregion

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor
{
    /// <summary>
    /// Descriptors are compared by Id alone, so two instances with the same Id but different Name
    /// or Image are equal and hash alike.
    /// </summary>
    public class MachineComponentPointLocationDescriptor : IEquatable<MachineComponentPointLocationDescriptor>, IUniqueItem
    {
        /// <summary>
        /// Gets the Id of the selectable
        /// </summary>
        public Guid Id
        {
            get;
        }

        /// <summary>
        /// Gets the name of the selection
        /// </summary>
        public string Name
        {
            get;
        }

        public Uri Image
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineComponentPointLocationDescriptor"/> class.
        /// </summary>
        public MachineComponentPointLocationDescriptor(Guid id, string name, Uri image)
        {
            this.Id = id;
            this.Name = name;
            this.Image = image;
            // The fields are assigned first so the instance already carries its Id, Name and Image
            // when it joins the shared list and the store. Every construction registers another
            // instance.
            MachineComponentPointLocationProvider.AllMachineComponentProcessingLocationDescriptors
                                                 .Add(item: this);
            UniqueItemStore.Instance.Register(item: this);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals( MachineComponentPointLocationDescriptor other )
        {
            if ( ReferenceEquals(objA: other, objB: null) )
            {
                return false;
            }

            if ( ReferenceEquals(objA: this, objB: other) )
            {
                return true;
            }

            // Name and Image are ignored, which keeps this consistent with GetHashCode.
            return this.Id.Equals(g: other.Id);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals( object obj )
        {
            if ( obj == null )
            {
                return false;
            }

            if ( ReferenceEquals(objA: this
                               , objB: obj) )
            {
                return true;
            }

            // The runtime types must match exactly, so a derived instance with the same Id is
            // unequal through this overload, even though the typed overload compares by Id alone.
            if ( obj.GetType() != this.GetType() )
            {
                return false;
            }

            // The cast cannot fail because the types matched above.
            return this.Equals(other: (MachineComponentPointLocationDescriptor)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode() => this.Id.GetHashCode();

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==( MachineComponentPointLocationDescriptor left, MachineComponentPointLocationDescriptor right
        ) => Equals(objA: left
                  , objB: right);

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=( MachineComponentPointLocationDescriptor left, MachineComponentPointLocationDescriptor right
        ) => !Equals(objA: left
                   , objB: right);

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString() => ResourceStrings.Get(109038)
                                           + this.Id.ToString();
    }
}
