/*
 * Declares three internal enums, each numbered from zero in declaration order, naming content type
 * parts, web part kinds and requirement object kinds.
 */
using System;
using System.IO;
using System.Web;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal enum ContentTypeClass
    {
        Field,
        Type,
    }

    internal enum WebPartType
    {
        View,
        Forms,
        File
    }

    internal enum DLRequirementObjectType
    {
        FeatureDefinition,

        WebTemplate,

        WebPart,

        Language
    }
}
