using System;
using System.IO;
using System.Threading;
using S433_Setup.Common;
using S433_Setup.Common.Log;
using S433_Setup.Serial;

namespace S433_Setup.Data
{
    /// <summary>
    /// Talks to the modem over one serial port: sends its commands, parses its replies and keeps
    /// the port settings.
    /// </summary>
    public class S433Manager
    {
        public const string CommandDMP = "DMP\r";
        public const string CommandS = "S\r";
        public const string CommandIEE = "IEE{0}\r";
        private const string CommandEnterCommandMode = "+++";

        private static string settingsFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml");

        public delegate void SerialPortDataHandler(SerialPortMessage e);
        public event SerialPortDataHandler serialPortInData;
        public event SerialPortDataHandler serialPortOutData;

        public delegate void SerialPortErrorHandler(SerialPortError e);
        public event SerialPortErrorHandler serialPortError;

        public delegate void SerialPortUpdateHandler(SerialPortComInfo e);
        public event SerialPortUpdateHandler serialPortUpdate;

        public delegate void DeviceMessageHandler(DeviceMessage e);
        public event DeviceMessageHandler deviceMessage;

        private Serial.SerialPort serialPort = new Serial.SerialPort();
        private InData inData = new InData();
        private Settings settings = Settings.FromXMLFile(settingsFilePath);

        /// <summary>
        /// Set on the thread that raises a port error, where Stop must not wait for the port's
        /// read thread.
        /// </summary>
        [ThreadStatic]
        private static bool inPortError;

        private object waitLock = new object();
        private Type waitType;
        private DeviceMessage waitAnswer;
        private bool endWait;

        private object enterCommandModeLock = new object();
        private Thread enterCommandModeThread;
        private ManualResetEvent enterCommandModeStop;
        private volatile bool deviceAnswered;

        public Settings Settings
        {
            get { return settings; }
        }

        public bool IsOpen
        {
            get { return serialPort.IsOpen; }
        }

        public string ComPort
        {
            get { return serialPort.ComPort; }
        }

        public int Baud
        {
            get { return serialPort.Baud; }
        }

        public S433Manager()
        {
            serialPort.serialPortData += new Serial.SerialPort.SerialPortDataHandler(SerialPortData);
            serialPort.serialPortError += new Serial.SerialPort.SerialPortErrorHandler(SerialPortError);
            serialPort.serialPortUpdate += new Serial.SerialPort.SerialPortUpdateHandler(SerialPortUpdate);
        }

        public static string GetCommandSetFormat(DataValue dataValue)
        {
            return dataValue.Key + "=" + dataValue.Value + "\r";
        }

        public bool StartSerialPort(string comPort, int baud)
        {
            return serialPort.Open(comPort, baud);
        }

        public void SaveSettings()
        {
            settings.ToXMLFile(settingsFilePath);
        }

        public bool Send(string text)
        {
            S433SetupForm.logFile.AddLogString(text, LogFile.LogEventType.Info);
            if (!serialPort.WriteString(text))
                return false;
            serialPortOutData?.Invoke(new SerialPortMessage(text));
            return true;
        }

        /// <summary>
        /// The console already shows what was typed, so it is not raised again as outgoing data.
        /// </summary>
        public void SendFromConsole(string text)
        {
            serialPort.WriteString(text);
        }

        /// <summary>
        /// True only when a reply of exactly this type arrives within the timeout with status OK.
        /// </summary>
        public bool SendAndWait(string command, int timeout, Type type)
        {
            lock (waitLock)
            {
                waitType = type;
                waitAnswer = null;
            }
            bool sent = Send(command);
            int end = Environment.TickCount + timeout;
            lock (waitLock)
            {
                while (sent && waitAnswer == null && !endWait && end - Environment.TickCount > 0)
                    Monitor.Wait(waitLock, end - Environment.TickCount);
                waitType = null;
                return waitAnswer != null && waitAnswer.AnswerStatus == S433Parser.AnswerStatus.Ok;
            }
        }

        /// <summary>
        /// Ends a running SendAndWait with false, and every later one at once.
        /// </summary>
        public void EndWaitOk()
        {
            lock (waitLock)
            {
                endWait = true;
                Monitor.PulseAll(waitLock);
            }
        }

        /// <summary>
        /// Sends the command-mode entry about once a second while the port is open, until the
        /// modem answers or StopEnterCommandMode is called.
        /// </summary>
        public void StartEnterCommandModeThread()
        {
            StopEnterCommandMode();
            lock (enterCommandModeLock)
            {
                // Another Start got here first: its worker stays the only one.
                if (enterCommandModeThread != null)
                    return;
                deviceAnswered = false;
                ManualResetEvent stop = enterCommandModeStop = new ManualResetEvent(false);
                enterCommandModeThread = new Thread(() => EnterCommandMode(stop));
                enterCommandModeThread.Start();
            }
        }

        /// <summary>
        /// Does not wait for the worker: it shows each entry through the UI thread, which may be
        /// the caller. A worker still sending its last entry ends by itself.
        /// </summary>
        public void StopEnterCommandMode()
        {
            lock (enterCommandModeLock)
            {
                if (enterCommandModeThread == null)
                    return;
                enterCommandModeStop.Set();
                enterCommandModeThread = null;
            }
        }

        private void EnterCommandMode(ManualResetEvent stop)
        {
            while (!deviceAnswered)
            {
                if (serialPort.IsOpen)
                    Send(CommandEnterCommandMode);
                if (stop.WaitOne(1000))
                    break;
            }
        }

        public void Stop()
        {
            StopEnterCommandMode();
            // Close waits for the port's read thread, which may be the one raising the error.
            if (inPortError)
                new Thread(serialPort.Close).Start();
            else
                serialPort.Close();
        }

        private void SerialPortData(SerialPortMessage e)
        {
            serialPortInData?.Invoke(e);
            lock (inData)
            {
                inData.NewInData(e.Message);
                // InData parses one reply a call, and queues a plain DeviceMessage for each; the
                // rest of the chunk is parsed by calls without new data.
                DeviceMessage reply;
                do
                {
                    NewDeviceMessage(inData.FindCommand(typeof(S433Welcome)));
                    NewDeviceMessage(inData.FindCommand(typeof(S433Data)));
                    reply = inData.FindCommand(typeof(DeviceMessage));
                    NewDeviceMessage(reply);
                    inData.NewInData("");
                }
                while (reply != null);
            }
        }

        private void NewDeviceMessage(DeviceMessage message)
        {
            if (message == null)
                return;
            deviceAnswered = true;
            // Matched before it is raised, so a command sent from a handler is not answered by
            // this reply.
            bool answers;
            lock (waitLock)
                answers = waitAnswer == null && message.GetType() == waitType;
            // Raised before the wait is released, so a SendAndWait that returns true finds the
            // reply already handled.
            deviceMessage?.Invoke(message);
            if (!answers)
                return;
            lock (waitLock)
            {
                waitAnswer = message;
                Monitor.PulseAll(waitLock);
            }
        }

        private void SerialPortError(SerialPortError e)
        {
            S433SetupForm.logFile.AddLogString(e.Error == null ? e.Message : e.ToString(), LogFile.LogEventType.Error);
            inPortError = true;
            try
            {
                serialPortError?.Invoke(e);
            }
            finally
            {
                inPortError = false;
            }
        }

        private void SerialPortUpdate(SerialPortComInfo e)
        {
            serialPortUpdate?.Invoke(e);
        }
    }
}
