/*
 * Pairs a node name string with a TransferObject.VMType value, both freely settable.
 */
using System;

namespace ObmeLix.CommunicationFoundation.Impl.Common
{
    using TransferObject = ObmeLix.CommunicationFoundation.TransferObject;
    internal class AsEvteTo
    {
        public String NodeName { get; set; }
        public TransferObject.VMType Type { get; set; }
    }
}
