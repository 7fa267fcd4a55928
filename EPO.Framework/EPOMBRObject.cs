using System;

namespace EPO.Framework
{
    /// <summary>
    /// An object of an EPO program that other processes use by reference (a plugin handed out by
    /// the server); it lives as long as its process, not for a remoting lease.
    /// </summary>
    public class EPOMBRObject : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
