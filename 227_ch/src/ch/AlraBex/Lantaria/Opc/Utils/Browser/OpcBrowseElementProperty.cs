/*
 * Immutable record of one property of a browsed OPC item. It holds the property id, description,
 * value, COM variant type, item path and name, and a result text, all set once by an internal
 * constructor.
 */
using System.Runtime.InteropServices;

namespace ch.AlraBex.Lantaria.Opc.Utils.Browser;

public class OpcBrowseElementProperty
{
    public int Id { get; }//PID
    public string Description { get; }
    public object Value { get; }
    public VarEnum DataType { get; }
    public string ItemPath { get; }
    public string ItemName { get; }
    public string IndexError { get; }  //DetailedResult

    internal OpcBrowseElementProperty(int id,
       string description,
       object value,
       VarEnum dataType,
       string itemPath,
       string itemName,
       string indexError)     //DetailedResult
    {
        Id = id;
        Description = description;
        Value = value;
        DataType = dataType;
        ItemPath = itemPath;
        ItemName = itemName;
        IndexError = indexError;//DetailedResult
    }
}
