using System.Runtime.InteropServices;

namespace SreAPICom
{
    // The coclass interfaces tlbimp writes: each carries the IID of its class's default interface
    // and names the class that `new` creates.
    [ComImport, Guid("E68DFB17-E364-4B09-B36D-186CC2B95331"), CoClass(typeof(DriverInfoClass))]
    public interface DriverInfo : IDriverInfo { }

    /// <summary>
    /// The same pattern as DriverInfo applies to every interface here. `new DriverInfoList()`
    /// creates a DriverInfoListClass and casts it, so each Guid must stay equal to its interface's
    /// IID in the type library.
    /// </summary>
    [ComImport, Guid("0D2E674F-FA59-47C1-BEA7-66803661427B"), CoClass(typeof(DriverInfoListClass))]
    public interface DriverInfoList : IDriverInfoList { }

    [ComImport, Guid("B737D216-D796-41DF-AF78-68429E8B3D79"), CoClass(typeof(ErrInfoClass))]
    public interface ErrInfo : IErrInfo { }

    [ComImport, Guid("43F91D50-0BD1-4A83-ACA6-17BF56701FC7"), CoClass(typeof(HardwareInfoClass))]
    public interface HardwareInfo : IHardwareInfo { }

    [ComImport, Guid("565E2426-1FAE-408F-AAEE-901C2A7A78E6"), CoClass(typeof(IdValuePairClass))]
    public interface IdValuePair : IIdValuePair { }

    [ComImport, Guid("F0FA0ABD-AB6C-44E8-B15E-F812C1D48E3B"), CoClass(typeof(LORConfigInfoClass))]
    public interface LORConfigInfo : ILORConfigInfo { }

    [ComImport, Guid("7BFCFBA4-5D96-4CD1-8924-993B5E36C0D6"), CoClass(typeof(NicInfoClass))]
    public interface NicInfo : INicInfo { }

    [ComImport, Guid("4AD30052-4388-4D9E-8CDC-317BD0070394"), CoClass(typeof(NicInfoListClass))]
    public interface NicInfoList : INicInfoList { }

    [ComImport, Guid("B334C794-D8BD-4C09-8EF6-17E8BDD883EC"), CoClass(typeof(OpenStoragePluginListClass))]
    public interface OpenStoragePluginList : IOpenStoragePluginList { }

    [ComImport, Guid("7E2AEB8B-EFA1-4590-A4F5-4ABDF31113F0"), CoClass(typeof(SrdDriverFileInfoClass))]
    public interface SrdDriverFileInfo : ISrdDriverFileInfo { }

    [ComImport, Guid("62C23464-EBD7-4C96-AA32-F5B0582874B7"), CoClass(typeof(SrdFileCopyProgressClass))]
    public interface SrdFileCopyProgress : ISrdFileCopyProgress { }

    [ComImport, Guid("6052A141-9E24-406E-BFEA-7507BC22A058"), CoClass(typeof(SrdInfoClass))]
    public interface SrdInfo : ISrdInfo { }

    [ComImport, Guid("41D8A7A3-2721-4425-AA9D-F3DB6E8E257D"), CoClass(typeof(SrdKeyboardInfoClass))]
    public interface SrdKeyboardInfo : ISrdKeyboardInfo { }

    [ComImport, Guid("44111350-37E4-4A17-AA2D-5AB2EC3A51E5"), CoClass(typeof(SrdLanguageInfoClass))]
    public interface SrdLanguageInfo : ISrdLanguageInfo { }

    [ComImport, Guid("9F55EB6E-02AD-459E-84DA-1F14D61363B3"), CoClass(typeof(SrdStagingInfoClass))]
    public interface SrdStagingInfo : ISrdStagingInfo { }

    /// <summary>Managed form of _ISreAPIEvents: API handlers are attached through the event provider.</summary>
    [ComEventInterface(typeof(_ISreAPIEvents), typeof(_ISreAPIEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISreAPIEvents_Event
    {
        /// <summary>
        /// Adding a handler goes through _ISreAPIEvents_EventProvider, which connects to the COM
        /// object's events. FHidden and ComVisible(false) keep this interface out of type browsers
        /// and exported type libraries.
        /// </summary>
        event _ISreAPIEvents_APIEventHandler API;
    }
}
