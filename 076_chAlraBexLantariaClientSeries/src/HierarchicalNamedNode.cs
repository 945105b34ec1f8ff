using System;

using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Series {
   /// <summary>
   /// A hierarchical node of the form: AlarmLimit Sensor 1 - Channel 1 - Limit 1
   /// </summary>
   public class HierarchicalNamedNode : IEquatable<HierarchicalNamedNode> {
      /// <summary>
      /// Node in the configuration hierarchy that should be used for naming.
      /// </summary>
      public IConfigurationNode ConfigurationNode { get; }

      /// <summary>
      /// Configuration node of a sensor containing a channel connected to the input data entity.
      /// </summary>
      /// <value>
      /// The input data entity node.
      /// </value>
      public IConfigurationNode InputDataEntity { get; }

      /// <summary>
      /// Node to use for naming (either the one from the entity configuration or the one of the input data entity)
      /// Defaults to the one of the entity configuration
      /// </summary>
      public IConfigurationNode NodeToUseForNaming {
         get {
            if (!UseInputDataEntityAsName) {
               return ConfigurationNode;
            }
            // When the flag is set but no input data entity was supplied, naming falls back to the
            // configuration node, so this never returns null unless the configuration node itself
            // is null.
            return InputDataEntity ?? ConfigurationNode;
         }
      }

      /// <summary>
      /// Flag indicating whether to use the input data entity for naming the node. Should ONLY be used to access the correct text id these are:
      /// - "SpectrumDescription" for a measurement query result: ProcessInput Sensor 1 - Channel 4 - Spectrum 1
      /// </summary>
      public bool UseInputDataEntityAsName { get; set; }

      /// <summary>
      /// The first suffix to add to the node name.
      /// </summary>
      public string Suffix1 { get; }

      /// <summary>
      /// The second suffix to add to the node name.
      /// </summary>
      public string Suffix2 { get; }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="configurationNode">A node in the configuration hierarchy.</param>
      public HierarchicalNamedNode(IConfigurationNode configurationNode) => this.ConfigurationNode = configurationNode;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="configurationNode">A node in the configuration hierarchy.</param>
      /// <param name="suffix1">First suffix to use.</param>
      /// <param name="suffix2">Second suffix to use.</param>
      public HierarchicalNamedNode(IConfigurationNode configurationNode, string suffix1, string suffix2) : this(configurationNode) {
         // Suffixes are kept as given, null included; the single-argument constructor leaves both
         // null.
         this.Suffix1 = suffix1;
         this.Suffix2 = suffix2;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="configurationNode">A node in the configuration hierarchy.</param>
      /// <param name="inputDataEntity">A node that will replace the name of the entity node used as input.</param>
      /// <param name="suffix1">First suffix to use.</param>
      /// <param name="suffix2">Second suffix to use.</param>
      public HierarchicalNamedNode(IConfigurationNode configurationNode, IConfigurationNode inputDataEntity, string suffix1, string suffix2) : this(configurationNode, suffix1, suffix2) {
         // InputDataEntity is only set here; the other constructors leave it null, so
         // NodeToUseForNaming falls back to the configuration node for them.
         this.InputDataEntity = inputDataEntity;
      }

      #region IEquatable

      /// <summary>
      /// Equals operator
      /// </summary>
      /// <returns>True, if objects are equal.</returns>
      /// <param name="other">Object to compare against.</param>
      public bool Equals(HierarchicalNamedNode other) {
         // A null argument is never equal; this also keeps the reference check below from
         // comparing against null.
         if (other == null) {
            return false;
         }
         if (ReferenceEquals(this, other)) {
            return true;
         }
         // UseInputDataEntityAsName is mutable and deliberately left out of equality and the hash,
         // so toggling it never moves a node between hash buckets; two nodes differing only in the
         // flag compare equal. Suffixes compare ordinally and two null suffixes are equal.
         return Equals(this.ConfigurationNode, other.ConfigurationNode) && Equals(this.InputDataEntity, other.InputDataEntity) && string.Equals(this.Suffix1, other.Suffix1) && string.Equals(this.Suffix2, other.Suffix2);
      }

      /// <summary>
      /// Equals operator
      /// </summary>
      /// <returns>True, if objects are equal.</returns>
      /// <param name="obj">Object to compare against.</param>
      public override bool Equals(object obj) {
         if (obj == null) {
            return false;
         }
         if (ReferenceEquals(this, obj)) {
            return true;
         }
         // The exact runtime type must match, so a derived instance never equals a base instance
         // even with the same fields, keeping equality symmetric.
         return obj.GetType() == this.GetType() && Equals((HierarchicalNamedNode)obj);
      }

      /// <summary>
      /// Hash code of the object
      /// </summary>
      /// <returns>A hash code.</returns>
      public override int GetHashCode() {
         // Overflow wraps instead of throwing, which the multiply-and-xor mixing relies on.
         unchecked {
            // Null members hash to 0, matching Equals, where two null members compare equal.
            var hashCode = this.ConfigurationNode != null ? this.ConfigurationNode.GetHashCode() : 0;
            // Multiplying by the odd constant before xor makes field order matter, so swapping the
            // configuration node and the input data entity yields a different hash.
            hashCode = (hashCode * 397) ^ (this.InputDataEntity != null ? this.InputDataEntity.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (this.Suffix1 != null ? this.Suffix1.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (this.Suffix2 != null ? this.Suffix2.GetHashCode() : 0);
            return hashCode;
         }
      }

      #endregion
   }
}
