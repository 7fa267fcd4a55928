namespace ObmeLix.CentralDashboard.RemotingService
{
    public partial class SQLScripts
    {
        /// <summary>
        /// Creates a branch database. 0: database name, 1: file name (without extension), 2: data folder.
        /// </summary>
        public static readonly string CreateBranchDB =
                @"CREATE DATABASE [{0}] ON PRIMARY
                ( NAME = N'{0}', FILENAME = N'{2}\{1}.mdf', FILEGROWTH = 10% )
                 LOG ON
                ( NAME = N'{0}_log', FILENAME = N'{2}\{1}_log.ldf' )";

        /// <summary>
        /// Settings of a new branch database. 0: database name.
        /// </summary>
        public static readonly string ConfigBranchDB =
                @"ALTER DATABASE [{0}] SET RECOVERY SIMPLE";
    }
}
