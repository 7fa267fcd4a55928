using System;
using System.Runtime.InteropServices;
using System.Resources;

namespace DalvaVik
{
    /// <summary>
    /// Defines the Error Codes for the Provider - To Be Added On As and When New Errors Occur
    /// </summary>
    [ComVisible(true)]
    public enum IRM_ERRORID:int
    {
        /// <summary>
        /// Values are exposed to COM and to native callers as plain ints, so existing numbers must
        /// never be renumbered; add new codes only after HTTP_CONNECT_FAILED.
        /// </summary>
        NOERROR                         = 0x0,  /// The Operation was Successful
        PROVIDERERROR                   = 0x1,  /// Error From Provider
        INITALIZATION_ERROR             = 0x2,  /// The Initialization Failed
        OBJECTNOTPRESENT                = 0x3,  /// The Request object Not Present in the Cloud Provider
        OBJECTALREADYDELETED            = 0x4,  /// The Request to Delete the Object Has Already Garner Success
        OBJECTMAXSIZE_EXCEEDED          = 0x5,  /// The Data Size Exceeds the Maximum Size Allowed by the Cloud Provider
        OBJECTPRESENT                   = 0x6,  /// An Object with the Request Name Already Exists
        OBJECTNOTPRESENT_IN_CLOUD       = 0x7,
        NULLBUFFER                      = 0x8,
        NULLREFERENCEEXCEPTION          = 0x9,
        SIZE_IS_ZERO                    = 0xa,
        FORGOT_CREATE                   = 0xb,
        INVALIDHANDLE                   = 0xc,
        PROPERTY_NOT_FOUND              = 0xd,
        NOT_ENOUGH_BUFFER               = 0xe,
        HTTPERROR                       = 0xF,
        SOAPERROR                       = 0x10,
        RETRY                                  = 0x11,
        PROXYAUTHENTICATIONERROR        = 0x12,
        WRITECACHEERROR                 = 0x13,
        READCACHEERROR                  = 0x14,
        DELETECACHEERROR                = 0x15,
        DELETEDCACHEERROR               = 0x16,
        UNKNOWN_ERROR                   = 0x17,
        NOT_IMPLEMENTED                 = 0x18,
        ACCESS_DENIED                   = 0x19,
        CERTIFICATEERROR                = 0x1A,
        SERVICE_UNAVAILABLE             = 0x1B,
        HTTP_CONNECT_FAILED             = 0x1C
    };

    /// <summary>
    /// Sequential layout with a wide-string pointer lets native code read the value as text
    /// whatever its type; valueType says how to parse it, and valueLength holds the length of
    /// value.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    [ComVisible(true)]
    public struct CValue
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string value;
        public int valueLength;
        public CTYPE valueType;
    }

    /// <summary>
    /// Underlying int values run from BOOL = 0 to STRING = 4 in declaration order, so inserting a
    /// member shifts every later value seen by native code.
    /// </summary>
    [ComVisible(true)]
    public enum CTYPE : int { BOOL, INT, DOUBLE, DATETIME, STRING };

    [StructLayoutAttribute(LayoutKind.Sequential)]
    [ComVisible(true)]
    public struct CKeyValuePair
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string key;
        public int keyLength;
        public CValue value;
    }

    [StructLayoutAttribute(LayoutKind.Sequential)]
    [ComVisible(true)]
    public struct CMetaDataList
    {
        /// <summary>
        /// Marshalled inline as exactly 50 entries; the array must hold 50 elements when passed,
        /// and length says how many of them are in use, from 0 to 50.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public CKeyValuePair[] keyValuePair;
        public int length;
    }

    [StructLayoutAttribute(LayoutKind.Sequential)]
    [ComVisible(true)]
    public struct CMetaDataListMap
    {
        /// <summary>
        /// Pairs an object name with its metadata, so a set of results can be returned to native
        /// code one object at a time.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string objName;
        public CMetaDataList metaDataList;
    }

    [StructLayoutAttribute(LayoutKind.Sequential)]
    [ComVisible(true)]
    public struct CIRMPluginCapabilities
    {
        /// <summary>
        /// Upper bound on the number of handles a caller should pass to one batch delete call.
        /// </summary>
        public uint NoOfObjectsCanBeDeletedAtOneRequest;
    }
}
