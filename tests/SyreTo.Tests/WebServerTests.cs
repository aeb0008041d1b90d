using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using SyreToClientService;
using Xunit;

namespace SyreTo.Tests
{
    public class WebServerTests
    {
        /// <summary>
        /// Runs once before any test in this class, so every Post below reaches the same server on
        /// port 1921.
        /// </summary>
        static WebServerTests()
        {
            new WebServer();
        }

        private static string Post(string body)
        {
            using (var client = new TcpClient("127.0.0.1", 1921))
            using (var stream = client.GetStream())
            {
                var data = Encoding.UTF8.GetBytes(body);
                // Content-Length counts UTF-8 bytes, not characters, so non-ASCII bodies stay
                // correct.
                var head = Encoding.ASCII.GetBytes("POST / HTTP/1.1\r\nContent-Length: " + data.Length + "\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(data, 0, data.Length);
                // ReadToEnd returns only once the server closes the connection.
                var answer = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                // Skips the four bytes of the blank line that ends the headers.
                return answer.Substring(answer.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4);
            }
        }

        [Fact]
        public void UpdateOdataUrlSavesTheUrlAndDontSaveStopSetsTheFlag()
        {
            using (new OdataListener())
            {
                Assert.Equal("OK", Post("{\"Command\":\"UpdateOdataUrl\",\"Parameters\":[\"http://127.0.0.1:1919/odata\"]}"));
                Assert.Equal("http://127.0.0.1:1919/odata", XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tech_config.xml")).Element("OdataUrl").Value);

                Assert.Equal("OK", Post("{\"Command\":\"DontSaveStop\"}"));
                Assert.True(SyreToClientServiceHost.DontSaveStop);
                // The flag is static; resetting it keeps later tests from seeing it set.
                SyreToClientServiceHost.DontSaveStop = false;
            }
        }

        [Fact]
        public void GetUserPassByLoginAsksOnlyTheConfiguredServer()
        {
            using (var odata = new OdataListener { Answer = "{\"value\":\"secret\"}" })
            {
                try
                {
                    Environment.SetEnvironmentVariable("USERDOMAIN", "CORP-" + Environment.MachineName);
                    // The parameter names port 1, yet the request must arrive at the listener.
                    Assert.Equal("secret", Post("{\"Command\":\"GetUserPassByLogin\",\"Parameters\":[\"http://127.0.0.1:1/odata\"]}"));
                    Assert.StartsWith("/odata/Users/SyreTo.Functions.GetUserPassByLogin", odata.Requests.Take());
                }
                finally
                {
                    // Cleared even on failure so other tests see no leftover domain.
                    Environment.SetEnvironmentVariable("USERDOMAIN", null);
                }
            }
        }

        [Fact]
        public void OtherRequestsGetTheirErrorAnswers()
        {
            using (new OdataListener())
            {
                Assert.Equal("Неизвестная команда: Reboot", Post("{\"Command\":\"Reboot\"}"));
                Assert.StartsWith("<job_list_add_response state=\"err\">Newtonsoft.Json.JsonReaderException", Post("not a request"));
                Assert.Equal("Не найден файл для обновления: C:\\distr\\SC_ServiceLauncher\\SyreToServiceLauncher_new.exe",
                    Post("{\"Command\":\"UpdateServiceLauncher\"}"));
            }
        }
    }
}
