/*
 * Serializable entity holding one path, which stays null until assigned.
 */
using System;

namespace Alvovio.GIR.GIRObjects
{
    [Serializable()]
    public class MountPoint : BaseEntity
    {
        public string _path ;
    }
}
