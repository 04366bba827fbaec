// Stand-in for the Crestron processor's SIMPL# runtime (Crestron.SimplSharp): only the members
// the module files and the library call. On these machines the processor's network is the loopback.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    public class SimplSharpString
    {
        readonly string value;
        public SimplSharpString(string value) { this.value = value ?? ""; }
        public override string ToString() => value;
        public static implicit operator SimplSharpString(string value) => new SimplSharpString(value);
        public static implicit operator string(SimplSharpString value) => value?.value ?? "";
    }

    public static class CrestronConsole
    {
        public static void PrintLine(string text) => Console.WriteLine(text);
    }

    public static class CrestronEthernetHelper
    {
        public enum ETHERNET_PARAMETER_TO_GET { GET_CURRENT_IP_ADDRESS, GET_CURRENT_IP_MASK }

        // Every adapter is the loopback here, so discovery broadcasts reach 127.255.255.255.
        public static string GetEthernetParameter(ETHERNET_PARAMETER_TO_GET parameter, short adapterId) =>
            parameter == ETHERNET_PARAMETER_TO_GET.GET_CURRENT_IP_ADDRESS ? "127.0.0.1" : "255.0.0.0";
    }

    public class CEvent
    {
        readonly ManualResetEvent handle = new ManualResetEvent(false);
        public void Close() => handle.Close();
        public bool Reset() => handle.Reset();
        public bool Set() => handle.Set();
        public bool Wait(int timeOutInMs) => handle.WaitOne(timeOutInMs);
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();
        public void Close() => mutex.Close();
        public void ReleaseMutex() => mutex.ReleaseMutex();
        public bool WaitForMutex() => mutex.WaitOne();
    }

    public class CCriticalSection
    {
    }
}
