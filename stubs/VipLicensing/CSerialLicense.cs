// Stand-in for the native serial-licence library that ManagedVipLicensing wraps (its CSerialLicense
// class and the module's operator delete). No licence can be had here: every copy answers
// unlicensed, no evaluation has been started, and a request to start one is refused.
using System;
using System.Runtime.InteropServices;

namespace ManagedVipLicensing
{
    public struct CSerialLicense
    {
        public int getDaysLeftInEval() { return 0; }
        public int IsEvalCopy() { return 0; }
        public bool IsProductLicensed() { return false; }
        public bool IsProductSbsLicensed() { return false; }
        // Refused: the evaluation stays unstarted.
        public void StartEval() { }
        public void SetEvalDays(int days) { }
        public int DeleteLicense() { return 0; }
        public unsafe char* GetLicenseSerialNumber() { return null; }
    }

    public static class Module1
    {
        public static unsafe void delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }
    }
}
