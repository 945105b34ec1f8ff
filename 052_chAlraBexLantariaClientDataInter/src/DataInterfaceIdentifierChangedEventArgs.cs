/*
 * Carries an old and a new data-interface identifier as given; IsIdentifierChanged compares them
 * again on each read.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class DataInterfaceIdentifierChangedEventArgs:EventArgs
    {
        public IDataInterfaceIdentifier OldIdentifier { get; }
        public IDataInterfaceIdentifier NewIdentifier { get; }
        /// <summary>
        /// OldIdentifier must be non-null when this is read, since Equals is called on it; the
        /// result follows that type's Equals override.
        /// </summary>
        public bool IsIdentifierChanged => !OldIdentifier.Equals(NewIdentifier);

        public DataInterfaceIdentifierChangedEventArgs(IDataInterfaceIdentifier oldIdentifier,IDataInterfaceIdentifier newIdentifier)
        {
            OldIdentifier = oldIdentifier;
            NewIdentifier = newIdentifier;
        }
    }
}
