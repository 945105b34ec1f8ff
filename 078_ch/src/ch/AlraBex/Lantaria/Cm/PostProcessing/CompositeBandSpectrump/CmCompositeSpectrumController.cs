/*
 * Wraps a composite band spectrum calculator built from one data entity. PerformProcessing passes
 * a building block to the calculator and appends the result only when it is not null, and Dispose
 * releases the calculator.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using LantariaCmPostProcessing;

namespace ch.AlraBex.Lantaria.Cm.PostProcessing.CompositeBandSpectrump
{
    internal class CmCompositeSpectrumController : IDisposable
    {
        private readonly CompositeBandSpectrumCalculator m_calculator;

        public CmCompositeSpectrumController(CmCompositeBandSpectrumDataEntity spectrum)
        {
            m_calculator = new CompositeBandSpectrumCalculator(spectrum);
        }

        public void PerformProcessing(CmSpectrumBuildingBlock calculationData, List<ILantariaDataItem> outputDataItems)
        {
            var spectrum = m_calculator.Calculate(calculationData);
            if (spectrum != null)
            {
                outputDataItems.Add(spectrum);
            }
        }

        public void Dispose()
        {
            m_calculator.Dispose();
        }
    }
}
