// Stand-in for the serial events that Mono on Linux never raises: Windows raises
// SerialPort.DataReceived from a thread of its own when bytes arrive. This launcher starts the
// program through its entry point with the same argument and, from a background thread, raises
// that event (Mono's internal SerialPort.OnDataReceived, SerialData.Chars) for each SerialPort
// field of the open forms whenever bytes are waiting.
using System;
using System.Collections;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IxneZa.Stubs
{
    public static class Launcher
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [MTAThread]
        public static void Main(string[] args)
        {
            bool running = true;
            Thread events = new Thread(() =>
            {
                object chars = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), Any, null, new object[] { SerialData.Chars }, null);
                MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", Any, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
                while (running)
                {
                    foreach (Form form in new ArrayList(Application.OpenForms))
                    {
                        foreach (FieldInfo field in form.GetType().GetFields(Any))
                        {
                            SerialPort port = field.GetValue(form) as SerialPort;
                            try
                            {
                                if (port != null && port.IsOpen && port.BytesToRead > 0)
                                {
                                    raise.Invoke(port, new object[] { chars });
                                }
                            }
                            catch (Exception)
                            {
                                // The port was closed while it was looked at.
                            }
                        }
                    }
                    Thread.Sleep(20);
                }
            });
            events.IsBackground = true;
            events.Start();
            try
            {
                typeof(frmFirmware).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                running = false;
            }
        }
    }
}
