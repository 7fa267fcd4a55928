/*
 * Defines plain argument and result holders for methods run on a worker thread. Input classes
 * derive from the empty CMethodInput and output classes from the empty CMethodOutput, so one
 * base-typed parameter can carry any of them and the receiver casts to the concrete class.
 * Constructors only copy their arguments into public fields; nothing is validated or deep-copied.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace DalvaVik
{
    /// <summary>
    ///  WorkerThreadInput OUTPUT are define below
    ///  The Worker Thread  must parce the input with same sequence that define below
    /// </summary>

    internal class CMethodInput
    {
        public CMethodInput() { }
    }

    internal class CWriteAssetMethodInput : CMethodInput
    {
        public string assetPartPath;
        /// <summary>
        /// The array reference is stored, not copied, so caller and worker share one buffer; size
        /// is kept apart from buffer.Length.
        /// </summary>
        public byte[] buffer;
        public long size;
        public CWriteAssetMethodInput(string _assetPartPath, byte[] _buffer, long _size)
        {
            assetPartPath = _assetPartPath;
            buffer = _buffer;
            size = _size;
        }
    }

    internal class CReadAssetObjectMethodInput : CMethodInput
    {
        public string assetId;
        public CReadAssetObjectMethodInput(string _assetId)
        {
            assetId = _assetId;
        }
    }

    internal class CSearchAssetIdMethodInput : CMethodInput
    {
        public String[] colNames;
        public String whereCondition;
        public String[] colValuesToMatch;
        public bool bUseTempAssetID;
        /// <summary>
        /// whereCondition is taken by ref but only read; the field holds the string the caller's
        /// variable referred to at construction, and later reassignments of that variable do not
        /// reach it.
        /// </summary>
        public CSearchAssetIdMethodInput(string[] _colNames, ref string _whereCondition, String[] _colValuesToMatch, bool _bUseTempAssetID)
        {
            colNames = _colNames;
            whereCondition = _whereCondition;
            colValuesToMatch = _colValuesToMatch;
            bUseTempAssetID = _bUseTempAssetID;
        }
    }

    internal class CDeleteAssetMethodInput : CMethodInput
    {
        public string[] assetIdArray; // For BatchDeletion with list of assets
        public string assetId; // For deletion of a single asset
        /// <summary>
        /// Each constructor sets one of the two fields and leaves the other null, so the receiver
        /// can tell a batch request from a single one by which field is non-null.
        /// </summary>
        public CDeleteAssetMethodInput(string[] _assetIdArray)
        {
            assetIdArray = _assetIdArray;
        }
        public CDeleteAssetMethodInput(string _assetId)
        {
            assetId = _assetId;
        }
    }

    internal class CSearchAssetMethodInput : CMethodInput
    {
        public String[] colNames;
        public String whereCondition;

        public CSearchAssetMethodInput(string[] _colNames, string _whereCondition)
        {
            colNames = _colNames;
            whereCondition = _whereCondition;
        }
    }

    internal class CWriteAssetInlineMethodInput : CMethodInput
    {
        public byte[] buffer;
        public long size;
        public CWriteAssetInlineMethodInput(byte[] _buffer, long _size)
        {
            buffer = _buffer;
            size = _size;
        }
    }

    internal class CReadAssetContentMethodInput : CMethodInput
    {
        public string assestPartPath;
        /// <summary>
        /// The buffer is shared with the caller; offset and size are stored as given, unchecked
        /// against buffer.Length or each other.
        /// </summary>
        public byte[] buffer;
        public long offset;
        public long size;
        public CReadAssetContentMethodInput(string _assestPartPath, byte[] _buffer, long _offset, long _size)
        {
            assestPartPath = _assestPartPath;
            buffer = _buffer;
            offset = _offset;
            size = _size;
        }
    }

    /// <summary>
    ///  WorkerThreadMehtodOutput OUTPUT are define below
    ///  The Worker Thread  must pass the output  with same class and sequence that define below
    /// </summary>

    internal class CMethodOutput
    {
        public CMethodOutput() { }
    }
    internal class CGetUsedSpaceSizeMethodOutput : CMethodOutput
    {
        /// <summary>
        /// Stays 0.0 until it is assigned, since the constructor sets nothing.
        /// </summary>
        public Double GetUsedSpaceSizeMethodRetVal;
        public CGetUsedSpaceSizeMethodOutput() { }
    }

    internal class CSearchAssetIdMethodOutput : CMethodOutput
    {
        public string assetId;
        public CSearchAssetIdMethodOutput(string _assetId)
        {
            assetId = _assetId;
        }
    }

    internal class CSearchAssetIdsMethodOutput : CMethodOutput
    {
        public List<string> assetIds;
        /// <summary>
        /// Stores the caller's list itself, so changes made through either reference are visible
        /// through both.
        /// </summary>
        public CSearchAssetIdsMethodOutput(List<string> _assetId)
        {
            assetIds = _assetId;
        }
    }

    internal class CWriteAssetInlineMethodOutput : CMethodOutput
    {
        public String assetId;
        public CWriteAssetInlineMethodOutput(string _assetId)
        {
            assetId = _assetId;
        }
    }

    internal class CReadAssetContentMethodOutput : CMethodOutput
    {
        public long size;
        public CReadAssetContentMethodOutput(long _size)
        {
            size = _size;
        }
    }
}
