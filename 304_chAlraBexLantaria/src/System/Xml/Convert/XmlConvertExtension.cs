/*
 * Converts values of a fixed set of types to and from single strings for stored settings. ToXml
 * picks a format by testing the runtime type in turn, and FromXml reverses it by matching the
 * requested Type against the same set, so a value round-trips only when both methods handle its
 * type the same way. Framework scalars go through XmlConvert, and project types go through their
 * SystemName or XML serialization and their static Get methods. Rectangle is stored as
 * comma-separated integers and Color as semicolon-separated RGB. Types outside the list throw
 * NotSupportedException.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Settings;
using System.Drawing;
using System.Net;


namespace System.Xml.Convert;

/// <summary>
/// XML conversion helper functions.
/// </summary>
public static class XmlConvertExtension
{
  /// <summary>
  /// Get the readable string of an object.
  /// </summary>
  /// <param name="value"></param>
  /// <returns></returns>
  /// <exception cref="NotSupportedException"></exception>
  public static string ToXml(this object value)
  {
    // A null value becomes an empty string instead of throwing.
    if (value == null)
    {
      return string.Empty;
    }

    if (value is bool)
    {
      return XmlConvert.ToString((bool)value);
    }

    if (value is byte)
    {
      return XmlConvert.ToString((byte)value);
    }

    if (value is char)
    {
      return XmlConvert.ToString((char)value);
    }

    if (value is DateTime)
    {
      // DateTime is written in Utc serialization mode, which FromXml also uses when reading it
      // back.
      return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Utc);
    }

    if (value is decimal)
    {
      return XmlConvert.ToString((decimal)value);
    }

    if (value is double)
    {
      return XmlConvert.ToString((double)value);
    }

    if (value is short)
    {
      return XmlConvert.ToString((short)value);
    }

    if (value is int)
    {
      return XmlConvert.ToString((int)value);
    }

    if (value is long)
    {
      return XmlConvert.ToString((long)value);
    }

    if (value is float)
    {
      return XmlConvert.ToString((float)value);
    }

    if (value is string)
    {
      return (string)value;
    }

    if (value is Enum)
    {
      // Enums are stored by member name; for flag combinations ToString gives a comma-separated
      // list, which Enum.Parse in FromXml also accepts.
      return ((Enum)value).ToString();
    }

    if (value is TimeSpan)
    {
      return XmlConvert.ToString((TimeSpan)value);
    }

    if (value is Unit)
    {
      return ((Unit)value).SystemName;
    }

    if (value is PhysicalQuantity)
    {
      return ((PhysicalQuantity)value).SystemName;
    }

    if (value is ushort)
    {
      return XmlConvert.ToString((ushort)value);
    }



    if (value is Guid)
    {
      return XmlConvert.ToString((Guid)value);
    }

    if (value is IPAddress)
    {
      return ((IPAddress)value).ToString();
    }

    if (value is LoggerPreferences)
    {
      // Preference and settings objects are stored as indented XML text from SerializeObject,
      // without an XML declaration.
      return ((LoggerPreferences)value).SerializeObject();
    }

    if (value is LoggerPreferencesSet)
    {
      return ((LoggerPreferencesSet)value).SerializeObject();
    }

    if (value is UserInterfacePreferences)
    {
      return ((UserInterfacePreferences)value).SerializeObject();
    }

    if (value is Rectifier)
    {
      return ((Rectifier)value).SystemName;
    }

    if (value is Rectangle)
    {
      var rectangle = (Rectangle)value;
      // Uses Left and Top, which equal X and Y for a Rectangle, so FromXml can rebuild it; e.g. a
      // 300 by 200 rectangle at 10,20 becomes "10,20,300,200".
      return $"{rectangle.Left},{rectangle.Top},{rectangle.Width},{rectangle.Height}";
    }

    if (value is ReferenceLevelsSettings)
    {
      var settings = value as ReferenceLevelsSettings;
      return settings.SerializeObject();
    }

    if (value is Color)
    {
      // Only red, green and blue are written, so alpha is dropped and the color read back is fully
      // opaque.
      return GetStringForColor((Color)value);
    }

    throw new NotSupportedException();
  }

  /// <summary>
  /// Convert a readable string back to an object of the given type.
  /// </summary>
  /// <param name="value" />
  /// <param name="type"></param>
  /// <exception cref="NotSupportedException"></exception>
  /// <returns></returns>
  public static object FromXml(this string value, Type type)
  {
    if (type == typeof(bool))
    {
      return XmlConvert.ToBoolean(value);
    }

    if (type == typeof(byte))
    {
      return XmlConvert.ToByte(value);
    }

    if (type == typeof(char))
    {
      return XmlConvert.ToChar(value);
    }

    if (type == typeof(DateTime))
    {

      return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Utc);
    }

    if (type == typeof(decimal))
    {
      return XmlConvert.ToDecimal(value);
    }

    if (type == typeof(double))
    {
      return XmlConvert.ToDouble(value);
    }

    if (type == typeof(short))
    {
      return XmlConvert.ToInt16(value);
    }

    if (type == typeof(int))
    {
      return XmlConvert.ToInt32(value);
    }

    if (type == typeof(long))
    {
      return XmlConvert.ToInt64(value);
    }

    if (type == typeof(float))
    {
      return XmlConvert.ToSingle(value);
    }

    if (type == typeof(string))
    {
      return value;
    }

    // Enum.Parse accepts member names, comma lists of names, or numeric text.
    if (type.IsEnum)
    {
      return Enum.Parse(type, value);
    }

    if (type == typeof(Guid))
    {
      return XmlConvert.ToGuid(value);
    }

    if (type == typeof(TimeSpan))
    {
      return XmlConvert.ToTimeSpan(value);
    }

    if (type == typeof(Unit))
    {
      // Unit, PhysicalQuantity, Rectifier and the settings types are rebuilt through their own
      // static Get methods from the text ToXml wrote.
      return Unit.Get(value);
    }

    if (type == typeof(PhysicalQuantity))
    {
      return PhysicalQuantity.Get(value);
    }

    if (type == typeof(ushort))
    {
      return XmlConvert.ToUInt16(value);
    }

    if (type == typeof(IPAddress))
    {
      return IPAddress.Parse(value);
    }

    if (type == typeof(LoggerPreferences))
    {
      return LoggerPreferences.Get(value);
    }

    if (type == typeof(LoggerPreferencesSet))
    {
      return LoggerPreferencesSet.Get(value);
    }

    if (type == typeof(UserInterfacePreferences))
    {
      return UserInterfacePreferences.Get(value);
    }

    if (type == typeof(Rectifier))
    {
      return Rectifier.Get(value);
    }

    if (type == typeof(Rectangle))
    {
      var values = value.Split(',');

      // there are 4 values
      if (values.Length != 4)
      {
        // no exception, use the default
        return new Rectangle(0, 0, 100, 100);
      }

      // With four parts, each must parse as an Int32; text such as "a" throws FormatException from
      // Convert.ToInt32 rather than falling back to the default.
      var x = System.Convert.ToInt32(values[0]);
      var y = System.Convert.ToInt32(values[1]);
      var width = System.Convert.ToInt32(values[2]);
      var height = System.Convert.ToInt32(values[3]);

      return new Rectangle(x, y, width, height);
    }

    if (type == typeof(ReferenceLevelsSettings))
    {
      return ReferenceLevelsSettings.Get(value);
    }

    if (type == typeof(Color))
    {
      return value.GetColorForString();
    }

    throw new NotSupportedException();
  }

  private static Color GetColorForString(this string value)
  {
    // Expects exactly three ';'-separated parts; the whole string is trimmed, and int.TryParse
    // also allows spaces around each part, so " 255; 128 ;0 " parses to 255, 128, 0.
    var splits = value.Trim().Split(';');
    if (splits.Length != 3)
    {
      throw new ApplicationException("Wrong rgb format. Expecting 3 integers!");
    }

    string redStr = splits[0];
    string greenStr = splits[1];
    string blueStr = splits[2];

    int red;
    // Each channel is checked in the order red, green, blue; the first failure throws
    // ApplicationException, saying whether the text was not an integer or was outside 0 to 255.
    if (int.TryParse(redStr, out red))
    {
      if (red < 0 || red > 255)
      {
        throw new ApplicationException($"Invalid red: '{red}'. Expecting integer between 0-255");
      }
    }
    else
    {
      throw new ApplicationException($"Invalid red: '{redStr}'. Expecting integer!");
    }

    int green;
    if (int.TryParse(greenStr, out green))
    {
      if (green < 0 || green > 255)
      {
        throw new ApplicationException($"Invalid green: '{green}'. Expecting integer between 0-255");
      }
    }
    else
    {
      throw new ApplicationException($"Invalid green: '{greenStr}'. Expecting integer!");
    }

    int blue;
    if (int.TryParse(blueStr, out blue))
    {
      if (blue < 0 || blue > 255)
      {
        throw new ApplicationException($"Invalid blue: '{blue}'. Expecting integer between 0-255");
      }
    }
    else
    {
      throw new ApplicationException($"Invalid blue: '{blueStr}'. Expecting integer!");
    }

    // The three-argument FromArgb sets alpha to 255.
    return Color.FromArgb(red, green, blue);
  }

  private static string GetStringForColor(this Color color)
  {
    return $"{color.R};{color.G};{color.B}";
  }
}
