using System;

namespace CertifiedVersionEngine.DataModel
{
    /// <summary>
    /// The database server being checked; rules see it as input1.
    /// </summary>
    public abstract class Database
    {
    }

    public abstract class Oracle : Database
    {
        public Version Version { get; set; }
    }

    public class OracleDatabase : Oracle
    {
    }
}
