/*
 * Combines a vector entity with a dual-channel entity, and adds a settable bearing clearance and
 * one gap entity for each axis.
 */
using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IShaftCenterlineDataEntity : IVectorDataEntity, IDualChannelDataEntity
{
    PhysicalValue BearingClearance { get; set; }

    IStaticDataEntity XGap { get; }

    IStaticDataEntity YGap { get; }

    /// <summary>
    /// Takes raw x and y values together with an offset for each axis, and returns them as a
    /// Cartesian value.
    /// </summary>
    LantariaCartesianValue GetCalculatedCartesianValue(float x, float y, float xOffset, float yOffset);
}
