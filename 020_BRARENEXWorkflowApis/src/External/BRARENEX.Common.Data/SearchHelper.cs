namespace BRARENEX.Common.Data
{
    public static partial class SearchHelper
    {
        public static object GetSearchTermModel(object searchTerm) { throw new System.NotImplementedException(); }
        public static object GetColumnSearchDictionary(object columnFilter) { throw new System.NotImplementedException(); }
    }
}
