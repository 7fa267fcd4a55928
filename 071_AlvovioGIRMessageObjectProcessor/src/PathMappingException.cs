using System;

namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// A path of the backed-up machine that no mounted volume of the recovery point holds.
    /// Data["volume"] names the volume of that path.
    /// </summary>
    public class PathMappingException : ApplicationException
    {
        public PathMappingException(string path)
            : base("The path " + path + " is not on any mounted volume of the recovery point.")
        {
            Data["volume"] = path.Length > 1 && path[1] == ':' ? path.Substring(0, 2) + "\\" : path;
        }
    }
}
