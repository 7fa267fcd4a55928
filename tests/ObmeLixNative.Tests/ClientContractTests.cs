using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.Client;
using Xunit;

namespace ObmeLixNative.Tests
{
    public class ClientContractTests
    {
        /// <summary>
        /// Every client call looks its operation up in the contract by name before it connects: a
        /// name the contract lacks fails there (NullReferenceException); a known one goes on to
        /// the endpoint, where nothing listens (Mono reports the refused connection as a SocketException).
        /// </summary>
        [Fact]
        public void EveryDBServiceCallFindsItsContractOperation()
        {
            var db = new DBService(new NetTcpBinding(SecurityMode.None), new EndpointAddress("net.tcp://127.0.0.1:1/DBService"));
            var calls = typeof(DBService).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(m => !m.IsSpecialName && m.Name != "CheckDatabase").ToList(); // CheckDatabase answers false instead
            Assert.True(calls.Count > 170);
            foreach (MethodInfo call in calls)
            {
                object[] args = call.GetParameters().Select(p => p.ParameterType.IsByRef || !p.ParameterType.IsValueType ? null : Activator.CreateInstance(p.ParameterType)).ToArray();
                var e = Assert.Throws<TargetInvocationException>(() => call.Invoke(db, args));
                Assert.True(e.InnerException is CommunicationException || e.InnerException is System.Net.Sockets.SocketException, call.Name + ": " + e.InnerException);
            }
        }
    }
}
