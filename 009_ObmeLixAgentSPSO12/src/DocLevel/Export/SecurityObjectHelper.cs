using System;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// This helper class is responsible for SQL call handling of the Security objects
    /// on per object basis.  It extracts data about individual objects from the database
    /// as required, however it does not manage the collection of objects.
    /// </summary>
    /// <see cref="ObmeLix.Agent.SPSO12.DocLevel.Export.ObjectHelper"/>
    internal class SecurityObjectHelper : ObjectHelper
    {
        /// <summary>
        /// Initializes a new instance of a SecurityObjectHelper.
        /// </summary>
        /// <param name="context">The context for this export session.</param>
        public SecurityObjectHelper(ExportContext context) : base(context)
        {
        }

        /// <summary>
        /// This method is not intended to be used in context for security objects.
        /// </summary>
        ///<exception cref="System.NotSupportedException">
        /// Security Object helper should not invoke this method.
        /// </exception>
        /// <see cref="ObmeLix.Agent.SPSO12.DocLevel.Export.ObjectHelper.GetNextBatchQuery"/>
        protected override SqlCommand GetNextBatchQuery()
        {
            // Security objects are not fetched in batches, so any batch query throws.
            throw new NotSupportedException();
        }

        /// <see cref="ObmeLix.Agent.SPSO12.DocLevel.Export.ObjectHelper.RetrieveData"/>
        public override void RetrieveData(ExportObject exportObject)
        {
            // Only the Type is set here; nothing is read from the database. A null exportObject
            // throws NullReferenceException.
            switch (exportObject.TypeEnum)
            {
                case SPObjectType.Users:
                    exportObject.Type = typeof (DLRDeploymentUsers);
                    break;
                case SPObjectType.UserX:
                    exportObject.Type = typeof (DLRDeploymentUserX);
                    break;
                case SPObjectType.Groups:
                    exportObject.Type = typeof(DLRDeploymentGroups);
                    break;
                case SPObjectType.GroupX:
                    exportObject.Type = typeof(DLRDeploymentGroupX);
                    break;
                case SPObjectType.Roles:
                    exportObject.Type = typeof(DLRDeploymentRoles);
                    break;
                case SPObjectType.RoleX:
                    exportObject.Type = typeof(DLRDeploymentRoleX);
                    break;
                case SPObjectType.RoleAssignments:
                    exportObject.Type = typeof(DLRDeploymentRoleAssignments);
                    break;
                case SPObjectType.RoleAssignmentX:
                    exportObject.Type = typeof(DLRDeploymentRoleAssignmentX);
                    break;
                // Other object types keep whatever Type they already had.
                default:
                    break;
            }
        }
    }
}
