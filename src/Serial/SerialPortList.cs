/*
 * Helpers for serial port names. GetPorts returns the names the system reports, and GetAllPorts
 * returns a fixed list COM1 to COM64. GetComPortListIndex finds a name's position in the GetPorts
 * result. GetComPortByDescription searches present devices in the Ports class through the Windows
 * SetupAPI for a friendly name that contains the given text in parentheses.
 */
using System;
using System.Text;

namespace S433_Setup.Serial
{
    public static class SerialPortList
    {
        public static string[] GetPorts()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        public static string[] GetAllPorts()
        {            
            string[] ports = new string[64];
            for (int i = 0; i < ports.Length; i++)
            { ports[i] = string.Format("COM{0}", i + 1); }
            return ports;
        }

        public static int GetComPortListIndex(string comString)
        {
            string[] ports = GetPorts();
            for (int i = 0; i < ports.Length; i++)
            { if (comString == ports[i]) { return i; } }
            // The match is exact and case-sensitive; -1 means the name is not among the present
            // ports.
            return -1;
        }

        public static string GetComPortByDescription(string Description)
        {
            string myPort = string.Empty;
            Guid classGuid = PInvoke.GUID_DEVCLASS.GUID_DEVCLASS_PORTS;
            uint memberIndex = 0;
            // 300 bytes hold 150 UTF-16 characters. A longer friendly name makes the property call
            // fail, and that device is skipped.
            uint bufferSize = 300;
            byte[] propertyValueBuffer = new byte[bufferSize];
            uint requiredSize;
            uint RegType;
  

            PInvoke.SP_DEVINFO_DATA DeviceInfoData;
            DeviceInfoData = new PInvoke.SP_DEVINFO_DATA();
            DeviceInfoData.cbSize = Convert.ToUInt32(System.Runtime.InteropServices.Marshal.SizeOf(typeof(PInvoke.SP_DEVINFO_DATA)));

            // OBTENIENDO LOS DEVICE INFO DATA
            IntPtr DeviceInfoSet = PInvoke.SetupDiGetClassDevs(ref classGuid, null, IntPtr.Zero, Convert.ToUInt32(PInvoke.DIGCF.DIGCF_PRESENT));

            // The post-increment moves to the next device on each pass, and the loop ends when
            // enumeration returns false after the last device.
            while (PInvoke.SetupDiEnumDeviceInfo(DeviceInfoSet, memberIndex++, ref DeviceInfoData))
            {
                // Clearing stops characters left from a longer earlier name from showing up, and
                // the trailing zeros are trimmed later.
                Array.Clear(propertyValueBuffer, 0, propertyValueBuffer.Length);
                if (PInvoke.SetupDiGetDeviceRegistryProperty(DeviceInfoSet, ref DeviceInfoData, Convert.ToUInt32(PInvoke.SPDRP.SPDRP_FRIENDLYNAME), out RegType, propertyValueBuffer, bufferSize, out requiredSize))
                {
                    // The match ignores case and needs the parentheses. If several devices match,
                    // the last one wins, and the whole friendly name is returned, e.g. "USB Serial
                    // (COM3)" for "com3"; no match gives an empty string.
                    if (Encoding.Unicode.GetString(propertyValueBuffer).ToLower().Contains("(" + Description.ToLower() + ")"))
                    {
                        myPort = Encoding.Unicode.GetString(propertyValueBuffer);
                        myPort = myPort.TrimEnd(new char[] { '\0' });
                    }
                }
            }
            // The device information set is released after the loop, whether or not a match was
            // found.
            PInvoke.SetupDiDestroyDeviceInfoList(DeviceInfoSet);

            return myPort;
        }
    }
}
