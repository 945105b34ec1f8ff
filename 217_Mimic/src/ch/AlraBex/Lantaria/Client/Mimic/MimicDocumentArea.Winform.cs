/*
 * Lets a property grid that shows a MimicDocumentArea list that area's GridEnabled property along
 * with the inherited document properties, by adding one descriptor to the base collection.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
   public class MimicDocumentAreaTypeDescriptor : MimicDocumentTypeDescriptor
   {
      public MimicDocumentAreaTypeDescriptor(MimicDocumentArea control)
         : base(control)
      {
         DocumentArea = control;
      }

      public MimicDocumentArea DocumentArea { get; set; }

      public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
      {
         PropertyDescriptorCollection ret = base.GetProperties(attributes);

         PropertyDescriptorCollection documentDescriptors = TypeDescriptor.GetProperties(DocumentArea, attributes);
         // Only GridEnabled is taken from the area's own property set; the area's other properties
         // stay out of the list.
         ret.Add(documentDescriptors["GridEnabled"]);

         return ret;
      }
   }
}
