using System;
using System.Reflection;
using System.ServiceProcess;
using Newtonsoft.Json.Linq;
using SyreToClientService;
using Xunit;

namespace SyreTo.Tests
{
    public class ServiceHostTests
    {
        [Fact]
        public void OnStopPostsTheShutDownEventUnlessDontSaveStop()
        {
            using (var odata = new OdataListener { Answer = "{\"value\":1}" })
            {
                var host = new SyreToClientServiceHost();
                var onStop = typeof(ServiceBase).GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic);

                SyreToClientServiceHost.DontSaveStop = false;
                onStop.Invoke(host, null);
                string request;
                Assert.True(odata.Requests.TryTake(out request));
                Assert.StartsWith("/odata/WorkStationEvent/SyreTo.Actions.SendWorkStationEvent ", request);
                var stopEvent = JObject.Parse(request.Substring(request.IndexOf(' ') + 1));
                Assert.Equal(-2, (int)stopEvent["pEventType"]);
                Assert.Equal(Environment.MachineName, (string)stopEvent["pWorkstation"]);
                Assert.Equal(Environment.UserName, (string)stopEvent["pWindowsUser"]);

                SyreToClientServiceHost.DontSaveStop = true;
                onStop.Invoke(host, null);
                SyreToClientServiceHost.DontSaveStop = false;
                Assert.Empty(odata.Requests);
            }
        }
    }
}
