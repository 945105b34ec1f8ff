/*
 * Lets the user pick a speed reference from the speed data entities on the card of the selected
 * processing block or blocks, plus one entry for no reference. BuildEntitiesMap rebuilds a
 * name-to-entity map on every call; its keys are the standard values, ConvertFrom looks names up
 * in it and ConvertTo finds the name for an entity by Id. TryGetCard resolves a single card; a
 * multi-selection spanning several cards gives an empty map.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel.Design;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Converters
{
	public class XmcSpeedReferenceConverter : TypeConverter
	{
	    /// <summary>
	    /// The list is offered only when one card can be resolved; instances that are neither a
	    /// wrapper nor an array of wrappers make TryGetCard throw.
	    /// </summary>
	    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			IXmcCard card;
			return TryGetCard(context, out card);
		}

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(BuildEntitiesMap(context).Keys);
		}

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return typeof(string).IsAssignableFrom(sourceType) || base.CanConvertFrom(context, sourceType);
		}

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				XmcMachineScalarDataEntity result;
				if(BuildEntitiesMap(context).TryGetValue((string)value, out result))
				{
					return result;
				}
				
				// Raised for any name not in the current map, including every name when no single
				// card was resolved.
				throw new ArgumentException("Invalid specified speed reference " + (string)value + " is not of type " + typeof(XmcMachineScalarDataEntity));
			}
			return base.ConvertFrom(context, culture, value);
		}

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
            // A null value maps to the no-reference entry, and an entity is matched by Id rather
            // than by reference. If the map is empty, or no entity has that Id, First throws
            // InvalidOperationException.
            if (value == null || value is XmcMachineScalarDataEntity)
			{
				Dictionary<string, XmcMachineScalarDataEntity> entities = BuildEntitiesMap(context);

                return value == null ? entities.First(p => p.Value == null).Key : 
                    entities.First(p => p.Value != null && p.Value.Id.Equals(((XmcMachineScalarDataEntity)value).Id)).Key;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return PropertyDescriptorCollection.Empty;
		}

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		private static bool TryGetCard(ITypeDescriptorContext context, out IXmcCard card)
		{
			MultiEditConfigurationNodeWrapper multiEditWrapper = context.Instance as MultiEditConfigurationNodeWrapper;
			if (multiEditWrapper != null)
			{
				XmcProcessingBlock processingBlock = multiEditWrapper.ConfigurationNode as XmcProcessingBlock;
				if (processingBlock != null)
				{
					card = processingBlock.Card;
					return true;
				}
                
				// A single wrapper whose node is not a processing block is not supported.
				throw new NotSupportedException();
			}
			MultiEditConfigurationNodeWrapper[] multiEditWrappers = context.Instance as MultiEditConfigurationNodeWrapper[];
			if (multiEditWrappers != null)
			{
			    // The cast throws for a node that is not a processing block. For example, three
			    // blocks on two cards give a count of 2, and an empty array gives 0; both return
			    // false.
			    IEnumerable<IXmcCard> cards = multiEditWrappers.Select(w => w.ConfigurationNode).Cast<XmcProcessingBlock>().Select(pb => pb.Card).Distinct();
                
                if(cards.Count() == 1)
                {
                    card = cards.First();
                    return true;
                }

                card = null;
			    return false;
			}

			throw new NotSupportedException();
		}

		private static Dictionary<string, XmcMachineScalarDataEntity> BuildEntitiesMap(ITypeDescriptorContext context)
		{
			Dictionary<string, XmcMachineScalarDataEntity> result;
			IXmcCard card;
			if (TryGetCard(context, out card))
			{
			    List<XmcMachineScalarDataEntity> speedEntities = card.GetEntities<XmcMachineScalarDataEntity>().Values.Where(e => e.IsSpeedDataEntity()).ToList();
				
                //Build a name map
                //If the entity names are unique, use them as keys
                //If there is a conflict with existing entity names, add the processing block name
                //If there are still conflicts, add the number
				result = new Dictionary<string, XmcMachineScalarDataEntity>(speedEntities.Count);

                // For example, "Speed" on blocks A and B collides by name, so the keys become
                // "A.Speed" and "B.Speed". If block A itself has two "Speed" entities, only that
                // group is numbered, "A.Speed (1)" and "A.Speed (2)", while "B.Speed" stays
                // unnumbered.
                if(speedEntities.Select(e => e.Name).Distinct().Count() == speedEntities.Count)
                {
                    foreach (XmcMachineScalarDataEntity entity in speedEntities)
                    {
                        result.Add(entity.Name, entity);
                    }
                }else if(speedEntities.Select(e => e.ProcessingBlock.Name + "." + e.Name).Distinct().Count() == speedEntities.Count)
                {
                    foreach (XmcMachineScalarDataEntity entity in speedEntities)
                    {
                        result.Add(entity.ProcessingBlock.Name + "." + entity.Name, entity);
                    }
                }else
                {
                    foreach (var group in speedEntities.GroupBy(e => e.ProcessingBlock.Name + "." + e.Name))
                    {
                        if(group.Count() == 1)
                        {
                            result.Add(group.Key, group.First());
                        }else
                        {
                            // The counter restarts at 1 for each conflicting group.
                            int iter = 1;

                            foreach (XmcMachineScalarDataEntity entity in group)
                            {
                                result.Add(group.Key + " (" + iter + ")", entity);
                                ++iter;
                            }
                        }
                    }
                }

				// The no-reference entry is added after the entity names; Add would throw if an
				// entity key equalled this resource text.
				result.Add(Properties.Resources.MultiEditSpeedReferenceNull, null);
			}else
			{
				// Without a single card, no choices exist, not even the no-reference entry.
				result = new Dictionary<string, XmcMachineScalarDataEntity>(0);
			}
			return result;
		}
	}
}
