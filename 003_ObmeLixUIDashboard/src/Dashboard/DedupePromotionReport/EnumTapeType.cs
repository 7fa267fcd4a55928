/*
 * Tape media types as fixed integer codes. The values are not sequential, so each name maps to its
 * stated number, and a cast from int yields a named member only for these exact codes.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.DedupePromotionReport
{
    public enum EnumTapeType:int
    {
        /// <summary>
        /// None is zero, so it is the value of an unset field of this type.
        /// </summary>
        None            = 0,
        LTO1            = 64,
        LTO2            = 66,
        LTO3            = 68,
        LTO4            = 70,
        LTO5            = 4085,
        AIT1            = 48,
        AIT2            = 49,
        AIT3            = 50,
        AIT4            = 51,
        AIT5            = 241,
        SAIT1           = 244,
        SAIT2           = 65298,
        DLT2000         = 255,
        DLT4000         = 251,
        DLT7000         = 248,
        DLT8000         = 250,
        DLT8000NOCOMP   = 247,
        SDLT220         = 72,
        SDLT320         = 73,
        SDLT600         = 74,
        DLTS4           = 75,
        DLTV4           = 243,
        DLTVS80         = 152,
        DLTVS160        = 153,
        DDS1            = 19,
        DDS2            = 36,
        DDS3            = 37,
        DDS4            = 38,
        DAT72           = 71,
        DAT160          = 76,
        DAT320          = 65328,
    }
}
