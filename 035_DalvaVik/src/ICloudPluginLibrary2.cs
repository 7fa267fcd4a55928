/*
 * COM binding to the cloud plug-in through an IUnknown-based interface. Its methods map to vtable
 * slots in declaration order, so reordering, inserting or removing any member shifts every later
 * slot. This includes the overloads, such as the two WriteObject, GetObjectMetaData and
 * DeleteObjectByHandle methods. Strings cross as null-terminated UTF-16 (LPWStr), and array
 * parameters name a sibling count parameter through SizeParamIndex.
 */
using System;
using System.Runtime.InteropServices;

namespace DalvaVik
{
    /// <summary>
    /// The COM interface of the plug-in (CIMLibrary2): every call returns an IRM_ERRORID.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICloudPluginLibrary2
    {
        IRM_ERRORID CIMLibrary2ParameterizedConstructor([In, MarshalAs(UnmanagedType.LPWStr)] string pluginClientHomePath);
        IRM_ERRORID Init([In, MarshalAs(UnmanagedType.LPWStr)] string cfgXML);
        IRM_ERRORID DeInit();
        /// <summary>
        /// The handle comes back through an out LPWStr and is the string later passed as objHandle.
        /// </summary>
        IRM_ERRORID CreateObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPWStr)] out string objectHandle);
        /// <summary>
        /// SizeParamIndex is zero-based: 2 names size, the third parameter, as the element count of
        /// buffer.
        /// </summary>
        IRM_ERRORID WriteObject([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] buffer, [In] long size);
        IRM_ERRORID SetObjectMetaData([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [In] CKeyValuePair metaData);
        IRM_ERRORID CloseObject([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle);
        IRM_ERRORID OpenObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPWStr)] out string objectHandle);
        /// <summary>
        /// Because buffer is [Out], the callee's bytes are copied back into the caller's array,
        /// counted by size at index 3. outSize is passed in and read back after the call.
        /// </summary>
        IRM_ERRORID ReadObject([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3), Out] byte[] buffer, [In] long offset, [In] long size, [Out, In] ref long outSize);
        IRM_ERRORID GetObjectMetaData([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string metaDataName, [Out, In] ref CValue metaDataValue);
        IRM_ERRORID DeleteObjectByName([In, MarshalAs(UnmanagedType.LPWStr)] string objName);
        IRM_ERRORID DeleteObjectByHandle([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle);
        IRM_ERRORID DeleteCachedObjectByName([In, MarshalAs(UnmanagedType.LPWStr)] string objName);
        /// <summary>
        /// Two arrays with two counts: buffer is counted by size (index 2), and metaDataList by
        /// metaDataListLength (index 4).
        /// </summary>
        IRM_ERRORID UpdateCachedObjectByName([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] CKeyValuePair[] metaDataList, [In] int metaDataListLength);
        /// <summary>
        /// With objHandle first, each index moves up by one, so size is index 3 and
        /// metaDataListLength is index 5.
        /// </summary>
        IRM_ERRORID UpdateCachedObjectByHandle([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 5)] CKeyValuePair[] metaDataList, [In] int metaDataListLength);
        IRM_ERRORID CreateCachedObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPWStr)] out string objectHandle);
        IRM_ERRORID WriteCachedObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] CKeyValuePair[] metaDataList, [In] int metaDataListLength, [MarshalAs(UnmanagedType.LPWStr)] out string objHandle);
        /// <summary>
        /// retVal is marshalled both ways, so its value after the call carries the answer, separate
        /// from the returned IRM_ERRORID.
        /// </summary>
        IRM_ERRORID IsObjectExist([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, Out] ref bool retVal);
        IRM_ERRORID GetObjectSubList([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPArray), Out] out CMetaDataListMap[] retObjects, out int retObjectsLength);
        /// <summary>
        /// Name-based WriteObject overload with data and metadata in one call. It takes its own
        /// vtable slot after the handle-based WriteObject, since COM has no overloading.
        /// </summary>
        IRM_ERRORID WriteObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] CKeyValuePair[] metaDataList, [In] int metaDataListLength, [MarshalAs(UnmanagedType.LPWStr)] out string objHandle);
        /// <summary>
        /// metaData is counted by metaDataArrayLength (index 6), while metaDataList and its length
        /// come back as out values.
        /// </summary>
        IRM_ERRORID ReadObjectByName([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3), Out] byte[] buffer, [In] long offset, [In] long size, [Out, In] ref long outSize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 6)] string[] metaData, [In] long metaDataArrayLength, [MarshalAs(UnmanagedType.LPArray), Out] out CKeyValuePair[] metaDataList, out int metaDataListLength);
        IRM_ERRORID ReadObjectByHandle([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3), Out] byte[] buffer, [In] long offset, [In] long size, [Out, In] ref long outSize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 6)] string[] metaData, [In] long metaDataArrayLength, [MarshalAs(UnmanagedType.LPArray), Out] out CKeyValuePair[] metaDataList, out int metaDataListLength);
        IRM_ERRORID GetLastError();
        IRM_ERRORID GetObjectMetaData([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [MarshalAs(UnmanagedType.LPArray), Out] out CKeyValuePair[] metaDataList, out int metaDataListLength);
        IRM_ERRORID CheckConnectivity();
        /// <summary>
        /// All three bounds are passed by reference, so the callee can write them into the caller's
        /// variables.
        /// </summary>
        IRM_ERRORID GetDefaultObjectSizeRange(ref long minValue, ref long defaultValue, ref long maxValue);
        IRM_ERRORID UpdateObject([In, MarshalAs(UnmanagedType.LPWStr)] string oldObjectHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 5)] CKeyValuePair[] metaDataList, [In] int metaDataListLength, [MarshalAs(UnmanagedType.LPWStr)] out string newObjectHandle);
        /// <summary>
        /// Same name as the single-handle DeleteObjectByHandle but a separate slot; length (index
        /// 1) counts objHandles.
        /// </summary>
        IRM_ERRORID DeleteObjectByHandle([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] string[] objHandles, int length);
        IRM_ERRORID GetAllObjectsSize(ref UInt64 objectSize);
        IRM_ERRORID GetUniqueAccountName([MarshalAs(UnmanagedType.LPWStr), Out] out string accountName);
        IRM_ERRORID IsSameAccount([In, MarshalAs(UnmanagedType.LPWStr)] string cfgXML1, [In, MarshalAs(UnmanagedType.LPWStr)] string cfgXML2, [In, Out] ref bool retVal);
        IRM_ERRORID GetAssetID([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [MarshalAs(UnmanagedType.LPWStr)] out string objCloudId);
        IRM_ERRORID GetLastErrorString([MarshalAs(UnmanagedType.LPWStr), Out] out string lastErrorString);
        /// <summary>
        /// The capabilities structure is passed by reference in both directions, so the caller
        /// supplies one and reads it back after the call.
        /// </summary>
        IRM_ERRORID GetPluginCapabilities([In,Out] ref CIRMPluginCapabilities cldPluginCapabilities);
    }
}
