using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RalleTra.ServiceClientDTO;
using Newtonsoft.Json;

namespace SyreToClientService
{
    public class WebServer
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 1921);
        private readonly SyreToOdataCaller _caller = new SyreToOdataCaller();

        public WebServer()
        {
            _listener.Start();
            _listener.BeginAcceptTcpClient(ConnectResult, _listener);
        }

        private void ConnectResult(IAsyncResult result)
        {
            _listener.BeginAcceptTcpClient(ConnectResult, _listener);
            using (var client = _listener.EndAcceptTcpClient(result))
            {
                using (var nstream = client.GetStream())
                {
                    byte[] body = null;
                    byte[] headers = null;

                    try
                    {
                        nstream.ReadTimeout = 30000;
                        nstream.WriteTimeout = 30000;
                        var headers_str = ReadHeaders(nstream);

                        if (headers_str != null)
                        {
                            int content_length =
                                int.Parse(
                                    headers_str.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries).
                                        Where(x => x.IndexOf(':') > -1).
                                        ToDictionary(x => x.Substring(0, x.IndexOf(':')).ToLower(),
                                            y => y.Substring(y.IndexOf(':') + 1).Trim())["content-length"]);
                            byte[] data = this.ReadN(nstream, content_length);

                            if (data != null)
                            {
                                SimpleRequest request = JsonConvert.DeserializeObject<SimpleRequest>(Encoding.UTF8.GetString(data));
                                string result_data;
                                switch (request.Command)
                                {
                                    case "GetUserPassByLogin":
                                        result_data = _caller.GetUserPassByLogin(ServiceSettings.OdataUrl);
                                        break;
                                    case "UpdateOdataUrl":
                                        try
                                        {
                                            ServiceSettings.OdataUrl = (string)request.Parameters[0];
                                            result_data = "OK";
                                        }
                                        catch (Exception ex1)
                                        {
                                            result_data = ex1.ToString();
                                        }
                                        break;
                                    case "DontSaveStop":
                                        try
                                        {
                                            SyreToClientServiceHost.DontSaveStop = true;
                                            result_data = "OK";
                                        }
                                        catch (Exception ex1)
                                        {
                                            result_data = ex1.ToString();
                                        }
                                        break;
                                    case "UpdateServiceLauncher":
                                        try
                                        {
                                            var filePath = "C:\\distr\\SC_ServiceLauncher\\SyreToServiceLauncher_new.exe";
                                            if (File.Exists(filePath))
                                            {
                                                Thread.Sleep(10000);

                                                ServiceUtil.StopService("SC_ServiceLauncher", 30000);

                                                var mainFilePath = "C:\\distr\\SC_ServiceLauncher\\SyreToServiceLauncher.exe";
                                                File.Delete(mainFilePath);
                                                File.Move(filePath, mainFilePath);

                                                ServiceUtil.StartService("SC_ServiceLauncher", 30000, new[] { "after_update" });

                                                result_data = "OK";
                                            }
                                            else
                                                result_data = "Не найден файл для обновления: " + filePath;
                                        }
                                        catch (Exception ex1)
                                        {
                                            result_data = ex1.ToString();
                                        }
                                        break;
                                    default:
                                        result_data = "Неизвестная команда: " + request.Command;
                                        break;
                                }

                                body = Encoding.UTF8.GetBytes(result_data);

					            headers =
						            Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\n" + 
							                               "Server: CSharp\r\n" + 
							                               "Content-Type: text/xml\r\n" +
							                               "Content-Length: " + body.Length + "\r\n" +
							                               "Connection: keep-alive\r\n\r\n");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        body = Encoding.UTF8.GetBytes("<job_list_add_response state=\"err\">" + ex + "</job_list_add_response>");
					    headers =
						    Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\n" + 
							                       "Server: CSharp\r\n" + 
							                       "Content-Type: text/xml\r\n" +
							                       "Content-Length: " + body.Length + "\r\n" +
							                       "Connection: keep-alive\r\n\r\n");
                    }
                    finally
                    {
                        try
					    {
                            nstream.Write(headers, 0, headers.Length);
                            nstream.Write(body, 0, body.Length);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        private string ReadHeaders(NetworkStream nstream)
        {
            var sb = new StringBuilder();
            int n;
            while ((n = nstream.ReadByte()) != -1)
            {
                sb.Append((char)n);
                int l = sb.Length;
                if (l > 3)
                    if (sb[l - 4] == '\r' && sb[l - 3] == '\n' && sb[l - 2] == '\r' && sb[l - 1] == '\n')
                        return sb.ToString();                
            }
            return null;
        }

        private byte[] ReadN(NetworkStream nstream, int count)
        {
            var localBuffer = new byte[count];
            int iterReadN;
            int totalread = 0;
            while ((count -= (iterReadN = nstream.Read(localBuffer, totalread, count))) > 0)
            {
                if (iterReadN == 0)
                    return null;
                totalread += iterReadN;
            }
            return localBuffer;
        }
    }
}
