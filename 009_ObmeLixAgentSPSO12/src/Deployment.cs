/*
 * Declares the record types that the deployment export code refers to, all of them without members
 * here, plus a group record whose nested flag set describes how membership of a group may be
 * viewed, edited, requested and accepted.
 */
namespace ObmeLix.Agent.SPSO12
{
    using System;
    using System.Data.SqlClient;

    class DLRDeploymentUsers
    {
    }
    class DLRDeploymentUserX
    {
    }
    class DLRDeploymentGroups
    {
    }

    class DLRDeploymentGroupX
    {
    }

    class DLRDeploymentRoles
    {
    }

    class DLRDeploymentRoleX
    {
    }
    class DLRDeploymentRoleAssignments
    {
    }

    class DLRDeploymentRoleAssignmentX
    {
    }
    class DLRDeploymentWebStructure
    {
    }

    class DLRAttachmentCollection
    {
    }
    class DLRDeploymentFieldTemplate
    {
    }
    class DLRFieldLinkCollection
    {
    }
    class DLRFieldLink
    {

    }

    class DLRDocumentLibrary
    {
    }

    class DLRPictureLibrary
    {
    }

    class DLRViewCollection
    {
    }

    class DLRView
    {
    }

    class DLRDeploymentWebPartCollection
    {
    }

    class DLRPersonalizationCollection 
    {
    }

    class DLRFormCollection
    {
    }

    class DLRForm
    {
    }
    class DLRFolder
    {
    }

    class DLRFile
    {
    }

    class DLRFileVersionCollection
    {
    }

    class DLRListItem
    {
    }

    class DLRListItemVersionCollection
    {
    }
    class DLRLinkCollection
    {
    }

    class DLREventReceiverDefinitionCollection
    {
    }
    class DLREventReceiverDefinition
    {
    }

    class DLRListDeletedFields
    {
    }

    class DLRAlert
    {
    }

    class DLRViewStyle
    {
    }
    class DLRFieldCollection
    {
    }

    class DLRAlertCollection
    {

    }

    class DLRGroup
    {
        /// <summary>
        /// Flags lets these values combine bitwise. A group that lets members edit membership and
        /// accepts join or leave requests automatically holds 0x2 | 0x8 = 0xA, and a test for one
        /// option masks with its bit.
        /// </summary>
        [Flags]
        internal enum SPGroupFlags
        {
            /// <summary>
            /// Zero means no option is set, so it can't be found with a mask; compare for equality
            /// instead.
            /// </summary>
            None = 0x0,
            OnlyAllowMembersViewMembership = 0x1,
            AllowMembersEditMembership = 0x2,
            AllowRequestToJoinLeave = 0x4,
            AutoAcceptRequestToJoinLeave = 0x8,
        }
    }
}
