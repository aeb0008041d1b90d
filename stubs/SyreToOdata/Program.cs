// Stand-in for the SyreTo OData server, which can't be had here. It serves only the calls that
// SyreToClientService's SyreToOdataCaller makes and prints a line for each:
//   SyreToOdata.exe [base address, http://127.0.0.1:1919/odata/ by default] [login=password ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SyreToOdata
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var baseUrl = "http://127.0.0.1:1919/odata/";
            var users = new Dictionary<string, string>();
            foreach (var arg in args)
            {
                if (arg.StartsWith("http"))
                    baseUrl = arg.EndsWith("/") ? arg : arg + "/";
                else if (arg.IndexOf('=') > 0)
                    users[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
            }

            // pings[id - 1] counts the pings of the event with that id
            var pings = new List<int>();
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Console.WriteLine("Заглушка OData SyreTo слушает " + baseUrl);

            while (true)
            {
                var context = listener.GetContext();
                var path = context.Request.RawUrl;
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                object value;
                var status = 200;

                var login = Regex.Match(Uri.UnescapeDataString(path), @"/Users/SyreTo\.Functions\.GetUserPassByLogin\(pUserName='(.*)'\)$");
                if (path.EndsWith("/WorkStationEvent/SyreTo.Actions.SendWorkStationEvent"))
                {
                    var e = JObject.Parse(body);
                    pings.Add(0);
                    value = pings.Count;
                    Console.WriteLine("Событие " + value + ": тип " + e["pEventType"] + ", станция " + e["pWorkstation"] +
                                      ", пользователь " + e["pWindowsUser"] + ", IP " + e["pIPAddress"] + ", MAC " + e["pMAC"]);
                }
                else if (path.EndsWith("/WorkStationEvent/SyreTo.Actions.PingWorkStationEvent"))
                {
                    var id = JObject.Parse(body).Value<int>("pWorkStationEventId");
                    value = null;
                    if (id < 1 || id > pings.Count)
                    {
                        status = 404;
                        Console.WriteLine("Пинг неизвестного события " + id);
                    }
                    else
                        Console.WriteLine("Пинг события " + id + " (" + ++pings[id - 1] + "-й)");
                }
                else if (login.Success)
                {
                    var userName = login.Groups[1].Value.Replace("''", "'");
                    string password;
                    users.TryGetValue(userName, out password);
                    value = password;
                    Console.WriteLine("Пароль пользователя " + userName + (password == null ? ": не найден" : ": отдан"));
                }
                else
                {
                    status = 404;
                    value = null;
                    Console.WriteLine("Неизвестный запрос: " + context.Request.HttpMethod + " " + path);
                }

                var answer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { value }));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }
    }
}
