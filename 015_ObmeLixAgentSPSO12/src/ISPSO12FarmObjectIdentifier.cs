/*
 * Identifies a farm object by a Path string plus an IsGUID flag.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("FF8FF0D7-DD8C-42a0-8D4D-A4BA7570E2E2")]
    public interface ISPSO12FarmObjectIdentifier
    {
        String Path { get; }
        Boolean IsGUID { get; }
    }
}
