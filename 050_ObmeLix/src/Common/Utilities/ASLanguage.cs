namespace Common.Utilities
{
    /// <summary>
    /// The numeric values are fixed codes backed by uint, so new languages must take new numbers
    /// and existing numbers must never be reordered.
    /// </summary>
    public enum ASLanguage : uint
    {
        English = 0,
        French = 1,
        German = 2,
        Spanish = 3,
        Italian = 4,
        Japanese = 5,
        Chinese = 6,
        Korean = 7,
        TChinese = 8,
        Portuguese = 9,
        Czech = 10,
        Danish = 11,
        Dutch = 12,
        Finnish = 13,
        Greek = 14,
        Hungarian = 15,
        Norwegian = 16,
        Polish = 17,
        Russian = 18,
        Swedish = 19,
        Turkish = 20,

        // Other names the callers use: an alias has the value of the member it names.
        GERMAN = German,
        JPN = Japanese,
        JapaneseLanguage = Japanese,
        SchineseLanguage = Chinese,
        Unknown = 21,
        Default = Unknown,
    }
}
