using System;
using System.Collections.Generic;
using System.Linq;

namespace DalvaVik
{
    /// <summary>
    /// Defines the .NET Cloud Plugin Library Interface With the CLR Plugin
    /// </summary>
    /// <remarks>Implemented By All Cloud Provider DLLs</remarks>
    /// <Severity>Very High</Severity>
    internal interface ICloudPluginLibrary
    {
        /// <summary>
        /// Takes the provider configuration as an XML string; called before any other member, and
        /// DeInit releases what Init set up.
        /// </summary>
        void Init(string cfgXML);
        void DeInit();

#region Local Methods
        /// <summary>
        /// Creates an Object on the Cloud Provider
        /// </summary>
        /// <param name="objName">The Name of the Object</param>
        /// <returns>The Unique Identifier of the Object</returns>
        string CreateObject(string objName);

        /// <summary>
        /// Writes the Data that Needs to Go Into the Object on the Cloud Provider
        /// </summary>
        /// <param name="objHandle">The Unique Reference to an Object (Returned by CreateObject)</param>
        /// <param name="buffer">The Buffer of Bytes that Needs to Go Into the Object</param>
        /// <param name="size">The Size of the Buffer</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        IRM_ERRORID WriteObject(string objHandle, ref byte[] buffer, long size);

        /// <summary>
        /// Sets the Metadata of the Object in the Cloud Provider
        /// </summary>
        /// <param name="objHandle">The Unique Reference to an Object (Returned by CreateObject)</param>
        /// <param name="metaData">Key Value Pair that Needs To Be Added to the Object</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        IRM_ERRORID SetObjectMetaData(string objHandle, KeyValuePair<string, object> metaData);

        /// <summary>
        /// Closes the Object in the Cloud Provider
        /// </summary>
        /// <param name="objHandle">The Unique Reference to an Object (Returned by CreateObject)</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        IRM_ERRORID CloseObject(string objHandle);

        /// <summary>
        /// In Read Mode Opens the Object From the Cloud Provider
        /// In Write Mode Opens an Already Existing Object From the Cloud Provider
        /// </summary>
        /// <param name="objName">Name of the Object</param>
        /// <returns>Unique Object Identifier</returns>
        string OpenObject(string objName);

        /// <summary>
        /// Reads an Portion of an Object from the Cloud Provider
        /// </summary>
        /// <param name="objHandle">The Unique Reference to an Object (Returned by CreateObject)</param>
        /// <param name="buffer">The Buffer of Bytes that Needs to Read from the Object</param>
        /// <param name="offset">The Location from Where the Pointer to the Object Needs to Be Set</param>
        /// <param name="size">The Size of the Buffer (and the Number of Bytes Read from the Cloud Provider are Updated at the End</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        IRM_ERRORID ReadObject(string objHandle, ref byte[] buffer, long offset, ref long size);

        /// <summary>
        /// Reads the Metadata of an Object
        /// </summary>
        /// <param name="objHandle">The Unique Reference to an Object (Returned by CreateObject)</param>
        /// <param name="metaDataName">Object of the Metadata</param>
        /// <returns>The Value of the Metadata</returns>
        Object GetObjectMetaData(string objHandle, string metaDataName);

        /// <summary>
        /// Deletes an Object in the Cloud Provider
        /// </summary>
        /// <param name="objHandle">The Unique Reference to an Object (Returned by CreateObject)</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        IRM_ERRORID DeleteObjectByName(string objHandle);

        /// <summary>
        /// Takes a handle rather than a name, unlike DeleteObjectByName, whose parameter is also
        /// called objHandle but is documented as a name-based delete.
        /// </summary>
        IRM_ERRORID DeleteObjectByHandle(string objHandle);
#endregion

#region Cache Methods

        /// <summary>
        /// Removes the File From the Cache and also Marks as Deleted in CacheMap
        /// </summary>
        /// <param name="objName">Name of the Object</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        IRM_ERRORID DeleteCachedObjectByName(string objName);
    
        /// <summary>
        /// Marks the Object for Update In Case it Already Exists in the Cache
        /// </summary>
        /// <param name="objName">The Name of the Object in Cache</param>
        /// <param name="buffer">The Buffer of Bytes that Needs to Update the Object</param>
        /// <param name="size">The Size of the Buffer</param>
        /// <param name="metaDataList">The Metadata List of the Object</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        IRM_ERRORID UpdateCachedObjectByName(string objName, ref byte[] buffer, long size, MetaDataList metaDataList);

        /// <summary>
        /// Marks the Object for Update In Case it Already Exists in the Cache
        /// </summary>
        /// <param name="objName">The Name of the Object in Cache</param>
        /// <param name="buffer">The Buffer of Bytes that Needs to Update the Object</param>
        /// <param name="size">The Size of the Buffer</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        IRM_ERRORID UpdateCachedObjectByHandle(string objHandle, string objName, ref byte[] buffer, long size, MetaDataList metaDataList);

        /// <summary>
        /// Creates the Cached Object 
        /// </summary>
        /// <param name="objName">Name of the Object</param>
        /// <returns>Unique Identifier to an Object</returns>
        string CreateCachedObject(string objName);

        /// <summary>
        /// Writes the Object bytes to the Cache
        /// </summary>
        /// <param name="objName">Name of the Object</param>
        /// <param name="buffer">Buffer with the Data that Needs to Be Written to Cache</param>
        /// <param name="size">The Size of the Object (or) the Size of the Buffer</param>
        /// <param name="metaData">The Meta Data Associated with the Name of the Object</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        string WriteCachedObject(string objName, ref byte[] buffer, long size, MetaDataList metaData);

        /// <summary>
        /// Checks If an Object is Already Present in the Cloud
        /// </summary>
        /// <param name="objName">Name of the Object</param>
        /// <returns>True If an Object Exists
        /// False If There is No Object</returns>
        Boolean IsObjectExist(string objName);

        /// <summary>
        /// Writes an Object to the Cloud Provider
        /// </summary>
        /// <param name="objName">Name of the Object</param>
        /// <param name="buffer">The Buffer of Bytes that Needs to Go Into the Object</param>
        /// <param name="size">Size of the Buffer</param>
        /// <param name="metaData">Meta Data of the Object</param>
        /// <returns>NoError upon successfull complete or an Error in case of Any Errors</returns>
        string WriteObject(string objName, ref byte[] buffer, long size, MetaDataList metaData);
       
        /// <summary>
        /// Reads an Object From the Cloud Provider
        /// </summary>
        /// <param name="objName">Name of the Object</param>
        /// <param name="buffer">The Buffer of Bytes that Needs to Read from the Object</param>
        /// <param name="offset">The Location from Where the Pointer to the Object Needs to Be Set</param>
        /// <param name="size">The Size of the Buffer (and the Number of Bytes Read from the Cloud Provider are Updated at the End</param>
        /// <param name="metaData">List of Properties that are to be Returned</param>
        /// <returns>List of Properties of the Object</returns>
        MetaDataList ReadObjectByName(string objName, ref byte[] buffer, long offset, ref long size, string[] metaData);

        /// <summary>
        /// Reads an Object From the Cloud Provider
        /// </summary>
        /// <param name="objHandle">Handle to an Object</param>
        /// <param name="buffer">The Buffer of Bytes that Needs to Read from the Object</param>
        /// <param name="offset">The Location from Where the Pointer to the Object Needs to Be Set</param>
        /// <param name="size">The Size of the Buffer (and the Number of Bytes Read from the Cloud Provider are Updated at the End</param>
        /// <param name="metaData">List of Properties that are to be Returned</param>
        /// <returns>List of Properties of the Object</returns>
        MetaDataList ReadObjectByHandle(string objHandle, ref byte[] buffer, long offset, ref long size, string[] metaData);
        /// <summary>
        /// Retrieves the Last Error
        /// </summary>
        /// <returns>Error Code of the Last Error</returns>
        IRM_ERRORID GetLastError();

        /// <summary>
        /// Returns every metadata entry of the object as a list, whereas the overload taking a name
        /// returns a single value.
        /// </summary>
        MetaDataList GetObjectMetaData(string objHandle);

        /// <summary>
        /// Reports reachability of the provider as an error code, so callers compare against
        /// NOERROR instead of catching exceptions.
        /// </summary>
        IRM_ERRORID CheckConnectivity();
        /// <summary>
        /// Returns sub-objects keyed by name in sorted order, each with its metadata; an empty
        /// dictionary means no sub-objects were found.
        /// </summary>
        SortedDictionary<string, MetaDataList> GetObjectSubList(string objName);

        /// <summary>
        /// A function that returns the min, default and max object sizes(in KB)
        /// </summary>
        /// <param name="minValue">min size of the object (in KB)</param>
        /// <param name="defaultValue">default size of the object</param>
        /// <param name="maxValue">Max size of the object</param>
        void GetDefaultObjectSizeRange(ref long minValue, ref long defaultValue, ref long maxValue);
        /// <summary>
        /// Writes the new content and reports the replacement handle through newObjectHandle;
        /// callers must switch to that handle after NOERROR, because the old one may no longer
        /// refer to the current data.
        /// </summary>
        IRM_ERRORID UpdateObject(string oldObjectHandle, string objName, ref byte[] buffer, long size, MetaDataList metaDataList, ref string newObjectHandle);
        /// <summary>
        /// Batch delete taking several handles in one call; how many fit in one request is reported
        /// by NoOfObjectsCanBeDeletedAtOneRequest in CIRMPluginCapabilities.
        /// </summary>
        IRM_ERRORID DeleteObjectByHandle(string[] objHandle);

        /// <summary>
        /// Gets the total object count and size consumed by the ingested objects
        /// </summary>
        /// <returns>total object count and size consumed by the ingested objects</returns>
        ulong GetAllObjectsSize();
#endregion

        /// <summary>
        /// Returns a name identifying the configured account, letting callers tell whether two
        /// configurations point at the same storage.
        /// </summary>
        string GetUniqueAccountName();

        /// <summary>
        /// The comparison result comes back through retVal, and the return value only says whether
        /// the comparison itself succeeded; read retVal only after NOERROR.
        /// </summary>
        IRM_ERRORID IsSameAccount(string cfgXML1, string cfgXML2, ref bool retVal);
    }
}
