using System;
using I_HDAPlugin;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    /// <summary>
    /// Created when cancel completes.
    /// </summary>
    public class CancelCompleteEventArgs : EventArgs
    {        
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public CancelCompleteEventArgs(int cancelId)
        {
            // The id is stored as given and never changes after construction.
            CancelId = cancelId;
        }    
    
        /// <summary>
        /// Gets the CancelId.
        /// </summary>
        public int CancelId { get; }
    }

    /// <summary>
    /// Created when data changes.
    /// </summary>
    public class DataChangedEventArgs : EventArgs
    {        
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public DataChangedEventArgs(int transactionId, int status, int numItems, OPCHDAItem[] itemValues, int[] errors)
        {
            // The arrays are stored by reference without copying or length checks, so a later
            // change by the producer shows through these arguments.
            TransactionId = transactionId;
            Status = status;
            // NumItems is passed separately and is not checked against the lengths of ItemValues
            // or Errors.
            NumItems = numItems;
            ItemValues = itemValues;
            // Errors is expected to be index-aligned with ItemValues, one entry per item, but the
            // constructor does not enforce this.
            Errors = errors;
        }    
    
        /// <summary>
        /// Gets the TransactionId.
        /// </summary>
        public int TransactionId { get; }

        /// <summary>
        /// Gets the Status.
        /// </summary>
        public int Status { get; }

        /// <summary>
        /// Gets the NumItems.
        /// </summary>
        public int NumItems { get; }

        /// <summary>
        /// Gets an OPC HDA Item array that represents the collection of items
        /// whose value changed.
        /// </summary>
        public OPCHDAItem[] ItemValues { get; }

        /// <summary>
        /// Gets an errors array that indicates item specific errors.
        /// </summary>
        public int[] Errors { get; }
    }

    /// <summary>
    /// Created when read attribute completes.
    /// </summary>
    public class ReadAttributeCompletedEventArgs : EventArgs
    {        
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ReadAttributeCompletedEventArgs(int transactionId, int status, int clientId, int numItems, OPCHDAAttribute[] attributeValues, int[] errors)
        {
            // Arguments are assigned in a different order than the parameter list; the order has
            // no effect because each property is set independently.
            TransactionId = transactionId;
            ClientId = clientId;
            // Status comes before clientId in the parameter list, so callers passing positional
            // ints must keep that order.
            Status = status;
            NumItems = numItems;
            // The attributes array is kept by reference, so later changes by the caller are
            // visible to event handlers.
            AttributeValues = attributeValues;
            Errors = errors;
        }

        /// <summary>
        /// Gets the TransactionId.
        /// </summary>
        public int TransactionId { get; }

        /// <summary>
        /// Gets the Status.
        /// </summary>
        public int Status { get; }

        /// <summary>
        /// Gets the ClientId.
        /// </summary>
        public int ClientId { get; }

        /// <summary>
        /// Gets the NumItems.
        /// </summary>
        public int NumItems { get; }

        /// <summary>
        /// Gets an OPC HDA Attribute array that represents the collection of
        /// attributes whose value changed.
        /// </summary>
        public OPCHDAAttribute[] AttributeValues { get; }

        /// <summary>
        /// Gets an errors array that indicates item specific errors.
        /// </summary>
        public int[] Errors { get; }
    }

    /// <summary>
    /// Created when read completes.
    /// </summary>
    public class ReadCompletedEventArgs : EventArgs
    {        
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ReadCompletedEventArgs(int transactionId, int status, int numItems, OPCHDAItem[] itemValues, int[] errors)
        {
            // These arguments mirror DataChangedEventArgs; neither type checks that NumItems
            // matches the array lengths.
            TransactionId = transactionId;
            Status = status;
            NumItems = numItems;
            // Null arrays are accepted and stored as they are.
            ItemValues = itemValues;
            Errors = errors;
        }        
    
        /// <summary>
        /// Gets the TransactionId.
        /// </summary>
        public int TransactionId { get; }

        /// <summary>
        /// Gets the Status.
        /// </summary>
        public int Status { get; }

        /// <summary>
        /// Gets the NumItems.
        /// </summary>
        public int NumItems { get; }

        /// <summary>
        /// Gets an OPC HDA Item array whose value changed.
        /// </summary>
        public OPCHDAItem[] ItemValues { get; }

        /// <summary>
        /// Gets an errors array that indicates item specific errors.
        /// </summary>
        public int[] Errors { get; }
    }
}
