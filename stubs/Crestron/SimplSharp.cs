// Stand-in for the control processor SDK's core namespace (Crestron.SimplSharp), which no
// registry serves. Only the members the project calls, each handing on to .NET.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;

namespace Crestron.SimplSharp
{
    /// <summary>A string passed between the module and a library.</summary>
    public class SimplSharpString
    {
        private readonly string _value;

        public SimplSharpString(string value)
        {
            _value = value ?? string.Empty;
        }

        public static implicit operator SimplSharpString(string value)
        {
            return new SimplSharpString(value);
        }

        public override string ToString()
        {
            return _value;
        }
    }

    public delegate void CTimerCallbackFunction(object userSpecific);

    /// <summary>A timer that fires once after its due time, then every period if one is given.</summary>
    public class CTimer : IDisposable
    {
        private readonly Timer _timer;
        private readonly long _period;

        public CTimer(CTimerCallbackFunction callbackFunction, long dueTime)
            : this(callbackFunction, null, dueTime, Timeout.Infinite)
        {
        }

        public CTimer(CTimerCallbackFunction callbackFunction, object userSpecific, long dueTime, long repeatPeriod)
        {
            _period = repeatPeriod;
            _timer = new Timer(state => callbackFunction(state), userSpecific, dueTime, repeatPeriod);
        }

        public void Stop()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>Fires again after dueTime and keeps its period.</summary>
        public void Reset(long dueTime)
        {
            _timer.Change(dueTime, _period);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    public class CCriticalSection
    {
        private readonly object _lock = new object();

        public void Enter()
        {
            Monitor.Enter(_lock);
        }

        public void Leave()
        {
            Monitor.Exit(_lock);
        }
    }

    public class CMutex
    {
        private readonly Mutex _mutex = new Mutex();

        public void Close()
        {
            _mutex.Close();
        }

        public void ReleaseMutex()
        {
            _mutex.ReleaseMutex();
        }

        public bool WaitForMutex()
        {
            return _mutex.WaitOne();
        }
    }

    public class CEvent
    {
        private readonly AutoResetEvent _event = new AutoResetEvent(false);

        public void Close()
        {
            _event.Close();
        }

        public bool Reset()
        {
            return _event.Reset();
        }

        public bool Set()
        {
            return _event.Set();
        }

        public bool Wait(int timeOutInMs)
        {
            return _event.WaitOne(timeOutInMs);
        }
    }

    /// <summary>The processor's error log: written to standard error with the level.</summary>
    public static class ErrorLog
    {
        public static void Error(string format, params object[] args)
        {
            Write("Error", format, args);
        }

        public static void Warn(string format, params object[] args)
        {
            Write("Warning", format, args);
        }

        public static void Notice(string format, params object[] args)
        {
            Write("Notice", format, args);
        }

        private static void Write(string level, string format, object[] args)
        {
            Console.Error.WriteLine("{0}: {1}", level, string.Format(format, args));
        }
    }

    public static class CrestronConsole
    {
        /// <summary>There is no control-system console here, so no command runs.</summary>
        public static bool SendControlSystemCommand(string command, ref string response)
        {
            return false;
        }
    }

    public static class CrestronEthernetHelper
    {
        public enum ETHERNET_PARAMETER_TO_GET
        {
            GET_MAC_ADDRESS
        }

        /// <summary>This machine's MAC address for the given adapter, as hex pairs joined by ':'.</summary>
        public static string GetEthernetParameter(ETHERNET_PARAMETER_TO_GET parameter, short ethernetAdapterId)
        {
            byte[] address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(adapter => adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(adapter => adapter.GetPhysicalAddress().GetAddressBytes())
                .Where(bytes => bytes.Length > 0)
                .ElementAtOrDefault(ethernetAdapterId) ?? new byte[0];
            return string.Join(":", address.Select(b => b.ToString("x2")));
        }
    }
}
