using System;
using System.Xml.Serialization;

namespace Alvovio.UI.UsageAnalysis
{
    /// <summary>One run of a command in an ActionSequence.</summary>
    [Serializable]
    public class ActionInstance
    {
        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public DateTime Time;
    }
}
