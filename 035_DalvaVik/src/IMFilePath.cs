/*
 * Wraps a path string in double quotes and uses that quoted text for ToString and equality; Equals
 * is false for null or any other type.
 */
using System;

namespace DalvaVik
{
    public
    class IMFilePath
    {
        public string filePath;

        public IMFilePath(string param)
        {
            filePath = "\"" + param + "\"";
        }

        public override string ToString()
        {
            return filePath;
        }

        public override bool Equals(System.Object obj)
        {
            if (obj is IMFilePath)
                if (filePath == (obj as IMFilePath).filePath)
                    return true;

            return false;
        }
    }
}
