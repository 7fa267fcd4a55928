/*
 * Numbers the kinds of SharePoint objects. Min and Max bound the range, with Min equal to Site at
 * 0 and Max one past Feature; SPWeb is another name for Web.
 */
using System.Collections.Generic;
using System.IO;

using ObmeLix.Agent.SPSO12.DocLevel.Export;

namespace ObmeLix.Agent.SPSO12
{
    internal enum SPObjectType
    {
        Min = 0,
        Site = 0,
        Web = 1,
        SPWeb = Web,
        Folder = 2,
        List = 3,
        ListItem = 4,
        File = 5,
        DocLibFolder = 6,
        DocLibFile = 7,
        ContentType = 8,
        WebStructure = 9,
        Field = 10,
        Users = 11,
        UserX = 12,
        Groups = 13,
        GroupX = 14,
        Roles = 15,
        RoleX = 16,
        RoleAssignments = 17,
        RoleAssignmentX = 18,
        Feature = 19,
        Max = 20,
    }
}
