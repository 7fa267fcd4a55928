/*
 * A server node for a recovery point folder, labelled with the folder's default recovery point
 * name, which RecoveryMountPointNode reads back through NodeRecoveryPointFolder.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    public sealed class RecoveryServerNode : ServerNode
    {
        private RecoveryPointFolder recoveryPointFolder;
        public RecoveryServerNode(RecoveryPointFolder rpf)
            : base(((List<RecoveryPoint>)rpf
                )[rpf.GetDefaultRecoveryPointIndex()].RecoveryPointName)
        {
            recoveryPointFolder = rpf;
        }
        public RecoveryPointFolder NodeRecoveryPointFolder
        {
            get { return recoveryPointFolder; }
        }
    }
}
