/*
 * Runs the syslog collector against real UDP datagrams sent to localhost. Its filter rules are
 * built from settings XML, and two message managers are checked: one receives the events that rule
 * actions send, the other receives every datagram forwarded live. The first test sends seven
 * datagrams whose priorities are chosen to match or miss each rule's facility and severity. The
 * second shows that an exception thrown by a rule action ends the collector's run task with that
 * exception. The two tests use different fixed ports, 15514 and 15515.
 */
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EPO.Framework;
using EPO.Framework.EventService.Syslog;
using EPO.Framework.EventService.Syslog.Settings;
using EPO.Framework.Objects;
using EPO.Framework.Probes.Messages;
using EPOEventService.Common.EPOMessaging;
using Xunit;

namespace EPOTools.Tests
{
    public class SyslogCollectorTests
    {
        [Fact]
        public void RulesActOnMatchingDatagramsAndAllAreForwardedLive()
        {
            string log = Path.Combine(ToolRunner.NewFolder(), "rules.log");
            // Four rules. Plain text "disk failure" sends a Critical event with key srv1/Disk. A
            // regex limited to Warning severity writes a line to the log file. "backup" limited to
            // facility Local0 sends a data change. "noise" has no action.
            SyslogCollectorSettings settings = (SyslogCollectorSettings)XmlBuilder.BuildFromXmlString(typeof(SyslogCollectorSettings),
                "<Settings><SyslogMessageListenerConfigs><item><Address>127.0.0.1</Address><Port>15514</Port></item></SyslogMessageListenerConfigs>" +
                "<SyslogFilterConfig><FilterRules>" +
                "<item><Text>disk failure</Text><Action>KafkaEvent</Action><Status>Critical</Status><DataKey>srv1/Disk</DataKey></item>" +
                "<item><Text>login failed for \\w+</Text><IsRegex>true</IsRegex><Severity>Warning</Severity><Action>LogText</Action><LogProperties>File=" + log + "</LogProperties></item>" +
                "<item><Text>backup</Text><Facility>Local0</Facility><Action>KafkaDataChange</Action><Status>Warning</Status></item>" +
                "<item><Text>noise</Text></item>" +
                "</FilterRules></SyslogFilterConfig></Settings>");
            EPOMessageManager events = new EPOMessageManager();
            // Only the live manager is Active, and it receives a LiveEventServiceMessageData for
            // every datagram.
            EPOMessageManager live = new EPOMessageManager { Active = true };
            EPOSyslogCollector.EPOSyslogCollector collector = new EPOSyslogCollector.EPOSyslogCollector(settings, events, live);
            var run = collector.Run();
            // Gives the run task time to bind the listener before the first datagram is sent.
            Thread.Sleep(1000);

            // Syslog priority is facility*8+severity. <10> is user.crit, <12> is user.warning and
            // <15> is user.debug, so eve's login does not match the Warning rule. <134> is
            // local0.info and matches the backup rule, while <14> is user.info and does not.
            string[] datagrams = { "<10>kernel: disk failure on sda", "<12>login failed for bob", "<15>login failed for eve",
                "<134>backup finished", "<14>backup finished", "noise", "nothing matches this" };
            using (UdpClient udp = new UdpClient())
            {
                foreach (string d in datagrams)
                {
                    byte[] data = Encoding.UTF8.GetBytes(d);
                    udp.Send(data, data.Length, "127.0.0.1", 15514);
                }
            }
            // Waits up to 50 × 100 ms for one forwarded message per datagram before the collector
            // is closed.
            for (int i = 0; i < 50 && live.Sent.Length < datagrams.Length; i++)
            {
                Thread.Sleep(100);
            }
            collector.Close();
            run.Wait(5000);

            EventServiceMessageData[] sent = events.Sent.Cast<EventServiceMessageData>().ToArray();
            // Only two events are sent: the disk failure and the Local0 backup. The data change,
            // whose rule sets no DataKey, carries the key "backup".
            Assert.Equal(new[] { "srv1/Disk", "backup" }, sent.Select(e => e.Key).ToArray());
            Assert.Equal(new[] { Status.Critical, Status.Warning }, sent.Select(e => e.EPOStatus).ToArray());
            // The event's severity comes from priority 10: 10 mod 8 = 2, critical.
            Assert.Equal(SyslogSeverityEnum.Critical, sent[0].Severity);
            // The log holds a single line, bob's message followed by the rule's severity. Eve's
            // debug datagram was not logged.
            Assert.EndsWith("login failed for bob --- Warning", File.ReadAllLines(log).Single());

            LiveEventServiceMessageData[] forwarded = live.Sent.Cast<LiveEventServiceMessageData>().ToArray();
            // Every datagram is forwarded in the order sent, whether or not a rule matched it.
            Assert.Equal(datagrams.Length, forwarded.Length);
            // no priority: user.notice
            Assert.Equal(SyslogFacilityEnum.User, forwarded[6].Facility);
            Assert.Equal(SyslogSeverityEnum.Notice, forwarded[6].Severity);
            Assert.Equal("nothing matches this", forwarded[6].Message);
        }

        [Fact]
        public void RunEndsWithTheErrorWhenARuleCannotAct()
        {
            string dir = ToolRunner.NewFolder();
            // The folder "missing" is never created, so the LogText action throws when it writes.
            string log = Path.Combine(dir, "missing", "rules.log");
            SyslogCollectorSettings settings = (SyslogCollectorSettings)XmlBuilder.BuildFromXmlString(typeof(SyslogCollectorSettings),
                "<Settings><SyslogMessageListenerConfigs><item><Address>127.0.0.1</Address><Port>15515</Port></item></SyslogMessageListenerConfigs>" +
                "<SyslogFilterConfig><FilterRules>" +
                "<item><Text>disk</Text><Action>LogText</Action><LogProperties>File=" + log + "</LogProperties></item>" +
                "</FilterRules></SyslogFilterConfig></Settings>");
            // A null live manager means nothing is forwarded; only the rule actions run.
            EPOSyslogCollector.EPOSyslogCollector collector = new EPOSyslogCollector.EPOSyslogCollector(settings, new EPOMessageManager(), null);
            var run = collector.Run();
            try
            {
                // The listener binds only once the run's task starts, so the datagram is sent again until the run ends.
                using (UdpClient udp = new UdpClient())
                {
                    byte[] data = Encoding.UTF8.GetBytes("<10>disk failure");
                    for (int i = 0; i < 100 && !run.IsCompleted; i++)
                    {
                        udp.Send(data, data.Length, "127.0.0.1", 15515);
                        Thread.Sleep(100);
                    }
                }
                // Wait rethrows the task's failure wrapped in an AggregateException whose inner
                // exception is the action's DirectoryNotFoundException.
                var error = Assert.Throws<System.AggregateException>(() => run.Wait(10000));
                Assert.IsType<DirectoryNotFoundException>(error.InnerException);
            }
            finally
            {
                // Closes the collector and removes the folder even when an assert fails.
                collector.Close();
                Directory.Delete(dir, true);
            }
        }
    }
}
