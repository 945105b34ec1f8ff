/*
 * Holds the validation attributes and validators for Xmc configuration nodes. Each attribute's
 * GetValidator returns a new validator instance, and each validator's IsValid checks the node's
 * type before testing a rule. The rules are: the two spectra of a full-spectrum entity agree in
 * line count and in units group; a tacho channel's bus line is range-checked only when it comes
 * from the tacho bus; the number of active dynamic input channels per card device type stays
 * within the licensed count; and a channel's offset is zero unless its coupling is AC.
 */
using System;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;


namespace ch.AlraBex.Lantaria.Configuration.Validation
{
	/// <summary>
	/// Binds the full-spectrum line-count check to a result message identified by the given guid.
	/// </summary>
	public class FullSpectrumSizeValidationAttribute : ValidationAttribute
	{
		public FullSpectrumSizeValidationAttribute( string resultMessageGuid ) : base(
			resultMessageGuid )
		{
		}

		public override Validator GetValidator()
		{
			return new FullSpectrumSizeValidator();
		}
	}

	public class FullSpectrumSizeValidator : Validator
	{
		public override bool IsValid( IConfigurationNode configurationNode ,
			PropertyInfo property )
		{
			// Wrong node types throw instead of returning false, so they are not reported as a
			// normal validation failure.
			if( configurationNode is XmcFullSpectrumDataEntity )
			{
				var dataEntity = configurationNode as XmcFullSpectrumDataEntity;
				// The pair is only compared once both spectra are set, so a half-filled entity
				// passes.
				if( dataEntity.XSpectrum == null || dataEntity.YSpectrum == null )
				{
					return true;
				}
				// For example, an X spectrum of 400 lines and a Y spectrum of 800 lines is
				// invalid.
				return dataEntity.XSpectrum.LineCount == dataEntity.YSpectrum.LineCount;
			}
			throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
		}
	}

	public class FullSpectrumPhysicalQuantitiesValidationAttribute :
		ValidationClassAttribute
	{
		/// <summary>
		/// Unlike the other attributes here, this one derives from ValidationClassAttribute and
		/// gives its base the name of ValidationResult.Message along with the guid.
		/// </summary>
		public FullSpectrumPhysicalQuantitiesValidationAttribute( string resultMessageGuid )
			: base( nameof( ValidationResult.Message ) , resultMessageGuid )
		{
		}

		public override Validator GetValidator()
		{
			return new FullSpectrumPhysicalQuantitiesValidator();
		}
	}

	public class FullSpectrumPhysicalQuantitiesValidator : Validator
	{
		public override bool IsValid( IConfigurationNode configurationNode ,
			PropertyInfo property )
		{
			if( configurationNode is XmcFullSpectrumDataEntity )
			{
				var dataEntity = configurationNode as XmcFullSpectrumDataEntity;
				if( dataEntity.XSpectrum == null || dataEntity.YSpectrum == null )
				{
					return true;
				}
				ch.AlraBex.Lantaria.PhysicalQuantity quantityX =
					dataEntity.XSpectrum.PhysicalQuantity;
				ch.AlraBex.Lantaria.PhysicalQuantity quantityY =
					dataEntity.YSpectrum.PhysicalQuantity;
				// A missing PhysicalQuantity on either side fails, and the short-circuit keeps
				// UnitsGroup from being read on a null quantity.
				return quantityX != null && quantityY != null &&
				       quantityX.UnitsGroup.Equals( quantityY.UnitsGroup );
			}
			throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
		}
	}

	/// <summary>
	/// The three constructors forward to RangeValidationAttribute: plain bounds, bounds with
	/// inclusivity flags, and bounds with a condition built from a property, a value and an
	/// operation.
	/// </summary>
	public class InputTachoBusLineValidatorAttribute : RangeValidationAttribute
	{
		public InputTachoBusLineValidatorAttribute( float min , float max ,
			string resultMessageGuid ) : base( min , max , resultMessageGuid )
		{
		}

		public InputTachoBusLineValidatorAttribute( float min , bool minIncluded ,
			float max , bool maxIncluded ,
			string resultMessageGuid )
			: base( min , minIncluded , max , maxIncluded , resultMessageGuid )
		{
		}

		public InputTachoBusLineValidatorAttribute( float min , bool minIncluded ,
			float max , bool maxIncluded ,
			string resultMessageGuid ,
			string conditionProperty ,
			object conditionValue ,
			LogicalOperation conditionOperation )
			: base( min , minIncluded , max , maxIncluded ,
				resultMessageGuid , conditionProperty , conditionValue ,
				conditionOperation )
		{
		}

		public override Validator GetValidator()
		{
			// The attribute passes itself as the range definition, so the validator checks this
			// attribute's bounds under its Condition.
			return new InputTachoBusLineValidator( this , Condition );
		}
	}

	public class InputTachoBusLineValidator : RangeValidator
	{
		public InputTachoBusLineValidator( IRangeDefinition
			range , Condition condition )
			: base( range , condition )
		{
		}

		public override bool IsValid( IConfigurationNode configurationNode ,
			PropertyInfo property )
		{
			if( configurationNode is XmcTachoInputChannel )
			{
				// Any origin other than TachoBus is valid whatever the value, and the base range
				// check runs only for TachoBus channels.
				return ( (XmcTachoInputChannel)configurationNode ).SignalOrigin !=
				       XmcTachoInputChannelSignalOrigin.TachoBus ||
				       base.IsValid( configurationNode , property );
			}
			throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
		}
	}

	internal class LicenseChannelCountValidationAttribute : ValidationAttribute
	{
		public LicenseChannelCountValidationAttribute( string resultMessageGuid ) :
			base( resultMessageGuid )
		{
		}

		public override Validator GetValidator()
		{
			return new LicenseChannelCountValidator();
		}

		protected override System.Collections.Generic.IEnumerable<object>
			GetSpecificMessageArguments( IConfigurationNode configurationNode ,
				PropertyInfo property )
		{
			// The node must be an XmcCard, or this cast throws; the single message argument is the
			// licensed limit, so the message can state it.
			XmcCard rackCard = (XmcCard)configurationNode;
			ch.AlraBex.Lantaria.DeviceType deviceType = rackCard.DeviceType;
			return new object[] { LicenseChannelCountValidator.GetAllowedInputChannelCount( deviceType ) };
		}
	}

	internal class LicenseChannelCountValidator : Validator
	{
		public override bool IsValid( IConfigurationNode configurationNode ,
			PropertyInfo property )
		{
			ch.AlraBex.Lantaria.DeviceType deviceType =
				( (XmcCard)configurationNode ).DeviceType;
			var inputChannels =
				new System.Collections.Generic.List<IConfigurationNode>();
			// Gathers every XmcDynamicInputChannel found from the configuration root, so the count
			// covers the whole configuration and not only this card.
			FindNodesInScope( GetScope( configurationNode , nameof(IConfigurationNode.Root) ) ,
				typeof(XmcDynamicInputChannel) , inputChannels , true );
			// A channel counts if its ActivationState has the Active flag and its card has the
			// same device type. For example, two XMCC cards with 3 and 4 active channels give 7;
			// with 6 licensed, both cards are invalid.
			var inputChannelCount =
				inputChannels.Cast<XmcDynamicInputChannel>()
					.Where( b =>
						( b.ActivationState & ActivationState.Active ) ==
						ActivationState.Active &&
						b.Card != null && b.Card.DeviceType.Equals( deviceType ) ).Count();
			var allowedInputChannelCount = GetAllowedInputChannelCount( deviceType );
			return inputChannelCount <= allowedInputChannelCount;
		}

		public static int GetAllowedInputChannelCount( ch.AlraBex.Lantaria.DeviceType deviceType )
		{
			int allowedInputChannelCount;
			// Xmcv and Xmcvs share one licence value, but each type is counted separately against
			// it because of the Equals filter above.
			if( deviceType.Equals( XmcGlobalProvider.XmccDeviceType ) )
			{
				if( !Licensing.LicenseManager.TryGetInformation(
					Licensing.XmcProductInfoParser.Instance ,
					0 ,
					out allowedInputChannelCount ) )
				{
					// A failed licence lookup allows zero channels, so any active channel of this
					// type makes the card invalid.
					allowedInputChannelCount = 0;
				}
			}
			else if( deviceType.Equals( XmcGlobalProvider.XmcvDeviceType ) ||
			         deviceType.Equals( XmcGlobalProvider.XmcvsDeviceType ) )
			{
				if( !Licensing.LicenseManager.TryGetInformation(
					Licensing.XmvProductInfoParser.Instance ,
					0 ,
					out allowedInputChannelCount ) )
				{
					allowedInputChannelCount = 0;
				}
			}
			else
			{
				// Other device types throw from both IsValid and the message arguments.
				throw new NotSupportedException();
			}
			return allowedInputChannelCount;
		}
	}

	public class OffsetAndCouplingValidationAttribute : ValidationAttribute
	{
		public OffsetAndCouplingValidationAttribute( string resultMessageGuid ) : base(
			resultMessageGuid )
		{
		}

		public override Validator GetValidator()
		{
			return new OffsetAndCouplingValidator();
		}
	}

	public class OffsetAndCouplingValidator : Validator
	{
		public override bool IsValid( IConfigurationNode configurationNode , PropertyInfo property )
		{
			var channel = configurationNode as XmcDynamicInputChannel;

			if( channel == null )
			{
				throw new ArgumentException( global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.WrongDataEntityType );
			}

			// AC coupling accepts any offset, and any other coupling needs an offset within the
			// tolerance of zero; for example, 0.5 fails.
			return channel.Coupling == Common.Configuration.DynamicInputChannelCoupling.AC ||
				( Math.Abs( channel.Offset ) <= FLOATING_POINT_COMPARISON_TOLERANCE );
		}

		private const float FLOATING_POINT_COMPARISON_TOLERANCE =  1.0E-11f;
	}
}
