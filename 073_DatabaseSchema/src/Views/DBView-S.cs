/*
 * Declares two views as attribute-described joins. ST_DisabledInfoPerNode joins each disabled node
 * to its group through DisabledGroupId and orders by NodeId then From, with Till nullable.
 * ST_UserIdsPerTree joins tree group access to group membership on GroupId and orders by TreeId
 * then GroupId.
 */
using System;
using EPO.Framework.Objects;
using EPO.Database.Sql.Objects;

namespace DatabaseSchema.Views
{
	[DBJoin(0, "ST_DisabledNode", "DisabledGroupId", "ST_DisabledGroup", "Id")]
	[DBOrder(0, "ST_DisabledNode", "NodeId")]
	[DBOrder(1, "ST_DisabledGroup", "From")]
	public abstract class ST_DisabledInfoPerNode: DBObject<ST_DisabledInfoPerNode>
	{
		[DBColumn("ST_DisabledNode", "NodeId")]
		public abstract int NodeId { get; set; }
		
		[DBColumn("ST_DisabledNode", "DisabledGroupId")]
		public abstract int GroupId { get; set; }
		
		[DBColumn("ST_DisabledGroup", "From")]
		public abstract DateTime From { get; set; }
		
		[DBColumn("ST_DisabledGroup", "Till")]
		public abstract DateTime? Till { get; set; }
	}
	
	[DBJoin(0, "ST_TreesGroupAccess", "GroupId", "Sec_UsersInGroup", "GroupId")]
	[DBOrder(0, "ST_TreesGroupAccess", "TreeId")]
	[DBOrder(1, "ST_TreesGroupAccess", "GroupId")]
	public abstract class ST_UserIdsPerTree: DBObject<ST_UserIdsPerTree>
	{
		[DBColumn("ST_TreesGroupAccess", "TreeId")]
		public abstract int TreeId { get; set; }
		
		[DBColumn("Sec_UsersInGroup", "UserId")]
		public abstract int UserId { get; set; }
	}
}
