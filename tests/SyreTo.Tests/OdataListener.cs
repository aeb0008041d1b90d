using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using SyreToClientService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyreTo.Tests
{
    /// <summary>
    /// A listener on 127.0.0.1 in place of the OData server: it keeps each request as "PATH BODY" and
    /// answers Answer. The service's settings point at it, written before they are first read.
    /// </summary>
    public class OdataListener : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly BlockingCollection<string> Requests = new BlockingCollection<string>();
        public readonly string Url;
        public string Answer = "{\"value\":null}";

        public OdataListener()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/odata";
            free.Stop();
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            _listener.BeginGetContext(Serve, null);

            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tech_config.xml"),
                "<config><OdataUrl>" + Url + "</OdataUrl></config>");
            ServiceSettings.OdataUrl = Url;
        }

        private void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(result);
                _listener.BeginGetContext(Serve, null);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            using (var reader = new StreamReader(context.Request.InputStream))
                Requests.Add(context.Request.RawUrl + " " + reader.ReadToEnd());
            var answer = Encoding.UTF8.GetBytes(Answer);
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
