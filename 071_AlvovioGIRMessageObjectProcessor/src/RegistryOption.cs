namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// Win32 registry access rights; KEY_READ and KEY_EXECUTE are the same value.
    /// </summary>
    public enum RegistryOption
    {
        KEY_ALL_ACCESS = 983103,
        KEY_CREATE_SUB_KEY = 4,
        KEY_ENUMERATE_SUB_KEYS = 8,
        KEY_EXECUTE = 131097,
        KEY_NOTIFY = 16,
        KEY_QUERY_VALUE = 1,
        KEY_SET_VALUE = 2,
        KEY_READ = 131097,
        KEY_WRITE = 131078,
        KEY_WOW64_32KEY = 0x0200,
        KEY_WOW64_64KEY = 0x0100
    }

}
