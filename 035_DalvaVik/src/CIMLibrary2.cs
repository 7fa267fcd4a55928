/*
 * Adapts one CIMLibrary instance to a COM-visible plugin interface. Each public method forwards
 * its call to that instance inside a try block. A CCloudException becomes the error id it carries,
 * any other exception becomes UNKNOWN_ERROR, and a normal return gives NOERROR or the library's
 * own code. Several calls that produce a handle, a list or a metadata object treat a null result
 * as failure and report the library's GetLastError instead. Metadata crosses the boundary as
 * CKeyValuePair and CValue records, and two private GetValue overloads convert between a typed
 * .NET value and its string form in each direction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DalvaVik
{
    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface, so COM clients reach this
    /// object only through the interfaces it implements, here ICloudPluginLibrary2; the fixed Guid
    /// keeps the class identifier stable across builds.
    /// </summary>
    [Guid("A337E7DE-DC0D-4b38-A8D9-37F1B012281D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CIMLibrary")]
    [ComVisible(true)]
    public class CIMLibrary2 : ICloudPluginLibrary2
    {
        /// <summary>
        /// The only state in the adapter: every call on one adapter instance reaches this same
        /// library object, so whatever the constructor-style call and Init set up there persists
        /// for all later calls.
        /// </summary>
        CIMLibrary irmLibrary = new CIMLibrary();
        /// <summary>
        /// COM activation needs a public parameterless constructor, so setup that takes arguments
        /// is done by the separate method below.
        /// </summary>
        public CIMLibrary2() { }

        /// <summary>
        /// Stands in for a constructor with arguments, which COM activation cannot pass; unlike the
        /// other members it has no try block, so an exception from the library leaves this method
        /// unhandled and interop turns it into a failing HRESULT.
        /// </summary>
        public IRM_ERRORID CIMLibrary2ParameterizedConstructor([In, MarshalAs(UnmanagedType.LPWStr)] string pluginClientHomePath)
        {
            return irmLibrary.CIMLibraryParameterizedConstructor(pluginClientHomePath);
        }

        /// <summary>
        /// The library's Init returns nothing, so success is reported only because no exception was
        /// thrown.
        /// </summary>
        public IRM_ERRORID Init([In, MarshalAs(UnmanagedType.LPWStr)] string cfgXML)
        {
            try
            {
                irmLibrary.Init(cfgXML);
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                // The exception carries a structured error value, and its id is handed back
                // unchanged so the caller sees the library's specific code.
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                // Any other exception, such as a conversion or null-reference failure, is
                // flattened to UNKNOWN_ERROR and its details are lost.
                return IRM_ERRORID.UNKNOWN_ERROR;
            }

        }
        public IRM_ERRORID DeInit()
        {
            try
            {
                irmLibrary.DeInit();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// The handle is set to null before the try so the out parameter is assigned on every path,
        /// including the exception paths.
        /// </summary>
        public IRM_ERRORID CreateObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPWStr)] out string objectHandle)
        {
            objectHandle = null;
            try
            {
                objectHandle = irmLibrary.CreateObject(objName);
                // A null handle from the library signals failure without an exception; the reason
                // is read back from the library's last error.
                if (objectHandle == null)
                    return irmLibrary.GetLastError();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// SizeParamIndex 2 points at size, so the marshaller copies size bytes from the caller;
        /// because the parameter is [In] only, anything the library does to the array through ref
        /// does not travel back to the caller.
        /// </summary>
        public IRM_ERRORID WriteObject([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] buffer, [In] long size)
        {
            try
            {
                return irmLibrary.WriteObject(objHandle,ref buffer, size);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        /// <summary>
        /// A single metadata pair is converted and sent as-is; if its type tag is unrecognised the
        /// value is null and the pair still goes to the library with a null value, whereas the
        /// list-based methods drop such entries.
        /// </summary>
        public IRM_ERRORID SetObjectMetaData([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [In] CKeyValuePair metaData)
        {
            try
            {
                object value;
                GetValue(metaData.value, out value);
                return irmLibrary.SetObjectMetaData(objHandle, new KeyValuePair<string, object>(metaData.key, value));
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        #region set CKeyValues
        /// <summary>
        /// Turns a tagged string value into a typed object through Convert, for example {valueType
        /// = INT, value = "42"} gives a boxed int 42; an unlisted tag leaves the result null, and
        /// unparseable text makes Convert throw, which the caller's bare catch reports as
        /// UNKNOWN_ERROR.
        /// </summary>
        private void GetValue(CValue inValue, out object outValue)
        {
            outValue = null;
            switch (inValue.valueType)
            {
                case CTYPE.STRING:
                    outValue = Convert.ToString(inValue.value);
                    break;
                case CTYPE.DATETIME:
                    outValue = Convert.ToDateTime(inValue.value);
                    break;
                case CTYPE.INT:
                    outValue = Convert.ToInt32(inValue.value);
                    break;
                case CTYPE.BOOL:
                    outValue = Convert.ToBoolean(inValue.value);
                    break;
                case CTYPE.DOUBLE:
                    outValue = Convert.ToDouble(inValue.value);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region get CKevalues
        /// <summary>
        /// Reverse of the overload above: it picks the tag from the runtime type and stores the
        /// value's string form plus its length in characters, so a value read back here and sent in
        /// again maps to the same tag.
        /// </summary>
        private void GetValue(Object inValue, ref CValue outValue)
        {
            // Matching is on the simple type name only; types not listed, such as UInt32 or
            // Single, fall to the default branch and are sent as STRING. A null input throws at
            // GetType, which surfaces as UNKNOWN_ERROR in the calling method.
            switch (inValue.GetType().Name)
            {
                case "String":
                    {
                        outValue.value = inValue.ToString();
                        outValue.valueLength = outValue.value.Length;
                        outValue.valueType = CTYPE.STRING;
                        break;
                    }
                case "DateTime":
                    {
                        // The quoted literals keep '-', ':' and 'T' fixed regardless of culture;
                        // the K specifier appends "Z" for UTC values, an offset for local values
                        // and nothing for unspecified ones.
                        outValue.value = Convert.ToDateTime(inValue).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ssK");
                        outValue.valueLength = outValue.value.Length;
                        outValue.valueType = CTYPE.DATETIME;
                        break;
                    }
                // Int16, Int32 and Int64 all share the INT tag; on the way back in, INT text goes
                // through Convert.ToInt32, so an Int64 outside the 32-bit range would not convert
                // back.
                case "Int16":
                case "Int64":
                case "Int32":
                    {
                        outValue.value = inValue.ToString();
                        outValue.valueLength = outValue.value.Length;
                        outValue.valueType = CTYPE.INT;
                        break;
                    }
                case "Boolean":
                    {
                        // Boolean.ToString yields "True" or "False", which Convert.ToBoolean
                        // parses back.
                        outValue.value = inValue.ToString();
                        outValue.valueLength = outValue.value.Length;
                        outValue.valueType = CTYPE.BOOL;
                        break;
                    }
                case "Double":
                    {
                        // Double is formatted with the current culture, and the inbound conversion
                        // also parses with the current culture, so both sides of one process agree
                        // on the decimal separator.
                        outValue.value = inValue.ToString();
                        outValue.valueLength = outValue.value.Length;
                        outValue.valueType = CTYPE.DOUBLE;
                        break;
                    }
                default:
                    {
                        // Any other type falls back to its ToString text tagged as STRING, so its
                        // original type is not preserved.
                        outValue.value = inValue.ToString();
                        outValue.valueLength = outValue.value.Length;
                        outValue.valueType = CTYPE.STRING;
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// The library's own return code is passed straight through; only exceptions are translated
        /// here.
        /// </summary>
        public IRM_ERRORID CloseObject([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle)
        {
            try
            {
                return irmLibrary.CloseObject(objHandle);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }

        }
        /// <summary>
        /// The handle starts as an empty string, so an exception leaves "" in it; a null result
        /// from the library is copied out before the error code is returned.
        /// </summary>
        public IRM_ERRORID OpenObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPWStr)] out string objectHandle)
        {
            objectHandle = "";
            try
            {
                objectHandle = irmLibrary.OpenObject(objName);
                if (objectHandle == null)
                    return irmLibrary.GetLastError();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        /// <summary>
        /// SizeParamIndex 3 sizes the output buffer from size; outSize is seeded with the requested
        /// size before the call, and the library receives it by ref so it can write back a
        /// different count.
        /// </summary>
        public IRM_ERRORID ReadObject([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3), Out] byte[] buffer, [In] long offset, [In] long size, [Out, In] ref long outSize)
        {
            try
            {
                outSize = size;
                return irmLibrary.ReadObject(objHandle,ref buffer,offset ,ref outSize);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        /// <summary>
        /// The caller's CValue is filled in place through the ref overload of GetValue; a null from
        /// the library means the key could not be read, and the library's last error is returned.
        /// </summary>
        public IRM_ERRORID GetObjectMetaData([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string metaDataName, [Out, In] ref CValue metaDataValue)
        {
            try
            {
                object outValue = irmLibrary.GetObjectMetaData(objHandle, metaDataName);
                if (outValue == null)
                    return irmLibrary.GetLastError();
                GetValue(outValue, ref metaDataValue);
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }

        }

        /// <summary>
        /// Forwards the delete by name and returns the library's code unchanged.
        /// </summary>
        public IRM_ERRORID DeleteObjectByName([In, MarshalAs(UnmanagedType.LPWStr)] string objName)
        {
            try
            {
                return irmLibrary.DeleteObjectByName(objName);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        /// <summary>
        /// Single-handle overload; the array overload further down accepts several handles in one
        /// call.
        /// </summary>
        public IRM_ERRORID DeleteObjectByHandle([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle)
        {

            try
            {
                return irmLibrary.DeleteObjectByHandle(objHandle);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }

  
        /// <summary>
        /// Forwards the delete of a cached object by name and returns the library's code unchanged.
        /// </summary>
        public IRM_ERRORID DeleteCachedObjectByName([In, MarshalAs(UnmanagedType.LPWStr)] string objName)
        {
            try
            {
                return irmLibrary.DeleteCachedObjectByName(objName);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// Builds a MetaDataList from the first metaDataListLength entries and passes it with the
        /// buffer; a length of zero sends an empty list, and a length larger than the array throws
        /// and becomes UNKNOWN_ERROR.
        /// </summary>
        public IRM_ERRORID UpdateCachedObjectByName([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] CKeyValuePair[] metaDataList, [In] int metaDataListLength)
        {
            try
            {
                MetaDataList mdList = new MetaDataList();
                for (int i = 0; i < metaDataListLength; i++)
                {
                    CKeyValuePair metaData = metaDataList[i];
                    object value = null;
                    GetValue(metaData.value,out value);
                    // Entries whose type tag GetValue does not recognise come back null and are
                    // left out, so the library receives only convertible pairs; for example three
                    // entries with one unknown tag send two pairs.
                    if (value != null)
                        mdList.metaDataList.Add(new KeyValuePair<string, object>(metaData.key, value));
                }
                return irmLibrary.UpdateCachedObjectByName(objName,ref buffer, size , mdList);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// Same metadata conversion as the by-name variant, but the object is addressed by handle
        /// and the name is passed alongside it.
        /// </summary>
        public IRM_ERRORID UpdateCachedObjectByHandle([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 5)] CKeyValuePair[] metaDataList, [In] int metaDataListLength)
        {
            try
            {
                MetaDataList mdList = new MetaDataList();
                for (int i = 0; i < metaDataListLength; i++)
                {
                    CKeyValuePair metaData = metaDataList[i];
                    object value = null;
                    GetValue(metaData.value, out value);
                    if (value != null)
                        mdList.metaDataList.Add(new KeyValuePair<string, object>(metaData.key, value));
                }
                return irmLibrary.UpdateCachedObjectByHandle(objHandle, objName,ref buffer ,size, mdList);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }

        }
        
        /// <summary>
        /// A null handle from the library is copied out and reported through GetLastError; an
        /// exception leaves the empty string set before the try.
        /// </summary>
        public IRM_ERRORID CreateCachedObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPWStr)] out string objectHandle)
        {
            objectHandle = "";
            try
            {
                objectHandle = irmLibrary.CreateCachedObject(objName);
                if (objectHandle == null)
                    return irmLibrary.GetLastError();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// Converts the metadata list, writes the cached object, and returns its new handle through
        /// the out parameter, with null meaning failure.
        /// </summary>
        public IRM_ERRORID WriteCachedObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] CKeyValuePair[] metaDataList, [In] int metaDataListLength, [MarshalAs(UnmanagedType.LPWStr)] out string objHandle)
        {
            objHandle = "";
            try
            {
                MetaDataList mdList = new MetaDataList();
                for (int i = 0; i < metaDataListLength; i++)
                {
                    CKeyValuePair metaData = metaDataList[i];
                    object value = null;
                    GetValue(metaData.value, out value);
                    if (value != null)
                        mdList.metaDataList.Add(new KeyValuePair<string, object>(metaData.key, value));
                }
                objHandle = irmLibrary.WriteCachedObject(objName, ref buffer, size, mdList);
                if (objHandle == null)
                    return irmLibrary.GetLastError();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// The existence flag comes back through the ref parameter; if an exception is thrown the
        /// caller's original value is left untouched.
        /// </summary>
        public IRM_ERRORID IsObjectExist([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, Out] ref bool retVal)
        {
            try
            {
                retVal = irmLibrary.IsObjectExist(objName);
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
       
        /// <summary>
        /// Flattens the library's sorted name-to-metadata map into an array in the map's key order;
        /// an empty map returns NOERROR with a null array and a length of zero.
        /// </summary>
        public IRM_ERRORID GetObjectSubList([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPArray), Out] out CMetaDataListMap[] retObjects, out int retObjectsLength)
        {
            retObjects = null;
            retObjectsLength = 0;
            try
            {
                SortedDictionary<string, MetaDataList> outValues = irmLibrary.GetObjectSubList(objName);
                if (outValues == null)
                    return irmLibrary.GetLastError();
                if (outValues.Count > 0)
                {
                    // The array length and the reported count both come from the map's Count, so
                    // they always agree.
                    retObjects = new CMetaDataListMap[outValues.Count];
                    retObjectsLength = outValues.Count;
                    int cnt = 0;
                    foreach (string objectName in outValues.Keys)
                    {
                        MetaDataList metaData = outValues[objectName];
                        retObjects[cnt] = new CMetaDataListMap();
                        retObjects[cnt].objName = objectName;
                        retObjects[cnt].metaDataList = new CMetaDataList();
                        // Every entry gets a fixed 50-slot pair array; the loop copies at most 50
                        // pairs and counts them in length, so an object with 3 pairs reports
                        // length 3 with slots 3 to 49 left at their defaults, and pairs after the
                        // fiftieth are dropped.
                        retObjects[cnt].metaDataList.keyValuePair = new CKeyValuePair[50];
                        for (int idx = 0; idx < metaData.metaDataList.Count && idx < 50; idx++)
                        {
                            retObjects[cnt].metaDataList.keyValuePair[idx].key = metaData.metaDataList[idx].Key;
                            retObjects[cnt].metaDataList.keyValuePair[idx].keyLength = metaData.metaDataList[idx].Key.Length;
                            // The pair's value is filled in place through a ref to the array
                            // element, so the converted tag, text and length land directly in the
                            // returned array.
                            GetValue(metaData.metaDataList[idx].Value,ref retObjects[cnt].metaDataList.keyValuePair[idx].value);
                            retObjects[cnt].metaDataList.length++;
                        }
                        cnt++;
                    }
                }
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// Overload of WriteObject that takes a name and a metadata list instead of a handle, and
        /// returns the handle the library assigns; null from the library means failure.
        /// </summary>
        public IRM_ERRORID WriteObject([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] CKeyValuePair[] metaDataList, [In] int metaDataListLength, [MarshalAs(UnmanagedType.LPWStr)] out string objHandle)
        {
            objHandle = "";
            try
            {
                MetaDataList mdList = new MetaDataList();
                for (int i = 0; i < metaDataListLength; i++)
                {
                    CKeyValuePair metaData = metaDataList[i];
                    object value;
                    GetValue(metaData.value , out value);
                    if (value != null)
                        mdList.metaDataList.Add(new KeyValuePair<string, object>(metaData.key, value));
                }
                objHandle = irmLibrary.WriteObject(objName, ref buffer, size, mdList);
                if (objHandle == null)
                    return irmLibrary.GetLastError();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }


        }

        /// <summary>
        /// Reads data and selected metadata in one call. SizeParamIndex 6 marshals the requested
        /// metadata names, but only the array goes to the library, not metaDataArrayLength, and
        /// outSize is seeded with the requested size as in ReadObject.
        /// </summary>
        public IRM_ERRORID ReadObjectByName([In, MarshalAs(UnmanagedType.LPWStr)] string objName, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3), Out] byte[] buffer, [In] long offset, [In] long size, [Out, In] ref long outSize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 6)] string[] metaData, [In] long metaDataArrayLength, [MarshalAs(UnmanagedType.LPArray), Out] out CKeyValuePair[] metaDataList, out int metaDataListLength)
        {
            
            metaDataListLength = 0;
            metaDataList = null;
            try
            {
                outSize = size;
                MetaDataList outValues = irmLibrary.ReadObjectByName(objName, ref buffer, offset, ref outSize, metaData);
                // A null list means the read failed; an empty list is a success and yields a
                // zero-length array rather than null.
                if (outValues == null)
                    return irmLibrary.GetLastError();
                metaDataList = new CKeyValuePair[outValues.metaDataList.Count];
                for (int idx = 0; idx < outValues.metaDataList.Count; idx++)
                {
                    // Unlike GetObjectSubList there is no 50-entry cap here: every returned pair
                    // is copied, and the count is incremented once per copied pair.
                    metaDataList[idx].key = outValues.metaDataList[idx].Key;
                    metaDataList[idx].keyLength = outValues.metaDataList[idx].Key.Length;
                    GetValue(outValues.metaDataList[idx].Value ,ref metaDataList[idx].value);
                    metaDataListLength++;
                }
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        /// <summary>
        /// Same flow as ReadObjectByName, but addresses the object by an existing handle.
        /// </summary>
        public IRM_ERRORID ReadObjectByHandle([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3), Out] byte[] buffer, [In] long offset, [In] long size, [Out, In] ref long outSize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 6)] string[] metaData, [In] long metaDataArrayLength, [MarshalAs(UnmanagedType.LPArray), Out] out CKeyValuePair[] metaDataList, out int metaDataListLength)
        {
            metaDataListLength = 0;
            metaDataList = null;
            try
            {
                outSize = size;
                // Same as ReadObjectByName: the caller's offset is passed through to the library.
                MetaDataList outValues = irmLibrary.ReadObjectByHandle(objHandle, ref buffer, offset, ref outSize, metaData);
                if (outValues == null)
                    return irmLibrary.GetLastError();
                metaDataList = new CKeyValuePair[outValues.metaDataList.Count];
                for (int idx = 0; idx < outValues.metaDataList.Count; idx++)
                {
                    metaDataList[idx].key = outValues.metaDataList[idx].Key;
                    metaDataList[idx].keyLength = outValues.metaDataList[idx].Key.Length;
                    GetValue(outValues.metaDataList[idx].Value, ref metaDataList[idx].value);
                    metaDataListLength++;
                }
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// Exposes the code that the library records; the wrappers above read the same value after
        /// a null result.
        /// </summary>
        public IRM_ERRORID GetLastError()
        {
            try
            {
                return irmLibrary.GetLastError();
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// Returns all metadata for a handle as an array sized to the library's list, with no cap;
        /// a null list is reported through GetLastError.
        /// </summary>
        public IRM_ERRORID GetObjectMetaData([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [MarshalAs(UnmanagedType.LPArray), Out] out CKeyValuePair[] metaDataList, out int metaDataListLength)
        {
            metaDataList = null;
            metaDataListLength = 0;
            try
            {
                MetaDataList outValues = irmLibrary.GetObjectMetaData(objHandle);
                if (outValues == null)
                    return irmLibrary.GetLastError();
                metaDataList = new CKeyValuePair[outValues.metaDataList.Count];
                for (int idx = 0; idx < outValues.metaDataList.Count; idx++)
                {
                    metaDataList[idx].key = outValues.metaDataList[idx].Key;
                    metaDataList[idx].keyLength = outValues.metaDataList[idx].Key.Length;
                    GetValue(outValues.metaDataList[idx].Value, ref metaDataList[idx].value);
                    metaDataListLength++;
                }
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
       
        /// <summary>
        /// The library decides the outcome code; this wrapper adds only exception translation.
        /// </summary>
        public IRM_ERRORID CheckConnectivity()
        {
            try
            {
                return irmLibrary.CheckConnectivity();
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// The three bounds pass in by ref and come back as the library leaves them; the library's
        /// method returns nothing, so success is reported as NOERROR.
        /// </summary>
        public IRM_ERRORID GetDefaultObjectSizeRange(ref long minValue, ref long defaultValue, ref long maxValue)
        {
            try
            {
                irmLibrary.GetDefaultObjectSizeRange(ref minValue, ref defaultValue, ref maxValue);
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
       
        /// <summary>
        /// The new handle starts as "" and is passed by ref for the library to set; the library's
        /// return code is passed through directly, with no null check on the handle.
        /// </summary>
        public IRM_ERRORID UpdateObject([In, MarshalAs(UnmanagedType.LPWStr)] string oldObjectHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string objName, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] buffer, [In] long size, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 5)] CKeyValuePair[] metaDataList, [In] int metaDataListLength, [MarshalAs(UnmanagedType.LPWStr)] out string newObjectHandle)
        {
            newObjectHandle = "";
            try
            {
                MetaDataList mdList = new MetaDataList();
                for (int i = 0; i < metaDataListLength; i++)
                {
                    CKeyValuePair metaData = metaDataList[i];
                    object value;
                    GetValue(metaData.value, out value);
                    if (value != null)
                        mdList.metaDataList.Add(new KeyValuePair<string, object>(metaData.key, value));
                }
                // The converted list drops unrecognised entries, exactly as the other write paths
                // do.
                return irmLibrary.UpdateObject(oldObjectHandle, objName, ref buffer, size, mdList, ref newObjectHandle);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
       
        /// <summary>
        /// Batch overload: length exists only so the marshaller can size the handle array, and only
        /// the array itself is forwarded.
        /// </summary>
        public IRM_ERRORID DeleteObjectByHandle([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] string[] objHandles, int length)
        {
            try
            {
                return irmLibrary.DeleteObjectByHandle(objHandles);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// The 64-bit unsigned total is written only on success; on an exception the caller's value
        /// is unchanged.
        /// </summary>
        public IRM_ERRORID GetAllObjectsSize(ref UInt64 objectSize)
        {
            try
            {
                objectSize = irmLibrary.GetAllObjectsSize();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// The name starts as "" so an exception still returns a defined string; whatever the
        /// library returns, including null, is copied out on success.
        /// </summary>
        public IRM_ERRORID GetUniqueAccountName([MarshalAs(UnmanagedType.LPWStr), Out] out string accountName)
        {
            accountName = "";
            try
            {
                accountName = irmLibrary.GetUniqueAccountName();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
      
        /// <summary>
        /// The comparison result travels through the ref flag, while the return value is the
        /// library's own code.
        /// </summary>
        public IRM_ERRORID IsSameAccount([In, MarshalAs(UnmanagedType.LPWStr)] string cfgXML1, [In, MarshalAs(UnmanagedType.LPWStr)] string cfgXML2, [In, Out] ref bool retVal)
        {
            try
            {
                return irmLibrary.IsSameAccount(cfgXML1, cfgXML2, ref retVal);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        /// <summary>
        /// The out value is assigned separately on each path rather than before the try, because C#
        /// requires an out parameter to be set before every return.
        /// </summary>
        public IRM_ERRORID GetAssetID([In, MarshalAs(UnmanagedType.LPWStr)] string objHandle, [MarshalAs(UnmanagedType.LPWStr)] out string objCloudId)
        {
            try
            {
                objCloudId = irmLibrary.GetAssetID(objHandle);
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                objCloudId = "";
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                objCloudId = "";
                return IRM_ERRORID.UNKNOWN_ERROR;
            }

        }
        /// <summary>
        /// Gives the text form of the last error, which sits beside the numeric code from
        /// GetLastError; on failure the caller gets an empty string.
        /// </summary>
        public IRM_ERRORID GetLastErrorString([MarshalAs(UnmanagedType.LPWStr), Out] out string lastErrorString)
        {

            try
            {
                lastErrorString = irmLibrary.GetLastErrorString();
                return IRM_ERRORID.NOERROR;
            }
            catch (CCloudException ex)
            {
                lastErrorString = "";
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                lastErrorString = "";
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
        
        /// <summary>
        /// The caller's capabilities record is passed by ref for the library to fill, and the
        /// library's code is returned as-is.
        /// </summary>
        public IRM_ERRORID GetPluginCapabilities([In,Out] ref CIRMPluginCapabilities cldPluginCapabilities)
        {
            try
            {
                return irmLibrary.GetPluginCapabilities(ref cldPluginCapabilities);
            }
            catch (CCloudException ex)
            {
                return ex.ErrorValue.ErrorId;
            }
            catch
            {
                return IRM_ERRORID.UNKNOWN_ERROR;
            }
        }
    }
}
