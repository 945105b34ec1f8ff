/*
 * Three-level item quality, Good, Bad or Uncertain; the TypeConverter attribute on the enum and
 * the LocalizedDisplayName attribute on each value tie every value to a Base resource key named
 * after it.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
   /// <summary>
   ///    LANTARIA item quality
   /// </summary>
   [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
   public enum LantariaQuality
   {
      [LocalizedDisplayName(typeof(Base), nameof(Base.Quality_Good))]
      Good,
      [LocalizedDisplayName(typeof(Base), nameof(Base.Quality_Bad))]
      Bad,
      [LocalizedDisplayName(typeof(Base), nameof(Base.Quality_Uncertain))]
      Uncertain
   }
}
