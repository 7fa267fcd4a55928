using System;
using EPO.Framework.Objects;

namespace EPO.Framework.Probes.Measurements
{
    /// <summary>
    /// One value a probe measured for a data key at a moment. Measurement files hold arrays of
    /// them (see EPO.Framework.Probes.Storage).
    /// </summary>
    [Serializable]
    public abstract class Measurement
    {
        [Field]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// The data key the measurement belongs to, in full (device and probe parts included).
        /// </summary>
        [Field]
        public string CompleteDataKey { get; set; }
    }

    /// <summary>
    /// A measured number (a response time, a percentage, a counter).
    /// </summary>
    [Serializable]
    [ShortTypeName("ValueMeasurement")]
    public class ValueMeasurement : Measurement
    {
        [Field]
        public double Value { get; set; }
    }

    /// <summary>
    /// A status a probe found, with the text that explains it.
    /// </summary>
    [Serializable]
    [ShortTypeName("StatusMeasurement")]
    public class StatusMeasurement : Measurement
    {
        [Field]
        public Status Status { get; set; }

        [Field]
        public string Message { get; set; }
    }
}
