/*
 * Base for plot document types: subclasses supply identity, resources, supported data types and
 * model factories, while equality, hashing and the text form are defined once here from Id and
 * Name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public abstract class PlotType : IDocumentType
  {
    public abstract Guid Id { get; }
    public abstract string Name { get; }
    public abstract Version Version { get; }
    public abstract IEnumerable<IFileVersionConverter> FileVersionConverters { get; }
    public abstract string SystemName { get; }
    public abstract Image Icon { get; }
    public abstract int GroupIndex { get; }
    public abstract int SortIndex { get; }
    public abstract IEnumerable<DataType> SupportedDataTypes { get; }
    public abstract IEnumerable<DataType> DefaultForDataTypes { get; }
    public abstract PlotExportProperties ExportProperties { get; }

    public abstract DocumentModel CreateInstance();
    public abstract DocumentModel CreateInstance(string name);

    /// <summary>
    /// The default registers nothing, so a type that needs smart loaders must override this and
    /// register them under its own Id.
    /// </summary>
    public virtual void RegisterDocumentSmartLoaders()
    {
    }

    /// <summary>
    /// Two plot types are equal when their Ids match, whatever their subclass. GetHashCode hashes
    /// the same Id, so both agree inside dictionaries and sets.
    /// </summary>
    public override bool Equals(object obj)
    {
      var other = obj as PlotType;
      return other !=null && other.Id.Equals(Id);
    }

    public override int GetHashCode()
    {
      return Id.GetHashCode();
    }

    /// <summary>
    /// The text form is the Name property, so it follows whatever resource string the subclass
    /// returns.
    /// </summary>
    public override string ToString()
    {
      return Name;
    }
  }
}
