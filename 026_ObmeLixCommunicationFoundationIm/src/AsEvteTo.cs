/*
 * Carries a branch's ID and name, a node name and a VMType value as settable properties with no
 * behaviour of their own.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl
{
    class AsEvteTo
    {
        public long BranchID
        {
            get;
            set;
        }

        public string BranchName
        {
            get;
            set;
        }

        public string NodeName
        {
            get;
            set;
        }

        public VMType Type
        {
            get;
            set;
        }
    }
}
