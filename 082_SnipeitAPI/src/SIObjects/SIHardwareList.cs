/*
 * List reply holding the reported total and the deserialized asset rows.
 */
namespace SnipeitAPI.SIObjects
{
    public class SIHardwareList
    {
        public int Total { get; set; }
        public SIAsset[] Rows { get; set; }
    }
}
