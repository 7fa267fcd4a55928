/*
 * Entry point that yields an ISPSO12Manager through a ref parameter, plus RunDispose for
 * end-of-run teardown.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("3907C0CA-4C6B-4024-B7FC-2313CF2F72FB")]
    public interface ISPSO12ServicedComponent
    {
        ISPSO12CallResultInformation CreateSPSO12Manager(
            ref ISPSO12Manager manager);
            
        void RunDispose();
    }
}
