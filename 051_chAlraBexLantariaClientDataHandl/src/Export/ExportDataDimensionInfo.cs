namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    public class ExportDataDimensionInfo
    {
        public string Name { get; }

        public PhysicalQuantity PhysicalQuantity { get; }

        public Unit Unit { get; }

        public Rectifier Rectifier { get; }

        public AngleConvention AngleConvention { get; }

        public ExportDataDimensionInfo(string name, PhysicalQuantity physicalQuantity, Unit unit, Rectifier rectifier, AngleConvention angleConvention = null)
        {
            Name = name;
            PhysicalQuantity = physicalQuantity;
            Unit = unit;
            Rectifier = rectifier;
            AngleConvention = angleConvention;
        }

        /// <summary>
        /// Conversion order is rectifier, then unit, then angle convention. Each step is skipped
        /// when its setting is null or already equals the reference, and the rectifier step is also
        /// skipped when sourceRectifier is null.
        /// </summary>
        public float ConvertReferenceValue(float referenceValue, Rectifier sourceRectifier)
        {
            float retValue = referenceValue;
            if (Rectifier != null && sourceRectifier != null && !Rectifier.Equals(sourceRectifier))
            {
                retValue = sourceRectifier.ConvertTo(Rectifier, retValue);
            }
            if (Unit != null && !Unit.Equals(Unit.ReferenceUnit))
            {
                // IsAbsolute is passed to the unit conversion, and PhysicalQuantity must not be
                // null whenever a non-reference unit is set.
                retValue = Unit.ConvertFromReference(retValue, PhysicalQuantity.IsAbsolute);
            }
            if (AngleConvention != null && !AngleConvention.Equals(AngleConvention.ReferenceConvention))
            {
                retValue = AngleConvention.ConvertFromReference(Unit, retValue);
            }
            return retValue;
        }
    }

}
