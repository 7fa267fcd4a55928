/*
 * Internal uint enum numbering six catalog data object kinds, 1 through 6.
 */
namespace ObmeLix.Agent.SPSO12
{
    internal enum CatalogDataObjectType : uint
    {
        Farm = 1,
        Database = 2,
        WebApplication = 3,
        SearchAdminDatabase = 4,
        IisWebServiceApplicationProxy = 5,
        Others = 6
    }
}
