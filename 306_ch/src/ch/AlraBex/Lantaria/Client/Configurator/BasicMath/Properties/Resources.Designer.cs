namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap help
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("help", resourceCulture); }
        }

        internal static string CN_AUTO_USER_ID
        {
            get { return ResourceManager.GetString("CN_AUTO_USER_ID", resourceCulture); }
        }

        internal static string CN_CUSTOM_USER_ID
        {
            get { return ResourceManager.GetString("CN_CUSTOM_USER_ID", resourceCulture); }
        }

        internal static string CN_OUTPUT_PHYSICAL_QUANTITY
        {
            get { return ResourceManager.GetString("CN_OUTPUT_PHYSICAL_QUANTITY", resourceCulture); }
        }

        internal static string CN_OUTPUT_UNIT
        {
            get { return ResourceManager.GetString("CN_OUTPUT_UNIT", resourceCulture); }
        }

        internal static string CN_RECTIFIER
        {
            get { return ResourceManager.GetString("CN_RECTIFIER", resourceCulture); }
        }

        internal static string CN_USE_AUTO_USER_ID
        {
            get { return ResourceManager.GetString("CN_USE_AUTO_USER_ID", resourceCulture); }
        }

        internal static string DataEntityGraphNode_AutoIdForSupervisionAndProcessData
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_AutoIdForSupervisionAndProcessData", resourceCulture); }
        }

        internal static string DataEntityGraphNode_FreeIdForSupervisionAndProcessData
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_FreeIdForSupervisionAndProcessData", resourceCulture); }
        }

        internal static string DataEntityGraphNode_MathExpression
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_MathExpression", resourceCulture); }
        }

        internal static string DataEntityGraphNode_MaxFullDisplayValue
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_MaxFullDisplayValue", resourceCulture); }
        }

        internal static string DataEntityGraphNode_MinFullDisplayValue
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_MinFullDisplayValue", resourceCulture); }
        }

        internal static string DataEntityGraphNode_OutputPhysicalQuantity
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_OutputPhysicalQuantity", resourceCulture); }
        }

        internal static string DataEntityGraphNode_Rectifier
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_Rectifier", resourceCulture); }
        }

        internal static string DataEntityGraphNode_Unit
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_Unit", resourceCulture); }
        }

        internal static string DataEntityGraphNode_UseAutoIdForSupervisionAndProcessData
        {
            get { return ResourceManager.GetString("DataEntityGraphNode_UseAutoIdForSupervisionAndProcessData", resourceCulture); }
        }

        internal static string EN_MATH_EXPRESSION_NAME
        {
            get { return ResourceManager.GetString("EN_MATH_EXPRESSION_NAME", resourceCulture); }
        }

        internal static string EN_MAX_FULL_DISPLAY_VALUE_NAME
        {
            get { return ResourceManager.GetString("EN_MAX_FULL_DISPLAY_VALUE_NAME", resourceCulture); }
        }

        internal static string EN_MIN_FULL_DISPLAY_VALUE_NAME
        {
            get { return ResourceManager.GetString("EN_MIN_FULL_DISPLAY_VALUE_NAME", resourceCulture); }
        }

        internal static string Error_InvalidConfigurationNode
        {
            get { return ResourceManager.GetString("Error_InvalidConfigurationNode", resourceCulture); }
        }

        internal static string Evaluator_CannotCreateEvaluator
        {
            get { return ResourceManager.GetString("Evaluator_CannotCreateEvaluator", resourceCulture); }
        }

        internal static string Evaluator_Error_DuplicatedVariableName
        {
            get { return ResourceManager.GetString("Evaluator_Error_DuplicatedVariableName", resourceCulture); }
        }

        internal static string Evaluator_Error_EmptyVariableName
        {
            get { return ResourceManager.GetString("Evaluator_Error_EmptyVariableName", resourceCulture); }
        }

        internal static string Evaluator_Error_ExpressionIsNull
        {
            get { return ResourceManager.GetString("Evaluator_Error_ExpressionIsNull", resourceCulture); }
        }

        internal static string Evaluator_Error_InvalidVariableName
        {
            get { return ResourceManager.GetString("Evaluator_Error_InvalidVariableName", resourceCulture); }
        }

        internal static string ScalarDataEntityPane_MathAvailableElement_Constants
        {
            get { return ResourceManager.GetString("ScalarDataEntityPane_MathAvailableElement_Constants", resourceCulture); }
        }

        internal static string ScalarDataEntityPane_MathAvailableElement_Functions
        {
            get { return ResourceManager.GetString("ScalarDataEntityPane_MathAvailableElement_Functions", resourceCulture); }
        }

        internal static string ScalarDataEntityPane_MathAvailableElement_Operators
        {
            get { return ResourceManager.GetString("ScalarDataEntityPane_MathAvailableElement_Operators", resourceCulture); }
        }
    }
}
