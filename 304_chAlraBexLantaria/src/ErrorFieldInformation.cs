using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria;

public class ErrorFieldInformation
{
    public ErrorFieldInformation(string propertyName, Func<object, object> propertyGetter, bool childErrorAware, bool hasErrorAttributes)
    {
        PropertyName = propertyName;
        PropertyGetter = propertyGetter;
        ChildErrorAware = childErrorAware;
        HasErrorAttributes = hasErrorAttributes;
        LastErrors = new List<ValidationResult>();
    }

    public ErrorFieldInformation(ErrorFieldInformation other)
        : this(other.PropertyName, other.PropertyGetter, other.ChildErrorAware, other.HasErrorAttributes)
    {
    }

    public string PropertyName { get; }

    public Func<object, object> PropertyGetter { get; }

    public bool ChildErrorAware { get; }

    public bool HasErrorAttributes { get; }

    public List<ValidationResult> LastErrors { get; set; }
}
