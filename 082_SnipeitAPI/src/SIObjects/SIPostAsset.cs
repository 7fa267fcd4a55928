/*
 * Body for creating an asset; properties serialize as snake_case keys such as status_id.
 */
namespace SnipeitAPI.SIObjects
{
    public class SIPostAsset
    {
        public string AssetTag { get; set; }
        public int StatusId { get; set; }
        public int ModelId { get; set; }
        public string Name { get; set; }
        public string Serial { get; set; }
    }
}
