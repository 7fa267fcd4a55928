/*
 * Pairs a branch ID with major and minor version numbers, each zero until set.
 */
namespace ObmeLix.CommunicationFoundation.Impl
{
   public class BranchVersionInfo
    {
       public long BranchID { get; set; }
       public int MajorVersion { get; set; }
       public int MinorVersion { get; set; }
    }
}
