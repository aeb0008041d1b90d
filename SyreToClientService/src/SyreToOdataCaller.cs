using System;
using System.DirectoryServices.AccountManagement;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SyreToClientService
{
    public class SyreToOdataCaller
    {
        private static int _workStationPingId;

        private readonly HttpClient _httpClient = new HttpClient();

        private string _odataUrl = ServiceSettings.OdataUrl;

        public SyreToOdataCaller()
        {
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.Default.GetBytes("<client-id>:<client-secret>")));
            _httpClient.DefaultRequestHeaders.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/json;odata.metadata=none"));
        }

        private static string GetValueOdata(string data)
        {
            return (JsonConvert.DeserializeObject(data) as JObject).Value<string>("value");
        }

        public string GetUserPassByLogin(string odataUrl)
        {
            // Replaces the settings URL for every later event call on this instance.
            _odataUrl = odataUrl;
            // Only domain accounts are queried; other accounts get an empty string. Single quotes
            // are doubled to escape the name for an OData string literal, and the result is then
            // URL-encoded.
            if (UserPrincipal.Current.ContextType == ContextType.Domain)
                return
                    GetValueOdata(
                        _httpClient.GetStringAsync(odataUrl + "/Users/SyreTo.Functions.GetUserPassByLogin(pUserName='" +
                                                   Uri.EscapeDataString((UserPrincipal.Current.SamAccountName ?? "").Replace("'", "''")) + "')").Result);
            return "";
        }

        public bool SendWorkStationEvent(string workStation, string windowsUser, short eventType)
        {
            try
            {
                var content = new StringContent(
                    JsonConvert.SerializeObject(new
                    {
                        pWorkstation = workStation,
                        pWindowsUser = windowsUser,
                        pEventType = eventType,
                        pIPAddress = Common.Ip,
                        pMAC = Common.Mac
                    }), Encoding.UTF8, "application/json");

                // The id the server returns is kept in a static field shared by all instances, and
                // every ping reports it. It stays 0 until a send succeeds.
                _workStationPingId =
                    Convert.ToInt32(
                        JsonConvert.DeserializeObject<Common.OdataPrimitiveTypeResponse>(
                            _httpClient.PostAsync(_odataUrl + "/WorkStationEvent/SyreTo.Actions.SendWorkStationEvent", content).
                                Result.Content.ReadAsStringAsync().GetAwaiter().GetResult()).
                            value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void PingWorkStationEvent()
        {
            try
            {
                var content = new StringContent(
                    JsonConvert.SerializeObject(new
                    {
                        pWorkStationEventId = _workStationPingId
                    }), Encoding.UTF8, "application/json");
                // This call is not awaited, so the method returns before the request completes.
                // The catch sees only errors thrown while the request is being started.
                _httpClient.PostAsync(_odataUrl + "/WorkStationEvent/SyreTo.Actions.PingWorkStationEvent", content);
            }
            catch
            {
            }
        }
    }
}
