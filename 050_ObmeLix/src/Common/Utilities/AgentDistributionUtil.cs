/*
 * Converts backup agent types between the AgentType enum, the localized WPFDashboard labels and
 * integer codes, and prepares agent version counts for display. AgentTypeToString,
 * StringToAgentType and AgentTypesToStrings each pair an enum member with a label, and they must
 * keep the same pairs so that a label produced by one parses back to the same member. For example,
 * FileSystem pairs with AgentType_CLIENT and BEHIND pairs with AgentType_VMOFA.
 * MergeAgentDistribution gathers every entry whose major version is 0 into one bucket, and
 * GetVersion shows that bucket as the undetected-version label. ColorPool is independent state
 * that hands out one brush per call.
 */
using System.Collections.Generic;
using System.Linq;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using System.Windows.Media;

namespace Common.Utilities
{
	public static class AgentDistributionUtil
	{
		/// <summary>
		/// Each instance counts its own calls and is never reset, so a fresh pool is needed to
		/// restart the color sequence.
		/// </summary>
		public class ColorPool
		{
			private int _total;
			private int _current;

			public ColorPool(int total)
			{
				this._total = total;
				// Starting at -1 lets the pre-increment in GetNext make the first returned index
				// 0.
				this._current = -1;
			}

			public Brush GetNext()
			{
				this._current++;
				// Calls are served from the fixed priority palette first. Example: with 5 priority
				// colors, calls 1 to 5 return priority colors 0 to 4, and call 6 uses
				// ColorUtil.GetColor(total, 5).
				if (this._current < ColorUtil.PRIORITYCOLOR.Length)
				{
					return ColorUtil.GetPriorityColor(this._current);
				}
				return ColorUtil.GetColor(this._total, this._current);
			}
		}

		/// <summary>
		/// The combination leaves out NAS and All, so the "%" wildcard in StringToAgentType does
		/// not select NAS agents.
		/// </summary>
		public static AgentType AllAgents
		{
			get
			{
				return AgentType.DPM | AgentType.SQL |
				AgentType.EXCHANGE | AgentType.ORACLE |
				AgentType.FileSystem | AgentType.INFORMIX |
				AgentType.SYBASE | AgentType.LOTUS_DOMINO |
				AgentType.SAP | AgentType.INGRES |
				AgentType.TAPE | AgentType.BEHIND |
				AgentType.VMAGENT |
				AgentType.SHAREPOINT | AgentType.VSS_WRITER;
			}
		}

		/// <summary>
		/// All and any member without a case, including combined flag values, give an empty string.
		/// AgentTypesToStrings is the method for flag combinations.
		/// </summary>
		public static string AgentTypeToString(AgentType type)
		{
			switch (type)
			{
				case AgentType.All:
					return string.Empty;
				case AgentType.DPM:
					return WPFDashboard.AgentType_DPM;
				case AgentType.SQL:
					return WPFDashboard.AgentType_SQL;
				case AgentType.SHAREPOINT:
					return WPFDashboard.AgentType_SHAREPOINT;
				case AgentType.EXCHANGE:
					return WPFDashboard.AgentType_EXCHANGE;
				case AgentType.ORACLE:
					return WPFDashboard.AgentType_ORACLE;
				case AgentType.INFORMIX:
					return WPFDashboard.AgentType_INFORMIX;
				case AgentType.SYBASE:
					return WPFDashboard.AgentType_SYBASE;
				case AgentType.LOTUS_DOMINO:
					return WPFDashboard.AgentType_LOTUS_DOMINO;
				case AgentType.SAP:
					return WPFDashboard.AgentType_SAP;
				case AgentType.INGRES:
					return WPFDashboard.AgentType_INGRES;
				case AgentType.FileSystem:
					return WPFDashboard.AgentType_CLIENT;
				case AgentType.TAPE:
					return WPFDashboard.AgentType_OPENFILE;
				case AgentType.NAS:
					return WPFDashboard.AgentType_NAS;
				case AgentType.VMAGENT:
					return WPFDashboard.AgentType_VMAGENT;
				case AgentType.VSS_WRITER:
					return WPFDashboard.AgentType_VMFS;
				case AgentType.BEHIND:
					return WPFDashboard.AgentType_VMOFA;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Labels are compared exactly with ==, so case or whitespace differences do not match. "%"
		/// is a wildcard that yields the AllAgents combination, not AgentType.All.
		/// </summary>
		public static AgentType StringToAgentType(string type)
		{
			if (type == "%")
			{
				return AllAgents;
			}
			if (type == WPFDashboard.AgentType_DPM)
			{
				return AgentType.DPM;
			}
			if (type == WPFDashboard.AgentType_EXCHANGE)
			{
				return AgentType.EXCHANGE;
			}
			if (type == WPFDashboard.AgentType_INFORMIX)
			{
				return AgentType.INFORMIX;
			}
			if (type == WPFDashboard.AgentType_INGRES)
			{
				return AgentType.INGRES;
			}
			if (type == WPFDashboard.AgentType_LOTUS_DOMINO)
			{
				return AgentType.LOTUS_DOMINO;
			}
			if (type == WPFDashboard.AgentType_ORACLE)
			{
				return AgentType.ORACLE;
			}
			if (type == WPFDashboard.AgentType_SAP)
			{
				return AgentType.SAP;
			}
			if (type == WPFDashboard.AgentType_SHAREPOINT)
			{
				return AgentType.SHAREPOINT;
			}
			if (type == WPFDashboard.AgentType_SQL)
			{
				return AgentType.SQL;
			}
			if (type == WPFDashboard.AgentType_CLIENT)
			{
				return AgentType.FileSystem;
			}
			if (type == WPFDashboard.AgentType_OPENFILE)
			{
				return AgentType.TAPE;
			}
			if (type == WPFDashboard.AgentType_NAS)
			{
				return AgentType.NAS;
			}
			if (type == WPFDashboard.AgentType_VMAGENT)
			{
				return AgentType.VMAGENT;
			}
			if (type == WPFDashboard.AgentType_VMFS)
			{
				return AgentType.VSS_WRITER;
			}
			if (type == WPFDashboard.AgentType_VMOFA)
			{
				return AgentType.BEHIND;
			}
			// There is no explicit check for the Sybase label. It and any string matching none of
			// the labels above, including null, end here.
			return AgentType.SYBASE;
		}

		/// <summary>
		/// Tests each flag with a bitwise AND. The fixed order of the checks sets the order of the
		/// output. Example: SQL | ORACLE gives the ORACLE label first and then the SQL label. A
		/// value with no listed flag set gives an empty array.
		/// </summary>
		public static string[] AgentTypesToStrings(AgentType at)
		{
			List<string> list = new List<string>();
			if ((at & AgentType.NAS) == AgentType.NAS)
			{
				list.Add(WPFDashboard.AgentType_NAS);
			}
			if ((at & AgentType.DPM) == AgentType.DPM)
			{
				list.Add(WPFDashboard.AgentType_DPM);
			}
			if ((at & AgentType.EXCHANGE) == AgentType.EXCHANGE)
			{
				list.Add(WPFDashboard.AgentType_EXCHANGE);
			}
			if ((at & AgentType.INFORMIX) == AgentType.INFORMIX)
			{
				list.Add(WPFDashboard.AgentType_INFORMIX);
			}
			if ((at & AgentType.INGRES) == AgentType.INGRES)
			{
				list.Add(WPFDashboard.AgentType_INGRES);
			}
			if ((at & AgentType.LOTUS_DOMINO) == AgentType.LOTUS_DOMINO)
			{
				list.Add(WPFDashboard.AgentType_LOTUS_DOMINO);
			}
			if ((at & AgentType.ORACLE) == AgentType.ORACLE)
			{
				list.Add(WPFDashboard.AgentType_ORACLE);
			}
			if ((at & AgentType.SAP) == AgentType.SAP)
			{
				list.Add(WPFDashboard.AgentType_SAP);
			}
			if ((at & AgentType.SHAREPOINT) == AgentType.SHAREPOINT)
			{
				list.Add(WPFDashboard.AgentType_SHAREPOINT);
			}
			if ((at & AgentType.SQL) == AgentType.SQL)
			{
				list.Add(WPFDashboard.AgentType_SQL);
			}
			if ((at & AgentType.SYBASE) == AgentType.SYBASE)
			{
				list.Add(WPFDashboard.AgentType_SYBASE);
			}
			if ((at & AgentType.FileSystem) == AgentType.FileSystem)
			{
				list.Add(WPFDashboard.AgentType_CLIENT);
			}
			if ((at & AgentType.TAPE) == AgentType.TAPE)
			{
				list.Add(WPFDashboard.AgentType_OPENFILE);
			}
			if ((at & AgentType.VMAGENT) == AgentType.VMAGENT)
			{
				list.Add(WPFDashboard.AgentType_VMAGENT);
			}
			if ((at & AgentType.BEHIND) == AgentType.BEHIND)
			{
				list.Add(WPFDashboard.AgentType_VMOFA);
			}
			if ((at & AgentType.VSS_WRITER) == AgentType.VSS_WRITER)
			{
				list.Add(WPFDashboard.AgentType_VMFS);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Entries with a known version are sorted newest first, by major version and then minor
		/// version. Example: {2.1 ×3, 0.5 ×2, 3.0 ×1, 0.0 ×4} becomes [3.0 ×1, 2.1 ×3, 0.0 ×6]. The
		/// minor versions of major-0 entries are dropped. A null array throws from LINQ's Where.
		/// </summary>
		public static AgentDistribution[] MergeAgentDistribution(AgentDistribution[] orignal)
		{
			var merged = orignal.Where((AgentDistribution d) => d.MajorVersion != 0).OrderByDescending((AgentDistribution d) => d.MajorVersion)
				.ThenByDescending((AgentDistribution d) => d.MinorVersion)
				.ToList();
			// Enumerable.Sum over int is checked, so counts that exceed int.MaxValue throw
			// OverflowException. If the sum is 0, no undetected bucket is appended.
			int sum = orignal.Where((d) => d.MajorVersion == 0).Select((d) => d.Count).Sum();
			if (sum > 0)
			{
				merged.Add(new AgentDistribution
				{
					MajorVersion = 0,
					MinorVersion = 0,
					Count = sum
				});
			}
			return merged.ToArray();
		}

		/// <summary>
		/// Example: major 5 and minor 12 give "5.12". Any entry with major 0, whatever its minor
		/// version, shows the undetected label.
		/// </summary>
		public static string GetVersion(AgentDistribution distribution)
		{
			if (distribution.MajorVersion == 0)
			{
				return WPFDashboard.AgentDistributionReport_UndetectedVersion;
			}
			return distribution.MajorVersion + "." + distribution.MinorVersion;
		}

		/// <summary>
		/// Each listed integer maps to exactly one agent type. For example, 2 gives SQL and
		/// 0x40000000 gives NAS. A combined value such as 3 matches no single code.
		/// </summary>
		public static AgentType Int32ToAgentType(int type)
		{
			if (type == 1)
			{
				return AgentType.DPM;
			}
			if (type == 8)
			{
				return AgentType.EXCHANGE;
			}
			if (type == 32)
			{
				return AgentType.INFORMIX;
			}
			if (type == 512)
			{
				return AgentType.INGRES;
			}
			if (type == 128)
			{
				return AgentType.LOTUS_DOMINO;
			}
			if (type == 16)
			{
				return AgentType.ORACLE;
			}
			if (type == 256)
			{
				return AgentType.SAP;
			}
			if (type == 4)
			{
				return AgentType.SHAREPOINT;
			}
			if (type == 2)
			{
				return AgentType.SQL;
			}
			if (type == 1024)
			{
				return AgentType.FileSystem;
			}
			if (type == 2048)
			{
				return AgentType.TAPE;
			}
			if (type == 0x40000000)
			{
				return AgentType.NAS;
			}
			if (type == 4096)
			{
				return AgentType.VMAGENT;
			}
			if (type == 0x10000000)
			{
				return AgentType.VSS_WRITER;
			}
			if (type == 0x20000000)
			{
				return AgentType.BEHIND;
			}
			if (type == 64)
			{
				return AgentType.SYBASE;
			}
			// Unlisted codes, including 0 and combined values, fall back to All.
			return AgentType.All;
		}
	}
}
