/*
 * A trend plot model that overrides only two members: the XML element name it reports for
 * persistence and the document type it exposes. Both constructors pass their arguments straight to
 * the trend model.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

using System;

using LantariaCommon;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class BodePlotModel : TrendPlotModel
    {
        private const string XML_ELEMENT_PLOT_MODEL = "BodePlotModel";
        
        protected override string XmlElementPlotModelName
        {
            get { return XML_ELEMENT_PLOT_MODEL; }
        }

        public override IDocumentType Type
        {
            get { return StandardDocumentTypeProvider.BodePlotType; }
        }

        public BodePlotModel() : base() { }

        public BodePlotModel(string name, SeriesDimensionType baseDimensionType) : base(name, baseDimensionType) { }         
    }
}
