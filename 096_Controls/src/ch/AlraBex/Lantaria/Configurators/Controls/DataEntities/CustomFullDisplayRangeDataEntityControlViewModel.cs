/*
 * Presents a custom full display range data entity for editing: a flag that turns custom values
 * on, plus a minimum and a maximum validated against each other. The flag reads and writes the
 * model directly. The minimum and maximum are held on the view model, pushed into the model inside
 * transactions from HandleAfterNewValueSet, and refreshed from the model in
 * OnModelPropertyChanged. Each model write goes through WrapChangeInTransactionWithCustomMessage,
 * with a message built from the shared property-changed template and a localized field name.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Localization.Clients.Common;
using ch.AlraBex.Lantaria.Validation;

namespace ch.AlraBex.Lantaria.Configurators.Controls.DataEntities;

using DataEntities = ch.AlraBex.Lantaria.Localization.Packages.Common.DataEntities;

public class CustomFullDisplayRangeDataEntityControlViewModel : LantariaViewModelWithTransactionDependency<ICustomFullDisplayRangeDataEntity>
{
    public override ICustomFullDisplayRangeDataEntity Model
    {
        get => this.GetValue<ICustomFullDisplayRangeDataEntity>();
        set => this.SetValue(value);
    }

    /// <summary>
    ///     Gets or sets a value indicating whether the configurator should be non-editable.
    /// </summary>
    /// <value>
    ///     <c>true</c> if the configurator should be non-editable; <c>false</c> otherwise.
    /// </value>
    public bool IsNonEditable
    {
        get => this.GetValue<bool>();
        set => this.SetValue(value);
    }

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(ICustomFullDisplayRangeDataEntity.UseCustomFullDisplayValues))]
    public bool UseCustomFullDisplayValues
    {
        // Reads false when no model is set; the setter assumes a model exists and records the
        // change as one transaction.
        get => Model?.UseCustomFullDisplayValues ?? false;
        set => WrapChangeInTransactionWithCustomMessage(
                   () => Model!.UseCustomFullDisplayValues = value,
                   string.Format(Transaction.MessageTemplatePropertyChangedTo, DataEntities.UseCustomFullDisplayRange, value));
    }

    /// <summary>
    /// Requires the minimum to be less than or equal to CustomMaxFullDisplayValue; the maximum
    /// carries the mirror rule, so an inverted pair is flagged on both fields.
    /// </summary>
    [ComparePhysicalValueValidation(nameof(CustomMaxFullDisplayValue), ValueComparisonType.LessOrEquals)]
    public PhysicalValue CustomMinFullDisplayValue
    {
        get => this.GetValue<PhysicalValue>();
        set => this.SetValue(value);
    }

    
    [ComparePhysicalValueValidation(nameof(CustomMinFullDisplayValue), ValueComparisonType.GreaterOrEquals)]
    public PhysicalValue CustomMaxFullDisplayValue
    {
        get => this.GetValue<PhysicalValue>();
        set => this.SetValue(value);
    }
        
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            // When the flag's change reaches this hook, the model's current minimum and maximum
            // are copied into the view model, and either one is skipped when it is null so a held
            // value is not cleared.
            case nameof(UseCustomFullDisplayValues):
                if (Model?.CustomMinFullDisplayValue is { } minValue)
                {
                    CustomMinFullDisplayValue = minValue;
                }
                
                if (Model?.CustomMaxFullDisplayValue is { } maxValue)
                {
                   CustomMaxFullDisplayValue = maxValue;
                }
                
                break;
            
            // A new minimum goes through UpdateModelCustomMinFullDisplayValue so that its unit can
            // be carried over to the maximum; null values are not written.
            case nameof(CustomMinFullDisplayValue):
                
                if (newValue is PhysicalValue newMinValue)
                {
                    WrapChangeInTransactionWithCustomMessage(
                        () => UpdateModelCustomMinFullDisplayValue(newMinValue),
                        string.Format(Transaction.MessageTemplatePropertyChangedTo,
                                      DataEntities.CustomMinimumFullDisplayRangeValue,
                                      newMinValue));
                }
                       
                break;

            // A new maximum is written to the model as it is, and the minimum's unit is left
            // untouched.
            case nameof(CustomMaxFullDisplayValue):

                if (newValue is PhysicalValue newMaxValue)
                {
                    WrapChangeInTransactionWithCustomMessage(
                        () => Model!.CustomMaxFullDisplayValue = newMaxValue,
                        string.Format(Transaction.MessageTemplatePropertyChangedTo,
                                      DataEntities.CustomMaximumFullDisplayRangeValue,
                                      newMaxValue));
                }
                
                break;
        }
    }
        
    /// <summary>
    /// Mirrors model changes of the minimum and maximum back into the view model properties,
    /// keeping them in step with edits that reach the model some other way.
    /// </summary>
    protected override void OnModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        base.OnModelPropertyChanged(sender, e);

        switch (e.PropertyName)
        {
            case nameof(Model.CustomMinFullDisplayValue):
                CustomMinFullDisplayValue = Model!.CustomMinFullDisplayValue;
                break;
            
            case nameof(Model.CustomMaxFullDisplayValue):
                CustomMaxFullDisplayValue = Model!.CustomMaxFullDisplayValue;
                break;
        }
    }

    /// <summary>
    /// Writes the minimum, then aligns the maximum's unit with it. Example: if the new minimum is
    /// in mA and the maximum is 20 V, the model maximum becomes 20 mA, keeping the number without
    /// converting it. The unit check reads the view model's maximum, while the number comes from
    /// the model's maximum. Returns the model for the transaction wrapper.
    /// </summary>
    private ICustomFullDisplayRangeDataEntity UpdateModelCustomMinFullDisplayValue(PhysicalValue newPhysicalValue)
    {
        Model!.CustomMinFullDisplayValue = newPhysicalValue;

        if (CustomMaxFullDisplayValue != null 
         && CustomMaxFullDisplayValue.Unit != newPhysicalValue.Unit)
        {
            Model!.CustomMaxFullDisplayValue = new PhysicalValue(Model!.CustomMaxFullDisplayValue.Value,
                                                                 newPhysicalValue.Unit,
                                                                 true);
        }
        
        return Model;
    }
}
