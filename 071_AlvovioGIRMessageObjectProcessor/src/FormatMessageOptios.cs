/*
 * Flag values for the Win32 FormatMessage call; MAX_WIDTH_MASK covers the low byte, while the
 * other members are single bits that can be OR-ed together.
 */
namespace Alvovio.GIR.MessageObjectProcessor
{
    public enum FormatMessageOptios
    {
        FORMAT_MESSAGE_ALLOCATE_BUFFER = 0X00000100,
        FORMAT_MESSAGE_IGNORE_INSERTS = 0X00000200,
        FORMAT_MESSAGE_FROM_STRING = 0X00000400,
        FORMAT_MESSAGE_FROM_HMODULE = 0X00000800,
        FORMAT_MESSAGE_FROM_SYSTEM = 0X00001000,
        FORMAT_MESSAGE_ARGUMENT_ARRAY = 0X00002000,
        FORMAT_MESSAGE_MAX_WIDTH_MASK = 0X000000FF,
    }
}
