/*
 * Resolves the column descriptor for each persisted column of the BV_BusinessViewNodeLink table
 * once per type, by passing the table name and the column name to FindColumn in static field
 * initializers. Every instance shares the resulting ExtendedColumn objects. GetColumnAccess
 * compares an incoming query column against them with Equals to choose a field accessor, and each
 * accessor's Column property returns the same object. The table name is repeated in every call, so
 * renaming the table means changing each of them.
 */
using EPO.Interfaces.Database;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;

namespace DBObject.Impl_DatabaseSchema
{
	/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink">
	/// </copydoc>
	public sealed partial class BV_BusinessViewNodeLink
	{
		/// <summary>
		/// Static initializers run in textual order when the type is first used, so this lookup
		/// runs first. The descriptor then stays in place for the life of the program.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = FindColumn("BV_BusinessViewNodeLink","Id");
		internal static ExtendedColumn _DBColumn_BusinessViewId = FindColumn("BV_BusinessViewNodeLink","BusinessViewId");
		internal static ExtendedColumn _DBColumn_NodeId = FindColumn("BV_BusinessViewNodeLink","NodeId");
		internal static ExtendedColumn _DBColumn_NodeSubPath = FindColumn("BV_BusinessViewNodeLink","NodeSubPath");
		internal static ExtendedColumn _DBColumn_X = FindColumn("BV_BusinessViewNodeLink","X");
		internal static ExtendedColumn _DBColumn_Y = FindColumn("BV_BusinessViewNodeLink","Y");
		internal static ExtendedColumn _DBColumn_FillColorRGB = FindColumn("BV_BusinessViewNodeLink","FillColorRGB");
		internal static ExtendedColumn _DBColumn_UseBorder = FindColumn("BV_BusinessViewNodeLink","UseBorder");
		internal static ExtendedColumn _DBColumn_BorderColorRGB = FindColumn("BV_BusinessViewNodeLink","BorderColorRGB");
		internal static ExtendedColumn _DBColumn_ToleranceRGB = FindColumn("BV_BusinessViewNodeLink","ToleranceRGB");
		internal static ExtendedColumn _DBColumn_DontColorNormal = FindColumn("BV_BusinessViewNodeLink","DontColorNormal");
		internal static ExtendedColumn _DBColumn_Opacity = FindColumn("BV_BusinessViewNodeLink","Opacity");
		internal static ExtendedColumn _DBColumn_DataKey = FindColumn("BV_BusinessViewNodeLink","DataKey");
		internal static ExtendedColumn _DBColumn_IsVirtual = FindColumn("BV_BusinessViewNodeLink","IsVirtual");
		internal static ExtendedColumn _DBColumn_DisplayAs = FindColumn("BV_BusinessViewNodeLink","DisplayAs");
		internal static ExtendedColumn _DBColumn_NFontName = FindColumn("BV_BusinessViewNodeLink","NFontName");
		internal static ExtendedColumn _DBColumn_NFontSize = FindColumn("BV_BusinessViewNodeLink","NFontSize");
		internal static ExtendedColumn _DBColumn_NFontStyle = FindColumn("BV_BusinessViewNodeLink","NFontStyle");
		internal static ExtendedColumn _DBColumn_Round = FindColumn("BV_BusinessViewNodeLink","Round");
	}
}
