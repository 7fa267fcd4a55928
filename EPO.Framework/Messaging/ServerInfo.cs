using System;
using EPO.Framework.Objects;

namespace EPO.Framework.Messaging
{
    /// <summary>
    /// What a message service tells about itself and the connection it was asked over.
    /// </summary>
    public class ServerInfo
    {
        [Field]
        public string DeviceName { get; set; }

        [Field]
        public string Version { get; set; }

        [Field]
        public bool SettingsManagerKnown { get; set; }

        [Field]
        public string SettingsManagersKey { get; set; }

        /// <summary>
        /// The asking side's time when the answer came in.
        /// </summary>
        [Field]
        public DateTime UtcLocalTime { get; set; }

        [Field]
        public DateTime UtcServerTime { get; set; }

        /// <summary>
        /// The asking side's address as the service saw it.
        /// </summary>
        [Field]
        public string QuerySource { get; set; }

        /// <summary>
        /// The service's own address of the connection.
        /// </summary>
        [Field]
        public string QueryDestination { get; set; }

        [Field]
        public ServerRouteInfo[] AvailableRoutes { get; set; }

        [Field]
        public ServerRouteInfo[] UnavailableRoutes { get; set; }

        /// <summary>
        /// Devices the service can reach, and devices that reach it.
        /// </summary>
        [Field]
        public string[] ReachableDevices { get; set; }

        [Field]
        public string[] ReachableByDevices { get; set; }
    }

    /// <summary>
    /// A route between two devices.
    /// </summary>
    public class ServerRouteInfo : IComparable
    {
        [Field]
        public string From { get; set; }

        [Field]
        public string To { get; set; }

        public override string ToString()
        {
            return string.Format("{0} -> {1}", From, To);
        }

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(ToString(), obj.ToString());
        }
    }
}
