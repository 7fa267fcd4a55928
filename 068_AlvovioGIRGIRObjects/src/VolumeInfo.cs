/*
 * Volume record: name, serial number and a list of mount points, each compared by reference.
 */
using System;
using System.Collections.Generic;

namespace Alvovio.GIR.GIRObjects
{
    [Serializable()]
    public class VolumeInfo : BaseEntity
    {
        public string _volumeName = string.Empty;
        public string _serialNumber = string.Empty;
        public List<MountPoint> _mountPoints = new List<MountPoint>();
    }
}
