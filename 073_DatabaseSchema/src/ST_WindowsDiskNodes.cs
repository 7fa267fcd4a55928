/*
 * Declares the ST_WindowsDiskNodes record as an abstract DBObject whose eleven columns are
 * abstract properties tagged with DBColumn and Field attributes, with attribute values mirroring
 * the column objects in DBSchema. Around those properties it adds null checks for the optional
 * columns and value equality over every column. It also provides two enum views, DiskGraphMode and
 * DiskScale, that parse and write the GraphMode and Scale text. Protected helpers raise
 * property-change notices under the enum views' names.
 */
using System;
using EPO.Framework.Objects;
using EPO.Database.Sql.Objects;

namespace DatabaseSchema
{
    [Serializable]
    [DBTable("ST_WindowsDiskNodes")]
    [ShortTypeName("ST_WindowsDiskNodes")]
    public abstract partial class ST_WindowsDiskNodes : DBObject<ST_WindowsDiskNodes>
    {
        /// <summary>
        /// Protected because the class is abstract; the column properties have no bodies here, so a
        /// subclass must implement them.
        /// </summary>
        protected ST_WindowsDiskNodes()
            : base()
        {

        }

        /// <summary>
        /// Column and table names as constants. DBSchema passes these to its table and column
        /// constructors, so this text is what those objects are named.
        /// </summary>
        public sealed class DBNames
        {
            private DBNames()
            {
            }

            public const string TableName = "ST_WindowsDiskNodes";
            public const string Id = "Id";
            public const string Caption = "Caption";
            public const string Device = "Device";
            public const string Disk = "Disk";
            public const string GraphMode = "GraphMode";
            public const string Scale = "Scale";
            public const string Warning = "Warning";
            public const string Critical = "Critical";
            public const string LowerWarning = "LowerWarning";
            public const string LowerCritical = "LowerCritical";
            public const string StatusUpdateDelay = "StatusUpdateDelay";
        }

        /// <summary>
        /// Int, required, pointing at ST_Nodes and not a key, the same values IdColumn computes; a
        /// plain int fits because the column is required.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
        [Field]
        public abstract int Id { get; set; }

        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract string Caption { get; set; }

        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract string Device { get; set; }

        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract string Disk { get; set; }

        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [Field]
        public abstract string GraphMode { get; set; }

        /// <summary>
        /// First optional column. A string can already hold null, and ScaleIsNull also counts an
        /// empty string as unset.
        /// </summary>
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract string Scale { get; set; }

        /// <summary>
        /// The optional Real columns use float? so that an unset threshold is null rather than 0.
        /// </summary>
        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract float? Warning { get; set; }

        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract float? Critical { get; set; }

        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract float? LowerWarning { get; set; }

        [DBColumn(Type = "Real", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract float? LowerCritical { get; set; }

        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [Field]
        public abstract int? StatusUpdateDelay { get; set; }

        /// <summary>
        /// Browsable(false) hides these helper flags from property grids; each Has* property is the
        /// negation of its matching *IsNull.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasScale
        {
            get { return !ScaleIsNull; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool ScaleIsNull
        {
            // Unlike the numeric checks below, an empty string counts as null here, so Scale = ""
            // gives HasScale false.
            get { return string.IsNullOrEmpty(Scale); }
        }
        [System.ComponentModel.Browsable(false)]
        public bool HasWarning
        {
            get { return !WarningIsNull; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool WarningIsNull
        {
            get { return Warning == null; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool HasCritical
        {
            get { return !CriticalIsNull; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool CriticalIsNull
        {
            get { return Critical == null; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool HasLowerWarning
        {
            get { return !LowerWarningIsNull; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool LowerWarningIsNull
        {
            get { return LowerWarning == null; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool HasLowerCritical
        {
            get { return !LowerCriticalIsNull; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool LowerCriticalIsNull
        {
            get { return LowerCritical == null; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool HasStatusUpdateDelay
        {
            get { return !StatusUpdateDelayIsNull; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool StatusUpdateDelayIsNull
        {
            get { return StatusUpdateDelay == null; }
        }
        public override bool Equals(object obj)
        {
            // "as" yields null both for a null argument and for an object of another type, and
            // either case returns false.
            ST_WindowsDiskNodes item = obj as ST_WindowsDiskNodes;

            if (item == null)
            {
                return false;
            }

            // object.Equals handles null on either side. Two nodes with Warning null on both
            // compare equal, while null against 0 compares unequal.
            return object.Equals(item.Id, Id) &&
                object.Equals(item.Caption, Caption) &&
                object.Equals(item.Device, Device) &&
                object.Equals(item.Disk, Disk) &&
                object.Equals(item.GraphMode, GraphMode) &&
                object.Equals(item.Scale, Scale) &&
                object.Equals(item.Warning, Warning) &&
                object.Equals(item.Critical, Critical) &&
                object.Equals(item.LowerWarning, LowerWarning) &&
                object.Equals(item.LowerCritical, LowerCritical) &&
                object.Equals(item.StatusUpdateDelay, StatusUpdateDelay);
        }
        /// <summary>
        /// The hash comes from Id alone. Objects equal under Equals share an Id and therefore a
        /// hash, while nodes that differ only in other columns collide.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public eDiskGraphMode DiskGraphMode
        {
            get
            {
                // Enum.Parse matches case-sensitively and throws when GraphMode is null, empty or
                // not a member. There is no fallback here, unlike DiskScale's default.
                return (eDiskGraphMode)System.Enum.Parse(typeof(eDiskGraphMode), GraphMode);
            }
            set
            {
                // Stores the member name, so a later read parses back to the same value.
                GraphMode = value.ToString();
            }
        }
        /// <summary>
        /// Reads Scale as an eScale. A null or empty column falls back to eScale.Gigabyte; any
        /// other text must name an eScale member exactly.
        /// </summary>
        public eScale DiskScale
        {
            get
            {
                // Null and an empty string, which ScaleIsNull treats as unset, take the default
                // here.
                if (ScaleIsNull)
                {
                    return eScale.Gigabyte;
                }
                else
                {
                    return (eScale)System.Enum.Parse(typeof(eScale), Scale);
                }
            }
            set
            {
                // Writes the name even for the default. Setting eScale.Gigabyte stores "Gigabyte",
                // so HasScale becomes true although DiskScale reads the same as it did while Scale
                // was null.
                Scale = value.ToString();
            }
        }

        /// <summary>
        /// The DiskScale and DiskGraphMode setters raise nothing themselves, so these methods let a
        /// subclass announce a change to the derived property. The strings must stay equal to the
        /// property names.
        /// </summary>
        protected void ChangedDiskScale()
        {
            NotifyPropertyChanged("DiskScale");
        }
        protected void ChangedDiskGraphMode()
        {
            NotifyPropertyChanged("DiskGraphMode");
        }
    }
}
