namespace ObmeLix.UI.Dashboard.Common.ParamString
{
    /// <summary>
    /// Generate the paramstring
    /// </summary>
    public static class ParamStringFactory
    {
        /// <summary>
        /// Create the param list
        /// </summary>
        /// <returns>return the instance of IParamList</returns>
        public static IParamList CreateParamList()
        {
            // Each call returns a new instance, and nothing is cached or shared.
            return new ParamListImpl();
        }

        /// <summary>
        /// Create the ParamStringGenerator
        /// </summary>
        /// <returns>return the instance of IParamStringGenerator</returns>
        public static IParamStringGenerator CreateParamStringGenerator()
        {
            return new ParamStingGeneratorImpl();
        }

        /// <summary>
        /// Create the ParamStringParser
        /// </summary>
        /// <returns>return the instance of IParamStringParser</returns>
        public static IParamStringParser CreateParamStringParser()
        {
            return new ParamStringParserImpl();
        }
    }
}
