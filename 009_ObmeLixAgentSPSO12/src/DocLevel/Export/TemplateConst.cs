/*
 * Names of the template folders and files used to locate template, feature, list template,
 * resource and config files. The relative paths use backslash separators.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    sealed class TemplateConst
    {
        public const string TemplateDirName = "TEMPLATE";
        public const string FeatureDirName = "FEATURES";
        public const string SiteTemplatesDirName = "SiteTemplates";
        public const string ResourceDirName = "Resources";
        public const string ListTemplateDirName = "ListTemplates";
        public const string FeatureFileName = "Feature.xml";
        public const string SchemaFileName = "schema.xml";
        public const string BaseListFileRelPath = @"GLOBAL\XML\ONET.xml";
        public const string BlockedFileTypePath = @"config\docextflt.xml";
        public const string WebConfigName = "web.config";
        /// <summary>
        /// Joins TemplateDirName and FeatureDirName with a backslash.
        /// </summary>
        public const string FeaturesRelTo12Path = @"TEMPLATE\FEATURES";
    }
}
