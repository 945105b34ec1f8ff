using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
   /// <summary>
   /// Measured data item with speed, severity levels and quality.
   /// </summary>
   public partial interface ILantariaDataItem: ILantariaItem
   {
      /// <summary>
      /// Replaces the base EntityIdentifier with the data-specific type and makes it settable.
      /// </summary>
      new ILantariaDataEntityIdentifier EntityIdentifier { get; set; }

      new ILantariaDataItemIdentifier Identifier { get; }
      IDataEntity Configuration { get; set; }

      /// <summary>
      ///    LANTARIA configuration type
      /// </summary>
      DataType DataType { get; }

      PackageIdentifier Package { get; }

      bool HasMeasurement { get; }
      /// <summary>
      /// Speed and RotationDirection apply only when IsSpeedAvailable is true.
      /// </summary>
      bool IsSpeedAvailable { get; }
      float Speed { get; }
      RotationDirection RotationDirection { get; }

      SeverityLevel SeverityLevel { get; set; }

      /// <summary>
      /// Monitoring and protection severity are kept apart from the overall SeverityLevel.
      /// </summary>
      SeverityLevel MonitoringSeverityLevel { get; set; }
      SeverityLevel ProtectionSeverityLevel { get; set; }

      /// <summary>
      ///    Total memory size of current item
      /// </summary>
      long DataSize { get; }

      /// <summary>
      ///    Current date item quality
      /// </summary>
      LantariaQuality Quality { get; }

      /// <summary>
      ///    Current date item quality errors
      /// </summary>
      IEnumerable<string> QualityErrors { get; }

      /// <summary>
      ///    Create a color for current lantaria item for visualization purpose
      /// </summary>
      /// <returns>new color instance</returns>
      Color GetItemColor( bool useOnlySeverityLevel );
   }
}
