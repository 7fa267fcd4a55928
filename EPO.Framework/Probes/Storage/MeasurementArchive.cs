using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EPO.Framework.Probes.Storage
{
    /// <summary>
    /// Content to add to an archive: the measurement file of one data key for one day.
    /// </summary>
    public abstract class ArchiveAdd
    {
        protected ArchiveAdd(string name, DateTime date)
        {
            Name = name;
            Date = date;
        }

        public string Name { get; private set; }

        public DateTime Date { get; private set; }

        public abstract byte[] GetContent();
    }

    public class ArchiveAddFromFile : ArchiveAdd
    {
        private readonly string fileName;

        public ArchiveAddFromFile(string fileName, string name, DateTime date) : base(name, date)
        {
            this.fileName = fileName;
        }

        public override byte[] GetContent()
        {
            return File.ReadAllBytes(fileName);
        }
    }

    /// <summary>
    /// An archived measurement file: its data key (Name), day and size.
    /// </summary>
    public class ArchiveEntry
    {
        internal ArchiveEntry(string name, DateTime date, long offset, long size)
        {
            Name = name;
            Date = date;
            Offset = offset;
            Size = size;
        }

        public string Name { get; private set; }

        public DateTime Date { get; private set; }

        public long Size { get; private set; }

        internal long Offset { get; private set; }

        public override string ToString()
        {
            return string.Format("{0:yyyy-MM-dd} {1} ({2} bytes)", Date, Name, Size);
        }
    }

    /// <summary>
    /// An archive file (.eda) of measurement files: "EDA1", then for every added file its name,
    /// day, length and content. Adding a file for a name and day already there appends it; the
    /// earlier one stays in the file as obsolete.
    /// </summary>
    public sealed class MeasurementArchive : IDisposable
    {
        private const string Magic = "EDA1";

        private readonly FileStream file;
        private readonly List<ArchiveEntry> all = new List<ArchiveEntry>();

        private MeasurementArchive(FileStream file)
        {
            this.file = file;
            if (file.Length == 0)
            {
                if (file.CanWrite)
                {
                    file.Write(Encoding.ASCII.GetBytes(Magic), 0, Magic.Length);
                }
                return;
            }
            BinaryReader reader = new BinaryReader(file);
            if (Encoding.ASCII.GetString(reader.ReadBytes(Magic.Length)) != Magic)
            {
                file.Dispose();
                throw new InvalidDataException(string.Format("{0} is not a measurement archive", file.Name));
            }
            while (file.Position < file.Length)
            {
                string name = reader.ReadString();
                DateTime date = new DateTime(reader.ReadInt64());
                long size = reader.ReadInt64();
                all.Add(new ArchiveEntry(name, date, file.Position, size));
                file.Seek(size, SeekOrigin.Current);
            }
        }

        public static MeasurementArchive Open(string fileName, FileMode mode, FileAccess access, FileShare share)
        {
            return new MeasurementArchive(new FileStream(fileName, mode, access, share));
        }

        public static MeasurementArchive OpenOrCreate(string fileName)
        {
            return Open(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
        }

        public static MeasurementArchive OpenReadOnly(string fileName)
        {
            return Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// The current entries: the last one added for each name and day.
        /// </summary>
        public ArchiveEntry[] Entries
        {
            get { return all.FindAll(e => all.FindLastIndex(l => l.Name == e.Name && l.Date == e.Date) == all.IndexOf(e)).ToArray(); }
        }

        public ArchiveEntry[] AllEntriesIncludingOverwritten
        {
            get { return all.ToArray(); }
        }

        /// <summary>
        /// Bytes of content of the current entries.
        /// </summary>
        public long RealUsedSpace
        {
            get { return SizeOf(Entries); }
        }

        /// <summary>
        /// Bytes of content of the overwritten entries.
        /// </summary>
        public long ObsoleteSpace
        {
            get { return SizeOf(all.ToArray()) - RealUsedSpace; }
        }

        private static long SizeOf(ArchiveEntry[] entries)
        {
            long size = 0;
            foreach (ArchiveEntry e in entries)
            {
                size += e.Size;
            }
            return size;
        }

        public void Append(ArchiveAdd[] adds)
        {
            file.Seek(0, SeekOrigin.End);
            BinaryWriter writer = new BinaryWriter(file);
            foreach (ArchiveAdd add in adds)
            {
                byte[] content = add.GetContent();
                writer.Write(add.Name);
                writer.Write(add.Date.Ticks);
                writer.Write((long)content.Length);
                all.Add(new ArchiveEntry(add.Name, add.Date, file.Position, content.Length));
                writer.Write(content);
            }
            writer.Flush();
        }

        /// <summary>
        /// The content of an entry.
        /// </summary>
        public Stream OpenArchiveStream(ArchiveEntry entry)
        {
            byte[] content = new byte[entry.Size];
            file.Position = entry.Offset;
            int done = 0;
            while (done < content.Length)
            {
                int read = file.Read(content, done, content.Length - done);
                if (read <= 0)
                {
                    throw new EndOfStreamException();
                }
                done += read;
            }
            return new MemoryStream(content, false);
        }

        public void Dispose()
        {
            file.Dispose();
        }
    }
}
