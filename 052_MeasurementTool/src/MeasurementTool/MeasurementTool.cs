/*
 * A console tool that converts, merges, archives, extracts, indexes and summarizes measurement
 * files. Run reads the first argument as a command name and sends control to one handler per
 * command. Every handler draws its remaining arguments through GetNextArg, which advances the
 * shared argIdx cursor, so handlers must read arguments in the same order the usage text lists
 * them. Source lists come from GetSourceFilesFromArgs, which either takes one plain file name or
 * resolves a monthly Data.edi index, filters its data keys with a regex and picks per-day .edf
 * files. Commands that lack a required argument fall through to the usage text and return 1.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Win32;

using EPO.Framework;
using EPO.Framework.Application;
using EPO.Framework.Console;
using EPO.Framework.Objects;
using EPO.Framework.Probes.Measurements;
using EPO.Framework.Probes.Storage;

namespace MeasurementTool {
	[ShortTypeName("MeasurementTool")]
	public class MeasurementTool : ConsoleApplication {
		public MeasurementTool() {
		}

		/// <summary>
		/// Cursor into Arguments shared by all commands. Run sets it to 0 before the first
		/// GetNextArg call, and each call consumes one position.
		/// </summary>
		private int argIdx = -1;
		/// <summary>
		/// Returns "" rather than null once the arguments run out, so handlers test for "". For
		/// example, "ToXml a.edf" leaves dstFile as "", which leads to the usage text.
		/// </summary>
		private string GetNextArg() {
			object res = argIdx<Arguments.Length ? Arguments[argIdx++] : null;
			if (res == null)
				return "";
			return res.ToString();
		}

		/// <summary>
		/// Reads each source completely into memory, appends the results in argument order, then
		/// writes them all with one Write call. A missing source returns 1 at once and skips the
		/// Write. An existing destination only produces a warning.
		/// </summary>
		public int CopyMeasurements(string[] srcFiles, string dstFile, StreamMeasurementStorageType storageType) {
			Output.WriteLine("Transforming {0} to {1} {2}...", SrcFileName(srcFiles), storageType, dstFile);
			FileMeasurementWriter writer = new FileMeasurementWriter(dstFile, storageType);
			if (writer.Exists) {
				using (new UsingForeColor(ConsoleColor.Yellow)) {
					Output.WriteLine("Destination file exists, we will overwrite!!!");
				}
			}
			ArrayList measList = new ArrayList();
			foreach (string srcFile in srcFiles) {
				Output.WriteLine("   Reading: {0}", srcFile);
				FileMeasurementReader reader = new FileMeasurementReader(srcFile);
				if (!reader.Exists) {
					using (new UsingForeColor(ConsoleColor.Yellow)) {
						Output.WriteLine("      Source file does not exist!!!");
						return 1;
					}
				}
				Measurement[] meas = reader.Read();
				measList.AddRange(meas);
				Output.WriteLine("      {0} measurements read", meas.Length);
			}
			// ToArray(typeof(Measurement)) turns the untyped list into the typed array that Write
			// takes. An empty source list still reaches this call with a zero-length array.
			writer.Write(null, (Measurement[])measList.ToArray(typeof(Measurement)));
			return 0;
		}

		/// <summary>
		/// Scans dataPath for .edf files through BuildFromDir, then saves the resulting index to
		/// indexFile. It always returns 0, because nothing here reports failure.
		/// </summary>
		public int CreateIndexFile(string indexFile, string dataPath) {
			Output.WriteLine("Building index file from data path {0}...", dataPath);
			MeasurementIndexFile idx = MeasurementIndexFile.BuildFromDir(dataPath, ".edf");
			// When Directory is unset, or equals the folder that holds indexFile, it is stored as
			// ".". For example, index C:\d\Data.edi with Directory C:\d stores "." instead of
			// C:\d.
			if (idx.Directory==null || idx.Directory==Path.GetDirectoryName(indexFile))
				idx.Directory = ".";
			Output.WriteLine("Finished, {0} data keys found", idx.AllDataKeys.Length);
			Output.WriteLine("Saving index to {0}", indexFile);
			idx.SaveTo(indexFile);
			Output.WriteLine("Index saved");
			return 0;
		}

		/// <summary>
		/// Computed again on every access, with no caching. Each call reads the registry and the
		/// plugin module XML, so every BuildEDIFileName call repeats that work.
		/// </summary>
		private static string DataDirName
		{
			get
			{
				// Get the server data directory			
				string exePath = null;
				// First try registry key for service
				using (RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\EPOServerSvc", false)) {
					if (regKey != null) {
						// Formatting through "{0}" turns a missing ImagePath value (null) into "".
						// The empty check below then falls back to the default install path.
						exePath = String.Format("{0}", regKey.GetValue("ImagePath"));
					}
				}
				// Second try default dir
				if (exePath == null || exePath=="") {
					// Used when the service key or its ImagePath is absent: the server executable
					// path under the Program Files folder.
					exePath = EPOApp.CombinePaths(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Sample Vendor\\Server\\EPOServerSvc.exe");
				}
				// Remove quotes, if any
				if (exePath != null) {
					// ImagePath can be quoted. The quotes must be removed before GetDirectoryName
					// can split off the folder.
					exePath = exePath.Replace("\"", "");
				}
				string serverDir = Path.GetDirectoryName(exePath);

				string moduleFile = EPOApp.CombinePaths(serverDir, "EPO.Plugin.Measurements.module");

				// Load config file
				XmlDocument configDoc = new XmlDocument();
				// Nothing here catches a failed load. A missing or malformed module file throws
				// out of the property and out of whichever command asked for the path.
				configDoc.Load(moduleFile);

				// Get data dir
				string dataDirName = null;
				// Selects the BasePath of the raw measurement store factory inside the plugin
				// configuration. The path is relative to the document's root element.
				XmlElement dataDirElm = configDoc.DocumentElement.SelectSingleNode("Configuration/item/PluginFactory[@type='EPO.Plugin.Measurements-MeasurementStoreFactories']/StoreFactories/item[@type='EPO.Plugin.Measurements-RawMeasurementStoreFactory']/BasePath") as XmlElement;
				if (dataDirElm != null)
					dataDirName = dataDirElm.InnerText.Trim();
				// The default applies only when the element is absent, not when it is present but
				// empty.
				if (dataDirName == null)
					dataDirName = "..\\Data\\ProbeData";

				// Build the complete path of dataDirName
				dataDirName = EPOApp.CombinePaths(serverDir, dataDirName);

				return dataDirName;
			}
		}

		/// <summary>
		/// Builds the month folder path "yyyy-MM\Data.edi" under the expanded data directory. The
		/// year is padded to four digits and the month to two, so month 3 becomes "03".
		/// </summary>
		private string BuildEDIFileName(int year, int month) {
			return EPOApp.CombinePaths(EPOApp.ExpandFileName(DataDirName), String.Format(CultureInfo.InvariantCulture, "{0:d4}-{1:d2}\\Data.edi", year, month));
		}

		/// <summary>
		/// Accepts "y"/"yesterday" and "t"/"today" case-insensitively, and otherwise an integer.
		/// int.Parse throws on any other text. Only the day of the month is returned, not its
		/// month, so "y" on the 1st gives the last day of the previous month. The caller applies
		/// the 1..maxDay range.
		/// </summary>
		private int ParseDayNumber(string dayStr) {
			if (String.Compare(dayStr, "y", true)==0 || String.Compare(dayStr, "yesterday", true)==0) {
				DateTime yesterday = DateTime.Today.AddDays(-1);
				return yesterday.Day;
			}
			if (String.Compare(dayStr, "t", true)==0 || String.Compare(dayStr, "today", true)==0) {
				return DateTime.Today.Day;
			}
			return int.Parse(dayStr, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Consumes one, two or three arguments depending on the first one. A plain file takes one.
		/// A monthly selector takes a regex next, plus a day list unless today or yesterday already
		/// fixed the day. Callers read their own arguments only after this returns.
		/// </summary>
		private string[] GetSourceFilesFromArgs() {
			// Values for selecting monthly file mode, overriden when user supplies days
			int[] days = null;
			int maxDay = 31;

			// Find out possible monthly files first
			string arg = GetNextArg();
			// An explicit .edi path is matched case-insensitively. It keeps maxDay at 31 and days
			// null, so a day list is read later.
			bool isMonthlyFiles = arg.ToUpper().EndsWith(".EDI");
			if (!isMonthlyFiles) {
				if (String.Compare(arg, "today", true)==0) {
					DateTime today = DateTime.Today;
					isMonthlyFiles = true;
					arg = BuildEDIFileName(today.Year, today.Month);
					maxDay = DateTime.DaysInMonth(today.Year, today.Month);
					days = new int[] {today.Day};
				}
				else if (String.Compare(arg, "yesterday", true)==0) {
					DateTime yesterday = DateTime.Today.AddDays(-1);
					isMonthlyFiles = true;
					arg = BuildEDIFileName(yesterday.Year, yesterday.Month);
					maxDay = DateTime.DaysInMonth(yesterday.Year, yesterday.Month);
					days = new int[] {yesterday.Day};
				}
				else if (String.Compare(arg, "cm", true)==0 || String.Compare(arg, "currentmonth", true)==0) {
					DateTime today = DateTime.Today;
					isMonthlyFiles = true;
					arg = BuildEDIFileName(today.Year, today.Month);
					maxDay = DateTime.DaysInMonth(today.Year, today.Month);
					days = null;
				}
				else if (String.Compare(arg, "pm", true)==0 || String.Compare(arg, "previousmonth", true)==0) {
					DateTime previousMonth= DateTime.Today.AddMonths(-1);
					isMonthlyFiles = true;
					arg = BuildEDIFileName(previousMonth.Year, previousMonth.Month);
					maxDay = DateTime.DaysInMonth(previousMonth.Year, previousMonth.Month);
					days = null;
				}
				else if (arg.Length==7 && arg[4]=='-') {
					try {
						int year = int.Parse(arg.Substring(0, 4), CultureInfo.InvariantCulture);
						int month = int.Parse(arg.Substring(5), CultureInfo.InvariantCulture);
						isMonthlyFiles = year>=1970 && year<=2050 && month>=1 && month<=12;
						if (isMonthlyFiles) {
							arg = BuildEDIFileName(year, month);
							maxDay = DateTime.DaysInMonth(year, month);
						}
					}
					catch {
						isMonthlyFiles = false;
					}
				}
			}
			// In plain mode the argument is returned unchanged, which can be "" if no arguments
			// remain.
			if (!isMonthlyFiles)
				return new string[] {arg};

			// Find out where all files are located
			string ediFileName = EPOApp.ExpandFileName(arg);
			MeasurementIndexFile ediFile = MeasurementIndexFile.Load(ediFileName);

			// Read the regex and user source files
			string regexText = GetNextArg();
			// IsMatch succeeds on a match anywhere in the key unless the pattern is anchored. For
			// example, "abc" matches "xabcx". An invalid pattern throws here.
			Regex regEx = new Regex(regexText, RegexOptions.CultureInvariant|RegexOptions.IgnoreCase|RegexOptions.Compiled|RegexOptions.Singleline);
			ArrayList userFiles = new ArrayList();
			foreach (string dataKey in ediFile.AllDataKeys) {
				if (regEx.IsMatch(dataKey))
					userFiles.Add(dataKey);
			}

			// Time to find out the days month if not already set
			if (days == null) {
				string dayNumberString = GetNextArg();
				ArrayList daysList = new ArrayList();
				foreach (string dayNumberPart in dayNumberString.Split(','))
				{
					string dayPart = dayNumberPart.Trim();
					// Skips empty parts, such as the one left by a trailing comma, and a lone
					// dash, which would otherwise mean the whole month.
					if (dayPart == "" || dayPart == "-")
						continue;
					int DayFrom = 1;
					int DayTo = maxDay;
					if (dayPart!="*") {
						int dashIndex = dayPart.IndexOf('-');
						if (dashIndex < 0) {
							DayFrom = ParseDayNumber(dayPart);
							DayTo = DayFrom;
						}
						else {
							if (dashIndex > 0) {
								DayFrom = ParseDayNumber(dayPart.Substring(0, dashIndex));
							}
							if (dashIndex < dayPart.Length-1) {
								DayTo = ParseDayNumber(dayPart.Substring(dashIndex+1));
							}
						}
					}
					for(int day=DayFrom; day<=DayTo; day++) {
						// Drops duplicates and out-of-month days. "30-35" in a 30-day month adds
						// only 30.
						if (!daysList.Contains(day) && day>=1 && day<=maxDay)
							daysList.Add(day);
					}
				}
				days = (int[])daysList.ToArray(typeof(int));
			}

			// And now compute all the actual file names
			string[] dayFileNames = new string[days.Length];
			for(int i=0; i<days.Length; i++) {
				// Day 9 becomes "09.edf", matching the per-day file names that ExtractArchive
				// writes.
				dayFileNames[i] = string.Format(CultureInfo.InvariantCulture, "{0:d2}.edf", days[i]);
			}

			// Create a list of all files
			ArrayList res = new ArrayList();
			// Results are ordered by data key, then by day. Keys with no directory in the index,
			// missing folders and missing day files are skipped silently, so the result can be
			// empty.
			foreach (string fileName in userFiles) {
				string dir = ediFile.GetDirectory(fileName, false);
				if (dir == null)
					continue;
				dir = ediFile.ExpandDirectory(dir);
				if (!Directory.Exists(dir))
					continue;
				foreach (string dayFileName in dayFileNames) {
					string dstFileName = EPOApp.CombinePaths(dir, dayFileName);
					if (File.Exists(dstFileName))
						res.Add(dstFileName);
				}
			}
			return (string[])res.ToArray(typeof(string));
		}

		private string SrcFileName(string[] files) {
			if (files.Length == 0) {
				return "<no files>";
			}
			if (files.Length == 1) {
				return files[0];
			}
			return String.Format("{0} files", files.Length);
		}

		/// <summary>
		/// The command name is compared in upper case, so matching is case-insensitive. A case that
		/// breaks out of the switch, or an unknown name, reaches the usage text and returns 1.
		/// </summary>
		protected override object Run() {
			argIdx = 0;
			string method = GetNextArg();
			switch (method.ToUpper()) {
				// Sources are resolved first because they consume a variable number of arguments.
				// An empty destination breaks to the usage text.
				case "TOXML" : {
					string[] srcFiles = GetSourceFilesFromArgs();
					string dstFile = GetNextArg();
					if (dstFile != "")
						return CopyMeasurements(srcFiles, dstFile, StreamMeasurementStorageType.Xml);
						break;
					}

				case "TOBINARY" : {
					string[] srcFiles = GetSourceFilesFromArgs();
					string dstFile = GetNextArg();
					if (dstFile != "")
						return CopyMeasurements(srcFiles, dstFile, StreamMeasurementStorageType.Binary);
						break;
					}

				// Unlike ToXml, an empty destination does not show usage. The CSV goes to the
				// console output instead.
				case "TOCSV" : {
					string[] srcFiles = GetSourceFilesFromArgs();
					string dstFile = GetNextArg();

					Output.WriteLine("Transforming {0} to csv {1}...", SrcFileName(srcFiles), dstFile);
					if (dstFile!=null && File.Exists(dstFile))
						using (new UsingForeColor(ConsoleColor.Yellow)) {
							Output.WriteLine("Destination file does exists, we will overwrite!!!");
						}
					ArrayList measList = new ArrayList();
					foreach (string srcFile in srcFiles) {
						Output.WriteLine("   Reading: {0}", srcFile);
						FileMeasurementReader reader = new FileMeasurementReader(srcFile);
						if (!reader.Exists)
							using (new UsingForeColor(ConsoleColor.Yellow)) {
								Output.WriteLine("      Source file does not exist!!!");
								return 1;
							}
						Measurement[] meas = reader.Read();
						measList.AddRange(meas);
						Output.WriteLine("      {0} measurements read", meas.Length);
					}
					if (dstFile=="") {
						CsvWriter writer = new CsvWriter((Measurement[])measList.ToArray(typeof(Measurement)));
						writer.WriteHeadersTo(Output.Out);
						writer.WriteContentsTo(Output.Out);
					}
					else {
						// StreamWriter replaces any existing file, and disposing it flushes the
						// CSV before the method returns 0.
						using (StreamWriter sw = new StreamWriter(dstFile)) {
							CsvWriter writer = new CsvWriter((Measurement[])measList.ToArray(typeof(Measurement)));
							writer.WriteHeadersTo(sw);
							writer.WriteContentsTo(sw);
						}
					}
					return 0;
				}
				
				// Each non-empty source becomes one archive addition, keyed by its first
				// measurement's data key and calendar date. Empty files are skipped, and all
				// additions go into a single Append call. Returning 1 inside the using still
				// disposes the archive.
				case "BUILDARCHIVE" : {
					string[] srcFiles = GetSourceFilesFromArgs();
					string archiveFile = GetNextArg();
					if (archiveFile == "")
						break;

					Output.WriteLine("Writing {0} to archive {1}...", SrcFileName(srcFiles), archiveFile);
					using (MeasurementArchive archive = MeasurementArchive.OpenOrCreate(archiveFile)) {
						ArrayList adds = new ArrayList();
						foreach (string srcFile in srcFiles) {
							Output.WriteLine("Checking: {0}", srcFile);
							FileMeasurementReader reader = new FileMeasurementReader(srcFile);
							if (!reader.Exists) {
								using (new UsingForeColor(ConsoleColor.Yellow)) {
									Output.WriteLine("   Source file does not exist!!!");
									return 1;
								}
							}
							Measurement[] meas = reader.Read();
							if (meas.Length == 0) {
								continue;
							}
							Measurement firstMeas = meas[0];
							Output.WriteLine("   {0} measurements for {1} {2}", meas.Length, firstMeas.TimeStamp.ToShortDateString(), firstMeas.CompleteDataKey);
							adds.Add(new ArchiveAddFromFile(srcFile, firstMeas.CompleteDataKey, firstMeas.TimeStamp.Date));
						}
						Output.WriteLine("Building actual archive...");
						archive.Append((ArchiveAdd[])adds.ToArray(typeof(ArchiveAdd)));
						Output.WriteLine("{0} current entries in file (content size= {1} bytes)", archive.Entries.Length, archive.RealUsedSpace);
						// Obsolete entries are all entries, including overwritten ones, minus the
						// current ones. The percentage is obsolete space over total space, so 250
						// obsolete bytes and 750 used bytes print 25.0%.
						int overWritten = archive.AllEntriesIncludingOverwritten.Length - archive.Entries.Length;
						if (overWritten<=0)
							Output.WriteLine("no obsolete entries");
						else
						using (new UsingForeColor(ConsoleColor.Yellow))
							Output.WriteLine("{0} obsolete entries (content size= {1} bytes) this is aprox. {2:f1}%", overWritten, archive.ObsoleteSpace, 100d*archive.ObsoleteSpace/(archive.ObsoleteSpace+archive.RealUsedSpace));
						Output.WriteLine("Finished");
					}
					return 0;
				}
					
				// Rebuilds a data tree from an archive. Each entry goes to <datapath>\yyyy-MM\<key
				// directory>\dd.edf, and each month gets one Data.edi index, created on first use.
				case "EXTRACTARCHIVE" : {
					string archiveFile = GetNextArg();
					string dataPath = GetNextArg();
					if (dataPath == "")
						break;
					dataPath = EPOApp.ExpandFileName(dataPath);
					
					Output.WriteLine("Extracting archive {0} to directory {1}", archiveFile, dataPath);
					using (MeasurementArchive archive = MeasurementArchive.OpenReadOnly(archiveFile)) {
						Hashtable fileIndexes = new Hashtable();
						try {
							foreach (ArchiveEntry entry in archive.Entries) {
								// Year*100+month is unique per month because the month stays below
								// 100, so it groups entries for the index cache.
								int fileKey = entry.Date.Year*100 + entry.Date.Month;
								MeasurementIndexFile fileIndex = (MeasurementIndexFile)fileIndexes[fileKey];
								if (fileIndex == null) {
									string basePath = EPOApp.CombinePaths(dataPath, string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM}", entry.Date));
									if (!Directory.Exists(basePath))
										Directory.CreateDirectory(basePath);
									string idxFileName = EPOApp.CombinePaths(basePath, "Data.edi");
									Output.WriteLine("Creating index {0}", idxFileName);
									// The new index is saved at once, so Data.edi exists even if a
									// later entry fails.
									fileIndex = MeasurementIndexFile.Create(basePath);
									fileIndex.SaveTo(idxFileName);
									fileIndexes[fileKey] = fileIndex;
								}
								// Passing true here, unlike the false used in
								// GetSourceFilesFromArgs. Whether the index then needs saving is
								// reported by IsDirty, which the finally block checks.
								string dirName = fileIndex.GetDirectory(entry.Name, true);
								dirName = fileIndex.ExpandDirectory(dirName);
								if (!Directory.Exists(dirName))
									Directory.CreateDirectory(dirName);
								string edfFileName = EPOApp.CombinePaths(dirName, string.Format("{0:d02}.edf", entry.Date.Day));
								if (File.Exists(edfFileName)) {
									using (new UsingForeColor(ConsoleColor.Yellow)) {
										Output.WriteLine("Overwriting {0}", edfFileName);
									}
								}
								else {
									Output.WriteLine("Writing {0}", edfFileName);
								}
								// FileMode.Create truncates an existing file. The loop copies in
								// 4096-byte chunks until Read returns 0.
								using (FileStream fs = new FileStream(edfFileName, FileMode.Create, FileAccess.Write, FileShare.Read)) {
									using (Stream strm = archive.OpenArchiveStream(entry)) {
										byte[] data = new byte[4096];
										while (true) {
											int bytesRead = strm.Read(data, 0, data.Length);
											if (bytesRead <= 0)
												break;
											fs.Write(data, 0, bytesRead);
										}
									}										
								}
							}
						}
						finally {
							// Runs even when an entry throws, so every index marked dirty is saved
							// next to its folder as Data.edi.
							foreach (MeasurementIndexFile fileIndex in fileIndexes.Values)
								if (fileIndex.IsDirty)
									fileIndex.SaveTo(EPOApp.CombinePaths(fileIndex.IndexFileDirectory, "Data.edi"));
						}
					}
					return 0;
				}
					
				case "BUILDINDEX" : {
					string indexFile = GetNextArg();
					indexFile = EPOApp.ExpandFileName(indexFile);
					string dataPath = GetNextArg();
					// Without a data path, the folder containing the expanded index file is
					// scanned.
					if (dataPath == "")
						dataPath = Path.GetDirectoryName(indexFile);
					return CreateIndexFile(indexFile, dataPath);
				}
					
				case "SUMMARY" : {
					string srcFile = GetNextArg();					
					if (srcFile == "")
						break;
					// An .eda extension, in any case, lists archive entries and space use. Any
					// other file is read as measurements and counted per type.
					if (srcFile.ToUpperInvariant().EndsWith(".EDA")) {
						Output.WriteLine("Reading file {0}", srcFile);
						using (MeasurementArchive archive = MeasurementArchive.Open(srcFile, FileMode.Open, FileAccess.Read, FileShare.Read)) {
							foreach (ArchiveEntry entry in archive.Entries) {
								Output.WriteLine("   {0}", entry);
							}
							Output.WriteLine("{0} current entries in file (content size= {1} bytes)", archive.Entries.Length, archive.RealUsedSpace);
							int overWritten = archive.AllEntriesIncludingOverwritten.Length - archive.Entries.Length;
							if (overWritten<=0)
								Output.WriteLine("no obsolete entries");
							else
							using (new UsingForeColor(ConsoleColor.Yellow))
								Output.WriteLine("{0} obsolete entries (content size= {1} bytes) this is aprox. {2:f1}%", overWritten, archive.ObsoleteSpace, 100d*archive.ObsoleteSpace/(archive.ObsoleteSpace+archive.RealUsedSpace));
							return 0;
						}
					}
					Output.WriteLine("Reading file {0}", srcFile);
					FileMeasurementReader reader = new FileMeasurementReader(srcFile);
					if (!reader.Exists) {
						using (new UsingForeColor(ConsoleColor.Yellow)) {
							Output.WriteLine("Source file does not exist!!!");
							return 1;
						}
					}
					Measurement[] meas = reader.Read();
					Output.WriteLine("Measurements: {0}", meas.Length);
					Hashtable stats = new Hashtable();
					// Counts measurements per type name. The counter objects are updated in place,
					// so the table is written only when a type is first seen.
					foreach (Measurement m in meas) {
						string type = TypeSeeker.GetTypeName(m.GetType());
						Counter c = (Counter)stats[type];
						if (c == null) {
							c = new Counter();
							stats.Add(type, c);
						}
						c.Inc();
					}
					ArrayList keys = new ArrayList(stats.Keys);
					// Type names print in sorted order rather than in hash table order.
					keys.Sort();
					foreach (object k in keys) {
						Output.WriteLine("   {0}: {1}", k, stats[k]);
					}
					return 0;
				}
					
				case "CHANGEDATAKEY" : {
					// After the sources, reads the key fragment to replace and its replacement, in
					// that order.
					string[] srcFiles = GetSourceFilesFromArgs();
					string OriginalDataKeyPart = GetNextArg();
					string NewDataKeyPart = GetNextArg();
					return ChangeDataKeys(srcFiles, OriginalDataKeyPart, NewDataKeyPart);
				}
			}
			Output.WriteLine("EPO Measurement Tool version {0}", GetType().Assembly.GetName().Version);
			Output.WriteLine("Copyright (c) 2002-2014 Renletix");
			Output.WriteLine();
			Output.WriteLine("Usage:");
			Output.WriteLine("   MeasurementTool ToXml <srcfile.edf> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool ToXml <srcfile.edi>|<month> <regexdatakeys> <days> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool ToXml today|yesterday <regexdatakeys> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool ToBinary <srcfile.edf> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool ToBinary <srcfile.edi>|<month> <regexdatakeys> <days> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool ToBinary today|yesterday <regexdatakeys> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool ToCsv <srcfile.edf> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool ToCsv <srcfile.edi>|<month> <regexdatakeys> <days> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool ToCsv today|yesterday <regexdatakeys> <dstfile.edf>");
			Output.WriteLine("   MeasurementTool BuildArchive <srcfile.edf> <dstfile.eda>");
			Output.WriteLine("   MeasurementTool BuildArchive <srcfile.edi>|<month> <regexdatakeys> <days> <dstfile.eda>");
			Output.WriteLine("   MeasurementTool BuildArchive today|yesterday <regexdatakeys> <dstfile.eda>");
			Output.WriteLine("   MeasurementTool ExtractArchive <srcfile.eda> <datapath>");
			Output.WriteLine("   MeasurementTool BuildIndex <indexfile> [<datapath>]");
			Output.WriteLine("   MeasurementTool Summary <srcfile.eda>");
			Output.WriteLine("   MeasurementTool Summary <srcfile.edf>");
			Output.WriteLine("Where:");
			Output.WriteLine("   regexdatakeys is a regex (http://en.wikipedia.org/wiki/Regular_expression)");
			Output.WriteLine("      that filters all datakeys to be include");
			Output.WriteLine("   month is in the form yyyy-mm or 'currentmonth', 'previousmonth' or 'cm', 'pm' for short");
			Output.WriteLine("   days is a day or range of days you can also use yesterday (y) or today (t)");
			Output.WriteLine("      (eg. '*', '1-5', '-5', '3-5,9', 'y,t')");
			return 1;
		}

		/// <summary>
		/// A mutable count kept as a Hashtable value. Inc changes the stored object directly, and
		/// ToString prints the number.
		/// </summary>
		private class Counter {
			private int counter = 0;
			public void Inc() {counter++;}
			public override string ToString() {return counter.ToString();}
		}

		/// <summary>
		/// Returns the exit code as an object so Run can pass it straight through.
		/// </summary>
		private object ChangeDataKeys(string[] srcFiles, string OriginalDataKeyPart, string NewDataKeyPart) {

			Output.WriteLine("Transforming {0} containing {1} to {2}...", SrcFileName(srcFiles), OriginalDataKeyPart, NewDataKeyPart);
			// All sources are merged into the one output file, as CopyMeasurements does.
			ArrayList measList = new ArrayList();
			foreach (string srcFile in srcFiles) {
				FileMeasurementReader reader = new FileMeasurementReader(srcFile);
				if (!reader.Exists) {
					using (new UsingForeColor(ConsoleColor.Yellow)) {
						Output.WriteLine("      Source file does not exist!!!");
						return 1;
					}
				}
				Output.WriteLine("   Reading: {0}", srcFile);
				Measurement[] meas = reader.Read();
				if (meas != null && meas.Length != 0)
				{
					foreach (Measurement m in meas)
					{
						// Replace changes every occurrence within the key. With "a" replaced by
						// "x", the key "a.b.a" becomes "x.b.x".
						if (m.CompleteDataKey.Contains(OriginalDataKeyPart))
						{
							m.CompleteDataKey = m.CompleteDataKey.Replace(OriginalDataKeyPart, NewDataKeyPart);
						}
					}
				}

				measList.AddRange(meas);
				Output.WriteLine("      {0} measurements read", meas.Length);
			}

			// The result is always written in binary format to a file named "outdit", whatever the
			// arguments were.
			FileMeasurementWriter writer = new FileMeasurementWriter("outdit", StreamMeasurementStorageType.Binary);
			if (writer.Exists) {
				using (new UsingForeColor(ConsoleColor.Yellow)) {
					Output.WriteLine("Destination file exists, we will overwrite!!!");
				}
			}
			writer.Write(null, (Measurement[])measList.ToArray(typeof(Measurement)));
			return 0;
		}

	}
}
