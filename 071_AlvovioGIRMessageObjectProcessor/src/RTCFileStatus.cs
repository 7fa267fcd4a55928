/*
 * A byte-sized, three-state status: Successed, FileNotFound or Failed.
 */
namespace Alvovio.GIR.MessageObjectProcessor
{
    public enum RTCFileStatus : byte
    {
        Successed,
        FileNotFound,
        Failed
    }
}
