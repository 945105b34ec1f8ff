namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    using ch.AlraBex.Lantaria.Properties;
    using System;

    /// <summary>
    /// This class provides several extensions for the extension of the <see cref="SerialModbusEncoding" /> enum class.
    /// </summary>
    public static class SerialModbusEncodingExtensions
    {
        /// <summary>
        /// Returns the UI culture dependent string representing the encoding.
        /// </summary>
        /// <param name="encoding">The encoding.</param>
        /// <returns>A string representing the encoding.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public static string ToLocalizedString(this SerialModbusEncoding encoding)
        {
            // Only Rtu and Ascii have localized text.
            switch (encoding)
            {
                case SerialModbusEncoding.Rtu:
                    {
                        return Resources.SerialModbusEncoding_Rtu;
                    }

                case SerialModbusEncoding.Ascii:
                    {
                        return Resources.SerialModbusEncoding_Ascii;
                    }

                // Any other value, including one cast from an undefined integer, throws
                // NotSupportedException.
                default:
                    {
                        throw new NotSupportedException();
                    }
            }
        }
    }
}
