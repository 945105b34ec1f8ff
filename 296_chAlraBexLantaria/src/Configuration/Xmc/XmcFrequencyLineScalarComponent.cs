/*
 * Two scalar components each read one float from a frequency-line data item: the amplitude
 * component returns its Amplitude and the frequency component returns its Frequency. Each passes
 * its own fixed Guid and a dimension to the ScalarComponent base. The frequency component keeps
 * the entity as a machine frequency-line entity and takes its physical quantity and display limits
 * from it, with no rectifiers.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
   internal class XmcFrequencyLineAmplitudeScalarComponent : ScalarComponent
   {
      private static readonly Guid m_scalarGuid = new Guid("934059CF-74E6-4aba-94C0-4014160E6F9F");

      public XmcFrequencyLineAmplitudeScalarComponent(IStaticDataEntity entity)
            : base(entity, m_scalarGuid, ScalarComponentDimension.X)
      {
         // The check runs only after the base constructor has already been given the entity.
         if (entity == null)
         {
            throw new ArgumentNullException("entity");
         }
      }

      public override string Name => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Amplitude;


      public override float GetValue(ILantariaStaticDataItem item)
      {
         var xmcItem = item as XmcFrequencyLineDataItem;
         // A null item also fails this test, so it throws ArgumentException here rather than a
         // NullReferenceException when Value is read below.
         if (!(item is XmcFrequencyLineDataItem))
         {
            throw new ArgumentException("Item argument should be of type XmcFrequencyDataItem", "item");
         }
         return xmcItem.Value.Amplitude;
      }
   }

   internal class XmcFrequencyLineFrequencyScalarComponent : ScalarComponent
   {
      private static readonly Guid m_scalarGuid = new Guid("EB9A4AD7-4A41-48b1-9F89-C741A6FAF3A0");
      private readonly XmcMachineFrequencyLineDataEntity m_entity;

      public XmcFrequencyLineFrequencyScalarComponent(IStaticDataEntity entity)
            : base(entity, m_scalarGuid, ScalarComponentDimension.Frequency)
      {
         // The cast gives null for both a null entity and an entity of another type, so the single
         // check below rejects both with ArgumentException.
         m_entity = entity as XmcMachineFrequencyLineDataEntity;

         if (m_entity == null)
            throw new ArgumentException("Entity argument should be of type XmcMachineFrequencyDataEntity", "entity");
      }

      public override string Name => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Frequency;

      /// <summary>
      /// The properties below read m_entity directly; the constructor's check guarantees it is
      /// never null.
      /// </summary>
      public override PhysicalQuantity PhysicalQuantity => m_entity.FrequencyPhysicalQuantity;

      public override Rectifier PreferredRectifier => null;

      public override Rectifier MeasuredDataRectifier => null;

      public override PhysicalValue MaxFullDisplayValue => m_entity.FrequencyMaxFullDisplayValue;

      public override PhysicalValue MinFullDisplayValue => m_entity.FrequencyMinFullDisplayValue;


      public override float GetValue(ILantariaStaticDataItem item)
      {
         var xmcItem = item as XmcFrequencyLineDataItem;
         // As in the amplitude component, a null item or an item of another type throws here
         // before Value is read.
         if (!(item is XmcFrequencyLineDataItem))
         {
            throw new ArgumentException("Item argument should be of type XmcFrequencyHarmonicsDataItem",
                  "item");
         }
         return xmcItem.Value.Frequency;
      }
   }
}
