using System;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Impl;
using ObmeLix.CommunicationFoundation.TransferObject;
using Xunit;

namespace CommunicationImpl.Tests
{
    /// <summary>
    /// The ABFunc service over the engine's stand-in, which holds no tapes or sessions: a lookup the
    /// engine answers "not found" (code 1) faults with that code.
    /// </summary>
    public class ABFuncServiceTests
    {
        private static string FaultCode(Action<ABFuncServiceImpl, string> call)
        {
            string session = SessionManager.AddSession();
            return Assert.Throws<FaultException>(() => call(new ABFuncServiceImpl(), session)).Code.Name;
        }

        [Fact]
        public void AnUnknownTapeFaultsWithTheEnginesCode()
        {
            Assert.Equal("1", FaultCode((s, n) => s.GetTapeRecordW(n, "TAPE1", 1, 1)));
        }

        [Fact]
        public void TheTapeInfoOfAnUnknownSessionFaultsWithTheEnginesCode()
        {
            Assert.Equal("1", FaultCode((s, n) => s.GetTapeSessionInfoExW(n, new ABFunc_TAPEDATAEX { SessionID = 42 })));
        }

        [Fact]
        public void AnUnknownSessionAndTapeFaultWithTheEnginesCode()
        {
            Assert.Equal("1", FaultCode((s, n) => s.GetSessionAndTapeRecBySesIDW(n, 42)));
        }
    }
}
