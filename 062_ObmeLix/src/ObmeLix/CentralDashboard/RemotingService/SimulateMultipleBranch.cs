using System.Collections.Generic;
using System.Xml;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Lets one branch stand for many: each batch of changed records it sends is sent again under the
    /// UUIDs listed as Configuration/SimulateMultipleBranch/BranchUUID in Config.xml (branches
    /// registered for the purpose). Without such a list it sends nothing.
    /// </summary>
    public class SimulateMultipleBranch
    {
        private readonly List<string> branchUUIDs = new List<string>();

        public SimulateMultipleBranch()
        {
            XmlDocument xmlDoc = new XmlDocument();
            ServerConfig.LoadConfigFileWithRetry(xmlDoc, ClientConfig.fileFullPath);
            foreach (XmlNode node in xmlDoc.SelectNodes("//Configuration/SimulateMultipleBranch/BranchUUID"))
            {
                branchUUIDs.Add(node.InnerText.Trim());
            }
        }

        public void SynchronizeChangedRecords(RemotingWrapper remotingObject, ChangedRecord[] records, int leftRecordNum)
        {
            foreach (string branchUUID in branchUUIDs)
            {
                remotingObject.SynchronizeChangedRecords(branchUUID, records, leftRecordNum);
            }
        }
    }
}
