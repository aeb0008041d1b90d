using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using RalleTra;

namespace SyreToClientService
{
    public class SyreToClientServiceHost : ServiceBase
    {
        public static bool DontSaveStop;
        private readonly SyreToOdataCaller _pingerCaller = new SyreToOdataCaller();
        private readonly SyreToOdataCaller _statusCaller = new SyreToOdataCaller();

        private string _userName = "";

        public SyreToClientServiceHost()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var assemblyName = "SyreToClientService.lib_merge." + new AssemblyName(args.Name).Name + ".dll.compressed";

                var data = GetAssemblyByName(assemblyName);
                if (data == null)
                    return null;

                return Assembly.Load(data);
            };

            ServiceName = "SyreToClientService";
            CanHandleSessionChangeEvent = true;
            CanPauseAndContinue = true;
            AutoLog = true;
            CanHandlePowerEvent = true;
            CanShutdown = true;

            SystemEvents.SessionEnded += SystemEvents_SessionEnded;
        }

        #region user_catch

        public enum WtsInfoClass
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType,
            WTSIdleTime,
            WTSLogonTime,
            WTSIncomingBytes,
            WTSOutgoingBytes,
            WTSIncomingFrames,
            WTSOutgoingFrames,
            WTSClientInfo,
            WTSSessionInfo
        }

        [DllImport("Wtsapi32.dll", EntryPoint = "WTSQuerySessionInformation")]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WtsInfoClass wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        [DllImport("Wtsapi32.dll", EntryPoint = "WTSFreeMemory")]
        private static extern void WTSFreeMemory(IntPtr pointer);

        #endregion user_catch

        private void SystemEvents_SessionEnded(object sender, SessionEndedEventArgs e)
        {
            short eventType = (short)GlobalEnums.WorkStationEvenType.ShutDown;
            if (e.Reason == SessionEndReasons.Logoff)
                eventType = (short)GlobalEnums.WorkStationEvenType.SessionLogoff;
            _statusCaller.SendWorkStationEvent(System.Windows.Forms.SystemInformation.ComputerName, _userName, eventType);
        }

        public static byte[] GetAssemblyByName(string name)
        {
            var sharedAssemblyStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
            if (sharedAssemblyStream == null)
                return null;
            var sharedAssemblyBuffer = new byte[sharedAssemblyStream.Length];
            sharedAssemblyStream.Read(sharedAssemblyBuffer, 0, sharedAssemblyBuffer.Length);
            return Compress.Compressor.ConvertBytes(sharedAssemblyBuffer, CompressionMode.Decompress);
        }

        public static void Main()
        {
            Run(new SyreToClientServiceHost());
        }

        protected override void OnStart(string[] args)
        {
            ServiceSettings.Init();

            bool send = true;
            if (args.Length > 0 && args[0] == "no_startup_log")
                send = false;

            if (send)
                _statusCaller.SendWorkStationEvent(System.Windows.Forms.SystemInformation.ComputerName, Environment.UserName, (short)GlobalEnums.WorkStationEvenType.ServiceStart);

            new WebServer();
            
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    try { _pingerCaller.PingWorkStationEvent(); Thread.Sleep(30000); }
                    catch { }
                }
            }, TaskCreationOptions.LongRunning);
        }

        protected override void OnStop()
        {
            if (DontSaveStop)
                return;

            try { RequestAdditionalTime(50000); } catch (NotImplementedException) { }
            _statusCaller.SendWorkStationEvent(System.Windows.Forms.SystemInformation.ComputerName, Environment.UserName, (short)GlobalEnums.WorkStationEvenType.ShutDown);
        }


        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            _userName = GetUsernameBySessionId(changeDescription.SessionId, false);
            _statusCaller.SendWorkStationEvent(System.Windows.Forms.SystemInformation.ComputerName, _userName, (short)changeDescription.Reason);
            base.OnSessionChange(changeDescription);
        }

        public static string GetUsernameBySessionId(int sessionId, bool prependDomain)
        {
            const string Default = "SYSTEM";
            IntPtr bufferPointer;
            int bytesReturned;

            var userName = Default;

            if (!WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSUserName, out bufferPointer, out bytesReturned))
                return userName;
            
            if (bytesReturned > 1)
            {
                userName = Marshal.PtrToStringAnsi(bufferPointer);
                WTSFreeMemory(bufferPointer);

                if (prependDomain &&
                    WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSDomainName, out bufferPointer, out bytesReturned))
                {
                    if (bytesReturned > 1)
                        userName = Marshal.PtrToStringAnsi(bufferPointer) + "\\" + userName;
                    WTSFreeMemory(bufferPointer);
                }

            }
            else
                WTSFreeMemory(bufferPointer);
            return userName;
        }
    }
}
