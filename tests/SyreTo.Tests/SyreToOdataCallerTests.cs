using System;
using Newtonsoft.Json;
using SyreToClientService;
using Xunit;

namespace SyreTo.Tests
{
    public class SyreToOdataCallerTests
    {
        [Fact]
        public void SendWorkStationEventPostsTheEventAndPingSendsTheIdItGot()
        {
            using (var odata = new OdataListener { Answer = "{\"value\":42}" })
            {
                Assert.True(new SyreToOdataCaller().SendWorkStationEvent("WS-1", "ivanov", 7));
                Assert.Equal("/odata/WorkStationEvent/SyreTo.Actions.SendWorkStationEvent " + JsonConvert.SerializeObject(new
                {
                    pWorkstation = "WS-1", pWindowsUser = "ivanov", pEventType = 7, pIPAddress = Common.Ip, pMAC = Common.Mac
                }), odata.Requests.Take());

                new SyreToOdataCaller().PingWorkStationEvent();
                string ping;
                Assert.True(odata.Requests.TryTake(out ping, 10000));
                Assert.Equal("/odata/WorkStationEvent/SyreTo.Actions.PingWorkStationEvent {\"pWorkStationEventId\":42}", ping);
            }
        }

        [Fact]
        public void SendWorkStationEventReturnsFalseWhenNothingAnswers()
        {
            new OdataListener().Dispose();

            Assert.False(new SyreToOdataCaller().SendWorkStationEvent("WS-1", "ivanov", -1));
        }

        [Fact]
        public void GetUserPassByLoginAsksForThisUsersPasswordOnlyUnderADomainAccount()
        {
            using (var odata = new OdataListener { Answer = "{\"value\":\"secret\"}" })
            {
                try
                {
                    Environment.SetEnvironmentVariable("USERDOMAIN", "CORP-" + Environment.MachineName);
                    Assert.Equal("secret", new SyreToOdataCaller().GetUserPassByLogin(odata.Url));
                    Assert.Equal("/odata/Users/SyreTo.Functions.GetUserPassByLogin(pUserName='" + Uri.EscapeDataString(Environment.UserName) + "') ",
                        odata.Requests.Take());

                    Environment.SetEnvironmentVariable("USERDOMAIN", null);
                    Assert.Equal("", new SyreToOdataCaller().GetUserPassByLogin(odata.Url));
                    Assert.Empty(odata.Requests);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("USERDOMAIN", null);
                }
            }
        }
    }
}
