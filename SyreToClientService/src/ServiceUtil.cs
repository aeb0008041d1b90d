using System;
using System.ServiceProcess;

namespace SyreToClientService
{
    internal class ServiceUtil
    {
        public static void StartService(string serviceName, int timeoutMilliseconds, string[] args)
        {
            var service = new ServiceController(serviceName);
            try
            {
                var timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                if (args!=null)
                    service.Start(args);
                else
                    service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            finally
            {
                service.Dispose();
            }
        }

        public static void StopService(string serviceName, int timeoutMilliseconds)
        {
            var service = new ServiceController(serviceName);
            try
            {
                var timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch
            {
            }
            finally
            {
                service.Dispose();
            }
        }
    }
}
