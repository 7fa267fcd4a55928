/*
 * Numbers the Win32 and Win64 architectures 1 and 2; zero has no member.
 */
namespace SreAPICom {

public enum eSRE_OSARCHITECTURE {

      SRE_OSARCHITECTURE_WIN32 = 1,

      SRE_OSARCHITECTURE_WIN64 = 2,
}
}
