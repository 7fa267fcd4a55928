using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Alvovio.GIR.GIRObjects;

namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// A system recovery point index (.sv2i): the computers (SDOs) of one backup and their volumes
    /// with the image file of each, stored as an XML list of SystemRecoveryPointSDOInfo.
    /// </summary>
    public sealed class Sv2iFile
    {
        private readonly string fileName;
        private readonly List<SystemRecoveryPointSDOInfo> sdoList;

        public Sv2iFile(string fileName)
        {
            this.fileName = fileName;
            using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                sdoList = (List<SystemRecoveryPointSDOInfo>)new XmlSerializer(typeof(List<SystemRecoveryPointSDOInfo>)).Deserialize(stream);
            }
        }

        public string FileName
        {
            get { return fileName; }
        }

        public string DirectoryName
        {
            get { return Path.GetDirectoryName(fileName); }
        }

        public List<SystemRecoveryPointSDOInfo> SdoList
        {
            get { return sdoList; }
        }
    }
}
