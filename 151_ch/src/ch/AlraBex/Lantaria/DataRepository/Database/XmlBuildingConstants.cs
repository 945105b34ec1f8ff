using ch.AlraBex.Lantaria.Persistance;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class XmlBuildingConstants
	{
		public const string CLASS = XmlObject.NODE_TYPE;

		public const string ID = XmlObject.NODE_IDENTIFIER;

		public const string BASIC_MATH_PROCESSINGBLOCK = "BasicMathProcessingBlock";

		public const string BASIC_MATH_SCALARDATA_ENTITIES = "BasicMathScalarDataEntities";

		public const string BASIC_MATH_SCALAR_VARIABLES = "BasicMathScalarVariables";
	}
}
