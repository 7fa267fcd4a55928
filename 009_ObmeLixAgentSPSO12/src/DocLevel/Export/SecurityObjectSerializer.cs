/*
 * Writes security objects into the deployment manifest. User, group, role and role assignment
 * exports are chosen by the export object's type and run against the context's XML writer.
 * Root-level types are wrapped in an object envelope that is started before the dispatch and ended
 * after it. Two static helpers turn group flag bits into boolean XML attributes and map single
 * event type codes to names.
 */
using ObmeLix.Agent.SPSO12;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class SecurityObjectSerializer : ExportSerializer
    {
        public SecurityObjectSerializer(ExportContext context)
            : base(context)
        {
        }

        public override void GetObjectData(Object obj, SerializationInfo info)
        {
            ExportObject exportObject = (ExportObject)obj;

			Guid parentWebId = exportObject.ParentWebId;
			// The envelope start and end are both gated on this one flag, so a root type gets a
			// matching pair of envelope elements when the export completes.
			bool isRootTag = IsRootElement( exportObject.TypeEnum);

			if (isRootTag)
				XmlFormatter.StartObjectEvnelope((ExportObject) obj, m_context.Xtw);

            // Of the four collection types accepted here, only Roles and RoleAssignments start an
            // export, each scoped to the parent web and written in the deployment manifest
            // namespace. Users and Groups get nothing inside the envelope.
            if ((exportObject.Type == typeof(DLRDeploymentUsers)) 
                || (exportObject.Type == typeof(DLRDeploymentGroups))
                || (exportObject.Type == typeof(DLRDeploymentRoles))
                || (exportObject.Type == typeof(DLRDeploymentRoleAssignments)))
            {
                if ((exportObject.Type == typeof(DLRDeploymentRoles)))
                    new RolesExport(m_context, parentWebId, (int)ObjectType.RoleMetadata, "urn:deployment-manifest-schema").Run();
                if( exportObject.Type == typeof(DLRDeploymentRoleAssignments) )
                    new RoleAssignmentsExport(m_context, parentWebId, (int)ObjectType.RoleAssignment, "urn:deployment-manifest-schema").Run();
            }
            else if (exportObject.Type == typeof(DLRDeploymentUserX))
            {
                // The per-object exports receive the whole export object rather than just the
                // parent web id.
                new UserXExport(m_context, exportObject).Run();
            }
            else if (exportObject.Type == typeof(DLRDeploymentGroupX))
            {
                new GroupXExport(m_context, exportObject).Run();
            }
            else if (exportObject.Type == typeof(DLRDeploymentRoleX))
            {
                new RoleXExport(m_context, exportObject).Run();
            }
            else if (exportObject.Type == typeof(DLRDeploymentRoleAssignmentX))
            {
                new RoleAssignmentXExport(m_context, exportObject).Run();
            }
			
			if (isRootTag)
				XmlFormatter.EndObjectEnvelope(m_context.Xtw);
        }

        /// <summary>
        /// s_groupFlagNames and s_groupFlags are parallel arrays: entry i of one names entry i of
        /// the other, so both must keep the same order and length.
        /// </summary>
        static private string[] s_groupFlagNames = new string[] { "OnlyAllowMembersViewMembership", "AllowMembersEditMembership", "AllowRequestToJoinLeave", "AutoAcceptRequestToJoinLeave" };
        static private DLRGroup.SPGroupFlags[] s_groupFlags = new DLRGroup.SPGroupFlags[] { DLRGroup.SPGroupFlags.OnlyAllowMembersViewMembership, DLRGroup.SPGroupFlags.AllowMembersEditMembership, DLRGroup.SPGroupFlags.AllowRequestToJoinLeave, DLRGroup.SPGroupFlags.AutoAcceptRequestToJoinLeave };
        internal static void GroupFlagsToXmlAttributes(int flags, System.Xml.XmlTextWriter xw)
        {
            // Only set bits produce output. For example, if just the AllowRequestToJoinLeave bit
            // is set in flags, a single AllowRequestToJoinLeave attribute with value true is
            // written, and no false attributes appear.
            for (int i = 0; i < s_groupFlags.Length; ++i)
            {
                if ((flags & (int)s_groupFlags[i]) != 0)
                {
                    xw.WriteStartAttribute(s_groupFlagNames[i]);
                    xw.WriteValue(true);
                    xw.WriteEndAttribute();
                }
            }
        }

        public static string EventTypeNameFromEventTypeCode(int iEventType)
        {
            string strEventName = null;
            // Exactly one recognized code must be passed. A value combining several codes, or any
            // unlisted value, throws InvalidOperationException instead of returning null.
            switch (iEventType)
            {
                case 0x1000000:
                    strEventName = "RoleUpdate";
                    break;

                case 0x2000000:
                    strEventName = "RoleAssignmentDelete";
                    break;

                case 0x800000:
                    strEventName = "RoleDelete";
                    break;

                case 0x400000:
                    strEventName = "MemberDelete";
                    break;

                case 0x200000:
                    strEventName = "MemberAdd";
                    break;

                case 0x80000:
                    strEventName = "RoleAssignmentAdd";
                    break;

                case 0x40000:
                    strEventName = "RoleAdd";
                    break;

                case 0x4000:
                    strEventName = "Delete";
                    break;

                case 0x2000:
                    strEventName = "Update";
                    break;

                case 0x1000:
                    strEventName = "Add";
                    break;

                default:
                    throw new InvalidOperationException();
            }
            return strEventName;
        }

		public static bool IsRootElement( SPObjectType type)
		{
			// True for the collection and single-object forms of users, groups, roles and role
			// assignments. Every other object type is written without an envelope by
			// GetObjectData.
			switch (type)
			{
				case SPObjectType.Users:
				case SPObjectType.UserX:
				case SPObjectType.Groups:
				case SPObjectType.GroupX:
				case SPObjectType.Roles:
				case SPObjectType.RoleX:
				case SPObjectType.RoleAssignments:
				case SPObjectType.RoleAssignmentX:
					return true;
				default:
					return false;
			}
		}
    }
}
