using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess
{
	/// <summary>
	/// Represents an OPC tag.
	/// </summary>
	internal class OpcTag : IDisposable
	{
		OpcTreeNode _opcTreeNode;
	    ITagServer _opcInterface;
	    ILantariaDataItem _lastKnownValue;

	    /// <summary>
	    /// Gets the full tag name (path + name) of this tag.
	    /// </summary>
	    public string FullTagName => _opcTreeNode.FullTagName;

		/// <summary>
		/// Gets the unique, temporary id assigned by the OPC interface to this tag.
		/// </summary>
		public int TagId { get; }

	    public IEnumerable<PropertyInfo> Properties => _opcTreeNode.Properties;

	    static readonly Logger _logger = LoggerProvider.GetLogger( nameof( OpcTag ) );

	    /// <summary>
		/// Initializes a new instance of the <see cref="OpcTag" /> class.
		/// </summary>
		/// <param name="opcTreeNode">The OPC tree node.</param>
		/// <param name="opcInterface">The OPC interface representative.</param>
		public OpcTag(OpcTreeNode opcTreeNode, ITagServer opcInterface)
		{
			_opcInterface = opcInterface ?? throw new ArgumentNullException( nameof( opcInterface ) );
			_opcTreeNode = opcTreeNode ?? throw new ArgumentNullException( nameof( opcTreeNode ) );

			// The id comes from the OPC interface, and the tag is registered there before the
			// constructor returns.
			TagId = opcInterface.GetNewTagId();
			_opcInterface.AddTag(TagId, FullTagName, _opcTreeNode.GetInitialValue());
		}

	    /// <summary>
	    /// Updates the tag form the specified tree node object.
	    /// </summary>
	    /// <param name="opcTreeNode">The OPC tree node.</param>
	    public void UpdateTreeNode(OpcTreeNode opcTreeNode)
	    {
	        if (opcTreeNode == null)
	        {
	            throw new ArgumentNullException( nameof( opcTreeNode ) );
	        }

	        // The name is the key used to match tags to nodes, so a node may only replace one with
	        // the same name.
	        if (opcTreeNode.FullTagName != _opcTreeNode.FullTagName)
	        {
	            throw new ArgumentException( "Update to a different OPC tag path is not allowed." );
	        }

	        _opcTreeNode = opcTreeNode;
	    }

		/// <summary>
		/// Sets the value of the tag.
		/// </summary>
		/// <param name="dataItem">The data item.</param>
		public void SetValue(ILantariaDataItem dataItem)
		{
		    try
		    {
		        // Stored before the OPC call, so properties and the disconnection state use this
		        // item even if the call throws.
		        _lastKnownValue = dataItem;
		        _opcInterface.SetTagValue(TagId, _opcTreeNode.GetValue(dataItem), dataItem.Quality, dataItem.TimeStamp);
		    }
		    catch (global::System.Runtime.InteropServices.ExternalException e)
		    {
		        _logger.Error(e);
		    }
		}

	    public object GetPropertyValue(int propertyId)
	    {
	        // Once a value has arrived, every property is taken from it; before that, only
	        // properties that do not depend on data are answered, all others return null.
	        if (_lastKnownValue != null)
	        {
	            return _opcTreeNode.GetPropertyValue(propertyId, _lastKnownValue);
	        }

	        var property = Properties.FirstOrDefault(p => p.PropertyId == propertyId);
	        if (property != null && !property.IsDataDependent)
	        {
	            return _opcTreeNode.GetPropertyValue(propertyId, null);
	        }

	        return null;
	    }

	    public void NotifyDisconnection()
	    {
	        try
	        {
	            if (_lastKnownValue != null)
	            {
	                _opcInterface.NotifyDisconnection(TagId, _opcTreeNode.GetValue(_lastKnownValue), _lastKnownValue.TimeStamp);
	            }
	            else
	            {
	                // With no value yet, the disconnection is reported with a null value and the
	                // default time stamp.
	                _opcInterface.NotifyDisconnection(TagId, null, default(DateTime));
	            }
	        }
	        catch (global::System.Runtime.InteropServices.ExternalException e)
	        {
	            _logger.Error(e);
	        }
	    }

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// A second dispose does nothing because the interface reference is cleared after the
			// first.
			if (_opcInterface != null)
			{
				_opcInterface.DeleteTag(TagId);
				_opcInterface = null;
			}

			_opcTreeNode = null;
		}
	}
}
