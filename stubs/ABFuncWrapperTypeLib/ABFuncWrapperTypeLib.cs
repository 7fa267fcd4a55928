// Stand-in for the backup engine's COM wrapper type library (ABFuncWrapperTypeLib). The engine is
// plain: ABEngine keeps in memory the logins, jobs, tapes, sessions, catalog entries, messages and
// management marks handed to it, and every query answers from those. The type library's record
// and list interfaces stand here as classes holding their values by field name. Logins, server type,
// version and primary server come from ObmeLixNative.ini, the settings of stubs/native.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ABFuncWrapperTypeLib
{
    /// <summary>What the engine holds; empty until something hands it records.</summary>
    public static class ABEngine
    {
        public static readonly List<string[]> Logins = new List<string[]>();
        public static readonly List<string> Jobs = new List<string>();
        public static readonly List<IABTapeRecW> Tapes = new List<IABTapeRecW>();
        public static readonly List<IABSessRec> Sessions = new List<IABSessRec>();
        public static readonly List<IABDetailExtRecEXW> Catalog = new List<IABDetailExtRecEXW>();
        public static readonly List<IABMsgRecW> Messages = new List<IABMsgRecW>();
        /// <summary>Names, stream names and strings of sessions: key "kind:session:id".</summary>
        public static readonly Dictionary<string, string> SessionStrings = new Dictionary<string, string>();
        /// <summary>Management marks by edge server id: status, user, domain, wsdl.</summary>
        public static readonly Dictionary<string, object[]> ManageMarks = new Dictionary<string, object[]>(StringComparer.OrdinalIgnoreCase);
        internal static readonly Dictionary<uint, Queue<IABDetailExtRecEXW>> Queries = new Dictionary<uint, Queue<IABDetailExtRecEXW>>();
        internal static uint lastQuery;

        /// <summary>The value of key in ObmeLixNative.ini beside this assembly (the program's folder), read
        /// at every call as stubs/native reads it; null when the key is not set.</summary>
        public static string Setting(string key)
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(ABEngine).Assembly.Location), "ObmeLixNative.ini");
            if (!File.Exists(file)) return null;
            foreach (string line in File.ReadAllLines(file))
            {
                string l = line.Trim();
                int eq = l.IndexOf('=');
                if (eq > 0 && l[0] != '#' && l.Substring(0, eq).Trim().Equals(key, StringComparison.OrdinalIgnoreCase)) return l.Substring(eq + 1).Trim();
            }
            return null;
        }

        internal static uint Number(string text) { uint n; return uint.TryParse(text, out n) ? n : 0; }
    }

    /// <summary>Values of one engine record by field name; a field never set reads as default.</summary>
    public class ABRecord
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public ABRecord Set(string name, object value) { Values[name] = value; return this; }

        protected void Get<T>(string name, ref T v)
        {
            object o;
            v = Values.TryGetValue(name, out o) && o != null ? (o is T ? (T)o : (T)Convert.ChangeType(o, typeof(T))) : default(T);
        }

        internal long Num(string name) { object o; return Values.TryGetValue(name, out o) && o != null ? Convert.ToInt64(o) : 0; }

        internal string Text(string name) { object o; return Values.TryGetValue(name, out o) ? o as string ?? "" : ""; }

        internal T CopyTo<T>(T target) where T : ABRecord { foreach (var kv in Values) target.Values[kv.Key] = kv.Value; return target; }
    }

    public class IABResultInfo
    {
        private readonly int errorCode;
        public IABResultInfo(int errorCode) { this.errorCode = errorCode; }
        public void GetErrorCode(ref int code) { code = errorCode; }
    }

    /// <summary>The engine's enumerators: HasNext/GetNext over a snapshot.</summary>
    public class ABList
    {
        private readonly Queue<object> items;
        public ABList(IEnumerable<object> items) { this.items = new Queue<object>(items); }
        public void HasNext(ref bool more) { more = items.Count > 0; }
        public void GetNext(ref object item) { item = items.Dequeue(); }
    }

    public class IABTAPEDATAEXList : ABList { public IABTAPEDATAEXList(IEnumerable<object> i) : base(i) { } }
    public class IABTapePropertyList : ABList { public IABTapePropertyList(IEnumerable<object> i) : base(i) { } }
    public class IABDetailExtRecEXWList : ABList { public IABDetailExtRecEXWList(IEnumerable<object> i) : base(i) { } }
    public class IABMsgRecWList : ABList { public IABMsgRecWList(IEnumerable<object> i) : base(i) { } }
    public class IABStringList : ABList { public IABStringList(IEnumerable<string> i) : base(i.Select(s => (object)new IABStringInfo().Set("String", s))) { } }
    public class IABDWORDList : ABList
    {
        public IABDWORDList(IEnumerable<uint> i) : base(i.Cast<object>()) { }
        public void GetNext(ref uint value) { object o = null; GetNext(ref o); value = (uint)o; }
    }

    public class ABJobWrapperClass : IABJobWrapper { }

    public class IABJobWrapper
    {
        /// <summary>Keeps the script; the job id is its 1-based place in ABEngine.Jobs.</summary>
        public void SubmitJob(string script, ref int jobId, ref object result)
        {
            lock (ABEngine.Jobs) { ABEngine.Jobs.Add(script); jobId = ABEngine.Jobs.Count; }
            result = new IABResultInfo(string.IsNullOrEmpty(script) ? 1 : 0);
        }
    }

    public class ABTSIWrapperClass : IABTSIWrapper { }

    public class IABTSIWrapper
    {
        private const int OK = 0, NotFound = 1;

        /// <summary>Accepts the users of the settings (User.&lt;name&gt;=&lt;password&gt;), as Auth.Native's Validate does.</summary>
        public void ConnectPellaRa(string user, string password, uint authMode, ref object result)
        {
            bool known = !string.IsNullOrEmpty(user) && ABEngine.Setting("User." + user) == (password ?? "");
            if (known) lock (ABEngine.Logins) ABEngine.Logins.Add(new[] { Environment.MachineName, user, password ?? "", authMode.ToString() });
            result = new IABResultInfo(known ? OK : NotFound);
        }

        /// <summary>The settings' ServerType (cstool's 0 unknown, 1 primary, 2 member, 3 standalone) as the engine's type.</summary>
        public void GetServerType(ref uint type, ref object result)
        {
            type = new uint[] { 0, 1, 5, 4 }.ElementAtOrDefault((int)ABEngine.Number(ABEngine.Setting("ServerType")));
            result = new IABResultInfo(OK);
        }

        /// <summary>A member or standalone server is a branch of the primary's global database.</summary>
        public void IsPellaraBranch(ref bool isBranch, ref object result)
        {
            uint type = ABEngine.Number(ABEngine.Setting("ServerType"));
            isBranch = type == 2 || type == 3;
            result = new IABResultInfo(OK);
        }

        /// <summary>Version "major.minor.sp" and BuildNumber of the settings.</summary>
        public void GetPellaraVersionInfo(ref uint major, ref uint minor, ref uint build, ref object result)
        {
            string[] version = (ABEngine.Setting("Version") ?? "").Split('.');
            major = ABEngine.Number(version[0]); minor = ABEngine.Number(version.ElementAtOrDefault(1)); build = ABEngine.Number(ABEngine.Setting("BuildNumber"));
            result = new IABResultInfo(OK);
        }

        public void MarkPellaraManageStatus(string edgeServerId, string user, string password, string domain, string wsdl, bool overwrite, uint status, ref string errorMessage, ref object result)
        {
            lock (ABEngine.ManageMarks) ABEngine.ManageMarks[edgeServerId] = new object[] { status, user, domain, wsdl };
            errorMessage = "";
            result = new IABResultInfo(OK);
        }

        public void GetPellaraManageStatus(string edgeServerName, ref uint status, ref object result)
        {
            object[] mark;
            status = ABEngine.ManageMarks.TryGetValue(edgeServerName ?? "", out mark) ? (uint)mark[0] : 0;
            result = new IABResultInfo(OK);
        }

        public void GetManagedEdgeServer(ref string serverName, ref object result)
        {
            serverName = ABEngine.ManageMarks.Where(m => (uint)m.Value[0] == 1).Select(m => m.Key).FirstOrDefault() ?? "";
            result = new IABResultInfo(OK);
        }

        /// <summary>The managing server's id as uuid, its domain, and the host of its wsdl address.</summary>
        public void GetEdgeCentralManagerInfo2(ref string uuid, ref string domain, ref string hostName, ref object result)
        {
            var mark = ABEngine.ManageMarks.FirstOrDefault(m => (uint)m.Value[0] == 1);
            uuid = mark.Key ?? "";
            domain = mark.Value == null ? "" : (string)mark.Value[2];
            hostName = mark.Value == null ? "" : (string)mark.Value[3];
            result = new IABResultInfo(OK);
        }

        /// <summary>The domain's primary server (PrimaryServer), which holds the global database; not found when unset.</summary>
        public void GetGDBServer(ref object serverName, ref object result)
        {
            string primary = ABEngine.Setting("PrimaryServer");
            serverName = new IABStringInfo().Set("String", primary ?? "");
            result = new IABResultInfo(string.IsNullOrEmpty(primary) ? NotFound : OK);
        }

        public void GetTapeRecListForRestore(ref object list, ref object result)
        {
            list = new IABTapePropertyList(ABEngine.Tapes.Select(t => (object)new IABTapePropertyRec()
                .Set("Curkbwritten", t.Num("Curkbwritten")).Set("Lastformat", t.Num("Lastformat")).Set("Lastread", t.Num("Lastread"))
                .Set("Lastwrite", t.Num("Lastwrite")).Set("TapeType", t.Num("TapeType"))
                .Set("TapeData", new IABTAPEDATAEX2W().Set("SerialNum", t.Text("SerialNum")))));
            result = new IABResultInfo(OK);
        }

        public void GetTapeRecordW(string tapeName, short randomId, short seqNum, ref object tape, ref object result)
        {
            tape = ABEngine.Tapes.FirstOrDefault(t => t.Text("TapeName") == tapeName && t.Num("RandomID") == randomId && t.Num("SeqNum") == seqNum);
            result = new IABResultInfo(tape == null ? NotFound : OK);
        }

        public void GetSessionAndTapeRecBySesIDW(int sessionId, ref object session, ref object tape, ref object result)
        {
            var s = FindSession(sessionId);
            session = s;
            tape = s == null ? null : ABEngine.Tapes.FirstOrDefault(t => t.Num("id") == s.Num("tapeid"));
            result = new IABResultInfo(s == null ? NotFound : OK);
        }

        public void GetSessFlagEx(int sessionId, ref int flagEx, ref int encryptionAlgorithm, ref object result)
        {
            var s = FindSession(sessionId);
            flagEx = s == null ? 0 : (int)s.Num("SesFlags");
            encryptionAlgorithm = s == null ? 0 : (int)s.Num("encralgo");
            result = new IABResultInfo(s == null ? NotFound : OK);
        }

        /// <summary>The session of tapeData.SessionID with its tape's name, random id and sequence.</summary>
        public void GetTapeSessionInfoExW(ABTAPEDATAEXClass tapeData, ref object versionData, ref object result)
        {
            var s = FindSession(tapeData.Num("SessionID"));
            var t = s == null ? null : ABEngine.Tapes.FirstOrDefault(x => x.Num("id") == s.Num("tapeid"));
            if (s != null)
            {
                var v = s.CopyTo(new IABVersionDataExW()).Set("SessionID", s.Num("id")).Set("TotalKBytes", s.Num("totalkb"));
                if (t != null) v.Set("TapeName", t.Text("TapeName")).Set("RandomID", t.Num("RandomID")).Set("SeqNum", t.Num("SeqNum"));
                versionData = v;
            }
            result = new IABResultInfo(s == null ? NotFound : OK);
        }

        /// <summary>Sessions started within [begin, end] (0 = open end).</summary>
        public void GetSessionListEx2(ABTAPEDATAEXClass tapeData, int begin, int end, int flag, ref object list, ref object result)
        {
            list = new IABTAPEDATAEXList(ABEngine.Sessions.Where(s => s.Num("StartTime") >= begin && (end == 0 || s.Num("StartTime") <= end))
                .Select(s => (object)new IABTAPEDATAEX().Set("SessionID", s.Num("id")).Set("SesType", s.Num("SesType")).Set("SesStatus", s.Num("status"))));
            result = new IABResultInfo(OK);
        }

        /// <summary>The catalog entries of the session of tapeData.SessionID.</summary>
        public void GetDataListEx(ABTAPEDATAEXClass tapeData, ref object list, ref object result)
        {
            list = new IABTAPEDATAEXList(ABEngine.Catalog.Select(c => (ABRecord)c.Values["DetailRec"])
                .Where(d => d.Num("sesid") == tapeData.Num("SessionID"))
                .Select(d => (object)d.CopyTo(new IABTAPEDATAEX()).Set("SessionID", d.Num("sesid")).Set("FileSize", d.Num("lsize")).Set("FileSizeHigh", d.Num("hsize"))));
            result = new IABResultInfo(OK);
        }

        public void GetNameFromSessionW(int sessionId, uint id, ref object info, ref uint cpFlag, ref object result) { SessionString("name", sessionId, id, ref info, ref result); }

        public void GetStreamNameFromSessionW(int sessionId, uint id, ref object info, ref uint cpFlag, ref object result) { SessionString("stream", sessionId, id, ref info, ref result); }

        public void GetStringFromSessionW(int sessionId, uint id, ref object info, ref uint cpFlag, ref object result) { SessionString("string", sessionId, id, ref info, ref result); }

        public void CATLOGDB_QueryFirstExW(string computerName, string dir, bool caseSensitive, bool includeSubDir, uint begin, uint end, string pattern, ref uint handle, ref object result)
        {
            lock (ABEngine.Queries)
            {
                handle = ++ABEngine.lastQuery;
                ABEngine.Queries[handle] = new Queue<IABDetailExtRecEXW>(FindFiles(computerName, dir, caseSensitive, includeSubDir, pattern));
            }
            result = new IABResultInfo(OK);
        }

        public void CATLOGDB_QueryNextExW(uint handle, uint count, ref object list, ref uint cpFlag, ref object result)
        {
            Queue<IABDetailExtRecEXW> q;
            var items = new List<object>();
            lock (ABEngine.Queries)
                if (ABEngine.Queries.TryGetValue(handle, out q)) while (q.Count > 0 && items.Count < count) items.Add(q.Dequeue());
            list = new IABDetailExtRecEXWList(items);
            result = new IABResultInfo(q == null ? NotFound : OK);
        }

        public void CATLOGDB_QueryCloseW(uint handle, ref object result)
        {
            lock (ABEngine.Queries) result = new IABResultInfo(ABEngine.Queries.Remove(handle) ? OK : NotFound);
        }

        /// <summary>The path ids of the files whose long name matches the pattern on the host.</summary>
        public void SQLFindFileAddrListW(string pattern, string host, bool caseSensitive, string defStr, ref object list, ref uint cpFlag, bool first, ref object result)
        {
            list = new IABDWORDList(FindFiles(host, "", caseSensitive, true, pattern).Select(c => (uint)((ABRecord)c.Values["DetailRec"]).Num("PathID")));
            result = new IABResultInfo(OK);
        }

        public void QueryFileListEXW(string computerName, string dir, bool caseSensitive, bool includeSubDir, uint nameId, bool first, uint count, ref object list, ref uint cpFlag, ref object result)
        {
            list = new IABDetailExtRecEXWList(FindFiles(computerName, dir, caseSensitive, includeSubDir, "*").Take((int)count));
            result = new IABResultInfo(OK);
        }

        public void MsgFindFileExW(int flags, string host, string path, string pattern, uint begin, uint end, bool first, ref object list, ref uint cpFlag, ref object result)
        {
            list = new IABMsgRecWList(ABEngine.Messages.Where(m => Like(m.Text("objname"), pattern, false) && m.Num("objdate") >= begin && (end == 0 || m.Num("objdate") <= end)));
            result = new IABResultInfo(OK);
        }

        public void MsgFindFileW(int flags, string host, string path, string pattern, bool first, ref object list, ref uint cpFlag, ref object result)
        {
            list = new IABMsgRecWList(ABEngine.Messages.Where(m => Like(m.Text("objname"), pattern, false)));
            result = new IABResultInfo(OK);
        }

        /// <summary>User name then password of each login whose user, password and host contain the keywords.</summary>
        public void GetUsernameAndPassword(string user, string password, string host, ref object list, ref object result)
        {
            lock (ABEngine.Logins)
                list = new IABStringList(ABEngine.Logins.Where(l => l[1].Contains(user ?? "") && l[2].Contains(password ?? "") && l[0].Contains(host ?? ""))
                    .SelectMany(l => new[] { l[1], l[2] }).ToList());
            result = new IABResultInfo(OK);
        }

        private static IABSessRec FindSession(long id) { return ABEngine.Sessions.FirstOrDefault(s => s.Num("id") == id); }

        private static void SessionString(string kind, int sessionId, uint id, ref object info, ref object result)
        {
            string s;
            bool found = ABEngine.SessionStrings.TryGetValue(kind + ":" + sessionId + ":" + id, out s);
            info = new IABStringInfo().Set("String", s);
            result = new IABResultInfo(found ? OK : NotFound);
        }

        private static IEnumerable<IABDetailExtRecEXW> FindFiles(string host, string dir, bool caseSensitive, bool includeSubDir, string pattern)
        {
            var cmp = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string root = ((host ?? "") + "\\" + (dir ?? "")).TrimEnd('\\');
            return ABEngine.Catalog.Where(c =>
            {
                string path = c.Text("Path").TrimEnd('\\');
                bool inDir = path.Equals(root, cmp) || includeSubDir && path.StartsWith(root + "\\", cmp) || string.IsNullOrEmpty(host);
                return inDir && Like(c.Text("LongName"), pattern, caseSensitive);
            }).ToList();
        }

        /// <summary>Wildcards * and ? as the engine's file patterns take them.</summary>
        private static bool Like(string name, string pattern, bool caseSensitive)
        {
            string rx = "^" + System.Text.RegularExpressions.Regex.Escape(string.IsNullOrEmpty(pattern) ? "*" : pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(name ?? "", rx, caseSensitive ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }

    /// <summary>The tape data a caller hands in as a query key.</summary>
    public class ABTAPEDATAEXClass : IABTAPEDATAEX
    {
        public void SetDataType(byte v) { Set("DataType", v); }
        public void SetSesType(byte v) { Set("SesType", v); }
        public void SetSesStatus(ushort v) { Set("SesStatus", v); }
        public void SetSessionID(uint v) { Set("SessionID", v); }
        public void SetPathID(uint v) { Set("PathID", v); }
        public void SetLongNameID(uint v) { Set("LongNameID", v); }
        public void SetShortNameID(uint v) { Set("ShortNameID", v); }
        public void SetFileDate(uint v) { Set("FileDate", v); }
        public void SetFileSizeHigh(uint v) { Set("FileSizeHigh", v); }
        public void SetFileSize(uint v) { Set("FileSize", v); }
        public void SetQFAChunkNum(uint v) { Set("QFAChunkNum", v); }
        public void SetQFAChunkOffset(uint v) { Set("QFAChunkOffset", v); }
        public void SetrecordPos(uint v) { Set("recordPos", v); }
        public void SettapedataFlag(uint v) { Set("tapedataFlag", v); }
    }

    public class IABTAPEDATAEX : ABRecord
    {
        public void GetDataType(ref byte v) { Get("DataType", ref v); }
        public void GetSesType(ref byte v) { Get("SesType", ref v); }
        public void GetSesStatus(ref ushort v) { Get("SesStatus", ref v); }
        public void GetSessionID(ref uint v) { Get("SessionID", ref v); }
        public void GetPathID(ref uint v) { Get("PathID", ref v); }
        public void GetLongNameID(ref uint v) { Get("LongNameID", ref v); }
        public void GetShortNameID(ref uint v) { Get("ShortNameID", ref v); }
        public void GetFileDate(ref uint v) { Get("FileDate", ref v); }
        public void GetFileSizeHigh(ref uint v) { Get("FileSizeHigh", ref v); }
        public void GetFileSize(ref uint v) { Get("FileSize", ref v); }
        public void GetQFAChunkNum(ref uint v) { Get("QFAChunkNum", ref v); }
        public void GetQFAChunkOffset(ref uint v) { Get("QFAChunkOffset", ref v); }
        public void GetrecordPos(ref uint v) { Get("recordPos", ref v); }
        public void GettapedataFlag(ref uint v) { Get("tapedataFlag", ref v); }
    }

    public class IABTAPEDATAEX2W : IABTAPEDATAEX
    {
        public void GetSerialNum(ref string v) { Get("SerialNum", ref v); }
    }

    public class IABTapePropertyRec : ABRecord
    {
        public void GetCurkbwritten(ref int v) { Get("Curkbwritten", ref v); }
        public void GetLastformat(ref int v) { Get("Lastformat", ref v); }
        public void GetLastread(ref int v) { Get("Lastread", ref v); }
        public void GetLastwrite(ref int v) { Get("Lastwrite", ref v); }
        public void GetTapeflag_ext(ref int v) { Get("Tapeflag_ext", ref v); }
        public void GetTapeType(ref short v) { Get("TapeType", ref v); }
        public void Getreserved(ref string v) { Get("reserved", ref v); }
        public void GetTapeData(ref object v) { Get("TapeData", ref v); }
    }

    public class IABTapeRecW : ABRecord
    {
        public void Getid(ref int v) { Get("id", ref v); }
        public void Getfirstformat(ref int v) { Get("firstformat", ref v); }
        public void GetLastformat(ref int v) { Get("Lastformat", ref v); }
        public void Getexpiredate(ref int v) { Get("expiredate", ref v); }
        public void Getdestroyed(ref int v) { Get("destroyed", ref v); }
        public void Getblocksize(ref int v) { Get("blocksize", ref v); }
        public void Getoverwritepass(ref int v) { Get("overwritepass", ref v); }
        public void Getudepass(ref int v) { Get("udepass", ref v); }
        public void Getcurmediaerr(ref int v) { Get("curmediaerr", ref v); }
        public void Getcurswerr(ref int v) { Get("curswerr", ref v); }
        public void Getcursrerr(ref int v) { Get("cursrerr", ref v); }
        public void Getcurusagetime(ref int v) { Get("curusagetime", ref v); }
        public void GetCurkbwritten(ref int v) { Get("Curkbwritten", ref v); }
        public void Getttlwritepass(ref int v) { Get("ttlwritepass", ref v); }
        public void Getttlreadpass(ref int v) { Get("ttlreadpass", ref v); }
        public void Getttlmediaerr(ref int v) { Get("ttlmediaerr", ref v); }
        public void Getttlswerr(ref int v) { Get("ttlswerr", ref v); }
        public void Getttlsrerr(ref int v) { Get("ttlsrerr", ref v); }
        public void Getttlusagetime(ref int v) { Get("ttlusagetime", ref v); }
        public void Getttlkbwritten(ref int v) { Get("ttlkbwritten", ref v); }
        public void GetLastwrite(ref int v) { Get("Lastwrite", ref v); }
        public void GetLastread(ref int v) { Get("Lastread", ref v); }
        public void Getlocatsentdate(ref int v) { Get("locatsentdate", ref v); }
        public void Getlocatid(ref int v) { Get("locatid", ref v); }
        public void GetMBOsavesetno(ref int v) { Get("MBOsavesetno", ref v); }
        public void Gettapeflag(ref int v) { Get("tapeflag", ref v); }
        public void GetRandomID(ref short v) { Get("RandomID", ref v); }
        public void GetSeqNum(ref short v) { Get("SeqNum", ref v); }
        public void GetTapeType(ref short v) { Get("TapeType", ref v); }
        public void Getformatcode(ref short v) { Get("formatcode", ref v); }
        public void Getmediacode(ref short v) { Get("mediacode", ref v); }
        public void Getdensitycode(ref short v) { Get("densitycode", ref v); }
        public void Getttlraidtapes(ref short v) { Get("ttlraidtapes", ref v); }
        public void Getcurraidtapes(ref short v) { Get("curraidtapes", ref v); }
        public void Gettapestatus(ref short v) { Get("tapestatus", ref v); }
        public void Getpoolsetstatus(ref short v) { Get("poolsetstatus", ref v); }
        public void Getbackuptype(ref short v) { Get("backuptype", ref v); }
        public void Getlocatstatus(ref short v) { Get("locatstatus", ref v); }
        public void GetTapeName(ref string v) { Get("TapeName", ref v); }
        public void Getpoolname(ref string v) { Get("poolname", ref v); }
        public void GetSerialNum(ref string v) { Get("SerialNum", ref v); }
    }

    public class IABVersionDataExW : ABRecord
    {
        public void GetTapeName(ref string v) { Get("TapeName", ref v); }
        public void GetLocation(ref string v) { Get("Location", ref v); }
        public void GetReserved2(ref string v) { Get("Reserved2", ref v); }
        public void Getreserved(ref string v) { Get("reserved", ref v); }
        public void GetRandomID(ref ushort v) { Get("RandomID", ref v); }
        public void GetSeqNum(ref ushort v) { Get("SeqNum", ref v); }
        public void GetSesNum_Old(ref ushort v) { Get("SesNum_Old", ref v); }
        public void GetSesMethod(ref ushort v) { Get("SesMethod", ref v); }
        public void Getversiondata_pad(ref ushort v) { Get("versiondata_pad", ref v); }
        public void GetStartTime(ref uint v) { Get("StartTime", ref v); }
        public void GetSesFlags(ref uint v) { Get("SesFlags", ref v); }
        public void GetSrcHostID(ref uint v) { Get("SrcHostID", ref v); }
        public void GetSrcPathID(ref uint v) { Get("SrcPathID", ref v); }
        public void GetQFABlockNum(ref uint v) { Get("QFABlockNum", ref v); }
        public void GetTotalKBytes(ref uint v) { Get("TotalKBytes", ref v); }
        public void GetTotalFiles(ref uint v) { Get("TotalFiles", ref v); }
        public void GetSessionID(ref uint v) { Get("SessionID", ref v); }
        public void GetPathID(ref uint v) { Get("PathID", ref v); }
        public void GetLongNameID(ref uint v) { Get("LongNameID", ref v); }
        public void GetShortNameID(ref uint v) { Get("ShortNameID", ref v); }
        public void GetFileDate(ref uint v) { Get("FileDate", ref v); }
        public void GetFileSizeHigh(ref uint v) { Get("FileSizeHigh", ref v); }
        public void GetFileSize(ref uint v) { Get("FileSize", ref v); }
        public void GetQFAChunkNum(ref uint v) { Get("QFAChunkNum", ref v); }
        public void GetQFAChunkOffset(ref uint v) { Get("QFAChunkOffset", ref v); }
        public void GetrecordPos(ref uint v) { Get("recordPos", ref v); }
        public void GetversiondataFlag(ref uint v) { Get("versiondataFlag", ref v); }
        public void GetDataType(ref byte v) { Get("DataType", ref v); }
        public void GetSesType(ref byte v) { Get("SesType", ref v); }
        public void GetStreamNum(ref byte v) { Get("StreamNum", ref v); }
        public void GetSesStatus(ref byte v) { Get("SesStatus", ref v); }
        public void GetSesNum(ref int v) { Get("SesNum", ref v); }
        public void GetSubSessNum(ref int v) { Get("SubSessNum", ref v); }
    }

    public class IABSessRec : ABRecord
    {
        public void Getid(ref int v) { Get("id", ref v); }
        public void Getjobid(ref int v) { Get("jobid", ref v); }
        public void Gettapeid(ref int v) { Get("tapeid", ref v); }
        public void GetSesFlags(ref int v) { Get("SesFlags", ref v); }
        public void GetQFABlockNum(ref int v) { Get("QFABlockNum", ref v); }
        public void GetStartTime(ref int v) { Get("StartTime", ref v); }
        public void Getendtime(ref int v) { Get("endtime", ref v); }
        public void Gettotalkb(ref int v) { Get("totalkb", ref v); }
        public void GetTotalFiles(ref int v) { Get("TotalFiles", ref v); }
        public void Gettotalmissed(ref int v) { Get("totalmissed", ref v); }
        public void GetSrcHostID(ref int v) { Get("SrcHostID", ref v); }
        public void GetSrcPathID(ref int v) { Get("SrcPathID", ref v); }
        public void Getownerid(ref int v) { Get("ownerid", ref v); }
        public void GetSesNum(ref int v) { Get("SesNum", ref v); }
        public void Getstatus(ref short v) { Get("status", ref v); }
        public void GetSesType(ref short v) { Get("SesType", ref v); }
        public void GetSesMethod(ref short v) { Get("SesMethod", ref v); }
        public void GetStreamNum(ref short v) { Get("StreamNum", ref v); }
        public void Gettapeseq_end(ref short v) { Get("tapeseq_end", ref v); }
        public void Getfsname_length(ref short v) { Get("fsname_length", ref v); }
        public void GetReserved2(ref short v) { Get("Reserved2", ref v); }
        public void GetSesNum_Old(ref ushort v) { Get("SesNum_Old", ref v); }
    }

    public class IABDetailRec : ABRecord
    {
        public void Getsesid(ref int v) { Get("sesid", ref v); }
        public void GetPathID(ref int v) { Get("PathID", ref v); }
        public void GetFileDate(ref int v) { Get("FileDate", ref v); }
        public void Getlsize(ref int v) { Get("lsize", ref v); }
        public void Gethsize(ref int v) { Get("hsize", ref v); }
        public void GetQFAChunkNum(ref int v) { Get("QFAChunkNum", ref v); }
        public void GetQFAChunkOffset(ref int v) { Get("QFAChunkOffset", ref v); }
        public void GetShortNameID(ref int v) { Get("ShortNameID", ref v); }
        public void GetLongNameID(ref int v) { Get("LongNameID", ref v); }
        public void Getfileattr(ref int v) { Get("fileattr", ref v); }
        public void GetStreamNum(ref int v) { Get("StreamNum", ref v); }
        public void Getdetailflag(ref int v) { Get("detailflag", ref v); }
        public void GetDataType(ref short v) { Get("DataType", ref v); }
        public void Getnamesp(ref short v) { Get("namesp", ref v); }
    }

    public class IABDetailExtRecEXW : ABRecord
    {
        public void GetShortName(ref string v) { Get("ShortName", ref v); }
        public void GetLongName(ref string v) { Get("LongName", ref v); }
        public void GetPath(ref string v) { Get("Path", ref v); }
        public void Getcp_flag(ref uint v) { Get("cp_flag", ref v); }
        public void GetDetailRec(ref object v) { Get("DetailRec", ref v); }
    }

    public class IABMsgRecW : ABRecord
    {
        public void Getsessid(ref int v) { Get("sessid", ref v); }
        public void GetQFAChunkNum(ref int v) { Get("QFAChunkNum", ref v); }
        public void GetQFAChunkOffset(ref int v) { Get("QFAChunkOffset", ref v); }
        public void Getobjtype(ref int v) { Get("objtype", ref v); }
        public void Getobjdate(ref int v) { Get("objdate", ref v); }
        public void Getobjflags(ref int v) { Get("objflags", ref v); }
        public void Getlobjsize(ref int v) { Get("lobjsize", ref v); }
        public void Gethobjsize(ref int v) { Get("hobjsize", ref v); }
        public void Getlobjselfid(ref int v) { Get("lobjselfid", ref v); }
        public void Gethobjselfid(ref int v) { Get("hobjselfid", ref v); }
        public void Getlobjparentid(ref int v) { Get("lobjparentid", ref v); }
        public void Gethobjparentid(ref int v) { Get("hobjparentid", ref v); }
        public void Getlobjbody(ref int v) { Get("lobjbody", ref v); }
        public void Gethobjbody(ref int v) { Get("hobjbody", ref v); }
        public void Getobjaux(ref int v) { Get("objaux", ref v); }
        public void Getreserved(ref int v) { Get("reserved", ref v); }
        public void Getobjname(ref string v) { Get("objname", ref v); }
        public void Getobjinfo(ref string v) { Get("objinfo", ref v); }
        public void Getcp_flag(ref uint v) { Get("cp_flag", ref v); }
    }

    public class IABStringInfo : ABRecord
    {
        public void GetString(ref string v) { Get("String", ref v); }
    }
}
