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
    }
}
