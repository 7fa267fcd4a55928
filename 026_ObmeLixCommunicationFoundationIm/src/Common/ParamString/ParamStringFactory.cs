using ObmeLix.UI.Dashboard.Common.ParamString;
namespace ObmeLix.CommunicationFoundation.Impl.Common.ParamString
{
    /// <summary>
    /// Parameter string factory.
    /// </summary>
    public static class ParamStringFactory
    {
        /// <summary>
        /// Create the ParamList
        /// </summary>
        /// <returns>A new param list object</returns>
        public static IParamList CreateParamList()
        {
            // Each call returns a new instance; nothing is cached or shared between callers.
            return new ParamListImpl();
        }
        /// <summary>
        /// Create the param string generator
        /// </summary>
        /// <returns>A new param string generator object</returns>
        public static IParamStringGenerator CreateParamStringGenerator()
        {
            // Each call returns a new generator, so callers never share generator state.
            return new ParamStingGeneratorImpl();
        }
        /// <summary>
        /// Create the param string parser
        /// </summary>
        /// <returns>A new param string parser object</returns>
        public static IParamStringParser CreateParamStringParser()
        {
            // Each call returns a new parser, so callers never share parser state.
            return new ParamStringParserImpl();
        }



    }
}
