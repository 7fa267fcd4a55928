/*
 * Plain enumerations for disk, bandwidth and server graph modes, units, scales, display choices
 * and session filters. No member has an explicit value, so each equals its position counting from
 * zero, and reordering members changes their numbers.
 */
using System;

namespace DatabaseSchema
{
    public enum WhatType
    {
        RDP,
        ICA
    }

    public enum eDiskGraphMode
    {
        Used,
        Free,
        PercentageFree,
        PercentageUsed,
        Capacity
    }

    public enum eXenServerAgg
    {
        Average
    }

    public enum eXenServerUnits
    {
        Percentage,
        PercentageFree,
        Number,
        Status,
        Old
    }


    public enum eDisplayAs
    {
        Status,
        Number
    }

    public enum eScale
    {
        /// <summary>
        /// Byte is 0 and each larger unit is the next integer; the enum holds no conversion
        /// factors.
        /// </summary>
        Byte,
        Kilobyte,
        Megabyte,
        Gigabyte,
        Terabyte
    }

    public enum eValueToDisplay
    {
        MemoryAvailable,
        MemoryUsage,
        AvailableMemoryBuffer,
        OperationalStatus,
        EnabledState
    }

    public enum eSnmpBandwidthGraphMode
    {
        Used,
        Free,
        PercentageFree,
        PercentageUsed,
        PercentageFreeGuaranteed,
        PercentageUsedGuaranteed
    }

    public enum eSnmpBandwidthShow
    {
        In,
        Out,
        Both
    }

    public enum WhatSessions
    {
        All,
        Active,
        Inactive
    };


}
