/*
 * Defines a configuration node for one frequency band that holds a start and stop frequency and a
 * user number, and can be persisted, copied and compared with other bands. The static constructor
 * builds the persistence definition from getter and setter pairs for the three stored properties,
 * a factory that rebuilds a band from its id, and the base node definition. Both instance
 * constructors start the range at 0 Hz to 0 Hz, which IsRangeValid rejects until a stop above the
 * start is set. Overlap and RangeEquals compare ranges, and CopyFrom takes the stored values from
 * another band.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
   public partial class CmBand : ConfigurationNode
   {
      public static readonly PersistedElementDefinition<CmBand> PersistanceDefinition;

      protected override ConfigurationNodeType NodeType => CmConfigurationNodeTypeProvider.Band;

      public override IElementDefinition ElementDefinition => PersistanceDefinition;

      [DependsOnProperty(nameof(Parent))]
      public CmSpectralBandsProcessing Processing => GetValue<CmSpectralBandsProcessing>();

      public PhysicalValue BandStart { get; set; }

      public PhysicalValue BandStop { get; set; }

      public int UserId { get; set; }

      /// <summary>
      /// True only when the start is strictly below the stop, so an empty range such as 0 Hz to 0
      /// Hz, or a reversed range, counts as invalid.
      /// </summary>
      public bool IsRangeValid => BandStart.CompareTo(BandStop) < 0;

      public override string Name => Resource.CmBand_Name;

      public CmBand()
      {
         BandStart = new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true);
         BandStop = new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true);
      }

      public CmBand(Guid id)
         : base(id)
      {
         BandStart = new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true);
         BandStop = new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true);
      }

      static CmBand()
      {
         var properties = new IPropertyDefinition<CmBand>[]
         {
            new ObjectDefinition<CmBand, PhysicalValue>("BandStart", n => n.BandStart, (n, v) => n.BandStart = v, true),
            new ObjectDefinition<CmBand, PhysicalValue>("BandStop", n => n.BandStop, (n, v) => n.BandStop = v, true),
            new ObjectDefinition<CmBand, int>("UserId", n => n.UserId, (n, v) => n.UserId = v, true),
         };
         PersistanceDefinition = new PersistedElementDefinition<CmBand>("CmBand", properties, id => new CmBand(id), ConfigurationNode.PersistanceDefinition, null);
      }

      /// <summary>
      /// Returns false if either range is invalid; otherwise the bands overlap only when they share
      /// more than one point. For example, 10–20 Hz and 20–30 Hz only touch at 20 Hz, so the first
      /// branch finds the stop not above the other start and returns false.
      /// </summary>
      public bool Overlap(CmBand other)
      {
         if (!other.IsRangeValid || !IsRangeValid)
         {
            return false;
         }

         if (BandStart.CompareTo(other.BandStart) < 0)
         {
            return BandStop.CompareTo(other.BandStart) > 0;
         }
         // Here this band starts at or after the other one. Equal starts always overlap; otherwise
         // the other band must end after this one begins.
         return BandStart.CompareTo(other.BandStart) <= 0 || other.BandStop.CompareTo(BandStart) > 0;
      }

      public bool RangeEquals(CmBand other)
      {
         return RangeEquals(other.BandStart, other.BandStop);
      }

      public bool RangeEquals(PhysicalValue bandStart, PhysicalValue bandStop)
      {
         return BandStart.Equals(bandStart) && BandStop.Equals(bandStop);
      }

      public override string ToString()
      {
         return $"{UserId}: {BandStart} – {BandStop}";
      }

      /// <summary>
      /// Left empty because a band reports no child nodes.
      /// </summary>
      protected override void GetChildren(List<IConfigurationNode> children)
      {
      }

      protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
      {
         base.CopyFrom(sourceNode, cloneManager);
         // The band fields are copied only when the source is a CmBand; for any other node type
         // only the base copy runs.
         if (sourceNode is CmBand source)
         {
            UserId = source.UserId;
            IsDisabled = source.IsDisabled;
            BandStart = source.BandStart.Clone();
            BandStop = source.BandStop.Clone();
         }
      }
   }
}
