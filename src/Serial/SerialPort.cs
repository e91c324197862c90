using System;
using System.Threading;
using System.IO.Ports;

namespace S433_Setup.Serial
{
    /// <summary>
    /// serialPortData, serialPortError and serialPortUpdate are raised without a null check. Each
    /// needs a subscriber before Open or any I/O.
    /// </summary>
    public class SerialPort
    {
        private System.IO.Ports.SerialPort serialPort;
        private string comPort;
        private int baud;

        //Как принимаем датаграмму если надо
        public delegate void SerialPortDataHandler(SerialPortMessage e);
        public event SerialPortDataHandler serialPortData;

        //Как сообщаем об ошибках
        public delegate void SerialPortErrorHandler(SerialPortError e);
        public event SerialPortErrorHandler serialPortError;

        //Если, вдруг, подключение не произошло
        public delegate void SerialPortUpdateHandler(SerialPortComInfo e);
        //Параметр о номере порта и скорости
        public string ComPort { get => comPort; }
        public int Baud { get => baud; }

        //Событие получения запрошенния
        public event SerialPortUpdateHandler serialPortUpdate;

        //Потоки
        Thread readSerialDataThread;
        ManualResetEvent readSerialDataStop;

        public bool IsOpen
        {
            get => serialPort != null && serialPort.IsOpen;
        }

        public SerialPort()
        {
            serialPort = null;
            comPort = "";
        }

        /// <summary>
        /// Returns false at once for an empty name. In every other path the outcome is also
        /// reported through serialPortUpdate.
        /// </summary>
        public bool Open(string comPort, int baud)
        {
            //Если номер ком порта не задан, нечего и искать
            if (comPort.Length == 0)
                return false;

            //Закрываем порт и почистим его объекта, и поток чтения, если он ещё идёт
            if (serialPort != null || readSerialDataStop != null)
                Close();

            this.comPort = comPort;
            this.baud = baud;

            // 8N1 with no handshake and DTR/RTS raised. ReadTimeout (1000 ms) affects blocking
            // Read calls only.
            serialPort = new System.IO.Ports.SerialPort(comPort);
            serialPort.BaudRate = baud;
            serialPort.Parity = Parity.None;
            serialPort.StopBits = StopBits.One;
            serialPort.DataBits = 8;
            serialPort.Handshake = Handshake.None;
            serialPort.DtrEnable = true;
            serialPort.RtsEnable = true;
            serialPort.ReadTimeout = 1000;
            serialPort.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceivedHandler);

            try
            {
                // The reader thread starts only once Open succeeds. An exception from either step
                // reports failure.
                serialPort.Open();
                StartReadSerialDataThread();
            }
            catch (Exception)
            {
                serialPort = null;
                serialPortUpdate(new SerialPortComInfo(comPort, baud.ToString(), false));
                return false;
            }

            //Этого то и не могло быть, но если есть - проблемы, но добьем их позже :)
            if (!serialPort.IsOpen)
            {
                //Просто закрываем порт и пробуем заново позже
                Close();
                serialPortUpdate(new SerialPortComInfo(comPort, baud.ToString(), false));
                return false;
            }

            // Stops the finalizer of the underlying stream from running. The stream is closed only
            // through Close/Dispose of serialPort.
            GC.SuppressFinalize(serialPort.BaseStream);
            serialPortUpdate(new SerialPortComInfo(comPort, baud.ToString(), true));
            return true;
        }
        /// <summary>
        /// The reader thread is stopped before disposal so CheckCom never runs against a disposed
        /// port.
        /// </summary>
        public void Close()
        {
            try
            {
                StopReadSerialDataThread();
                RealClose();
            }
            catch (Exception e)
            {
                RealClose();
                serialPortError(new SerialPortError("Close", e));
            }
            //Ну, почистим, если что, хотя лучше бы тут ничего не было бы!
            serialPort = null;
        }
        /// <summary>
        /// Returns false when no port is set or the write throws. In that case the error goes to
        /// serialPortError.
        /// </summary>
        public bool WriteString(string dataToSend)
        {
            if (serialPort == null)
                return false;
            try
            {
                serialPort.Write(dataToSend);
            }
            catch (Exception e)
            {
                //Закрываем порт, чтобы не держать его
                RealClose();
                serialPortError(new SerialPortError("WriteString", e));
                return false;
            }
            return true;
        }

        /// <summary>
        /// A line error (framing, parity, overrun) closes and disposes the port. It is reported
        /// with a null exception.
        /// </summary>
        private void ErrorReceivedHandler(Object sender, SerialErrorReceivedEventArgs args)
        {
            RealClose();
            serialPortError(new SerialPortError("ErrorReceivedHandler", null));
        }

        private void DataReceivedHandler(Object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (e.EventType == SerialData.Chars)
                    CheckCom();
            }
            catch (Exception ex)
            {
                if (serialPort != null)
                {
                    if (serialPort.IsOpen)
                        serialPort.Close();
                    serialPort = null;
                }
                serialPortError(new SerialPortError("DataReceived", ex));
            }
        }

        /// <summary>
        /// Each start creates a new stop event. The thread polls until it is set.
        /// </summary>
        public void StartReadSerialDataThread()
        {
            //Событие будет останочки потока
            readSerialDataStop = new ManualResetEvent(false);
            //Создаем поток
            ThreadStart ts = () => { ReadSerialDataThread(); };
            readSerialDataThread = new Thread(ts);
            readSerialDataThread.IsBackground = true;
            readSerialDataThread.Start();
        }
        public void StopReadSerialDataThread()
        {
            if (readSerialDataThread != null && readSerialDataStop != null)
            {
                //Работает поток? пробуем его остановить и не размениваясь
                readSerialDataStop.Set();
                // Never call this from the read thread, e.g. inside a serialPortData handler,
                // because it would wait on itself forever.
                while (readSerialDataThread.ThreadState != ThreadState.Stopped)
                    Thread.Sleep(100);
            }
        }

        private void ReadSerialDataThread()
        {
            // WaitOne(10) doubles as the 10 ms poll interval. The loop ends once the stop event is
            // set.
            while (readSerialDataStop != null && !readSerialDataStop.WaitOne(10))
            {
                //Пробуем читать данные из потока по ходу того, а приняты ли они?
                CheckCom(); 
            }
            //Освобождаем занятый ресурс когда штатно выйдем или грохнем поток
            if (readSerialDataStop != null)
                readSerialDataStop.Close();
            // With the event cleared, a second StopReadSerialDataThread call returns at once.
            readSerialDataStop = null;
        }

        private bool CheckCom()
        {
            try
            {
                // Each read chunk is raised as its own message, so one device reply may arrive
                // split across several messages. A port closed by an error is not read; the thread
                // idles until Open or Close stops it.
                while (serialPort != null && serialPort.BytesToRead  > 0)
                {
                    int size = serialPort.BytesToRead;
                    byte[] buffer = new byte[size];
                    int count = serialPort.Read(buffer, 0, buffer.Length);
                    if (count > 0)
                    {
                        serialPortData(new SerialPortMessage(buffer));
                    }
                }
            }
            catch (System.Exception ex)
            {
                RealClose();
                serialPortError(new SerialPortError("ReadExisting", ex));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing when serialPort is already null, so repeated calls are harmless.
        /// </summary>
        private void RealClose()
        {
            if (serialPort != null)
            {
                if (serialPort.IsOpen)
                    serialPort.Close();
                serialPort.Dispose();
                serialPort = null;
            }
        }

        /// <summary>
        /// Accumulates text until it has at least dataLen chars, and may return more. Example: with
        /// begin 1000 and timeout 500, it gives up once TickCount ≥ 1500. A timeout of 0 returns
        /// false before any read.
        /// </summary>
        public bool WaitExisting(out string inData, int dataLen, int timeout)
        {
            inData = "";
            try
            {
                int begin = Environment.TickCount;

                while (true)
                {
                    if (begin + timeout <= Environment.TickCount) //Timeout...
                        return false;
                    inData += serialPort.ReadExisting();
                    if (inData.Length >= dataLen)                 //Достаточно...
                        return true;
                    Thread.Sleep(10);
                }
            }
            catch (Exception e)
            {
                RealClose();
                serialPortError(new SerialPortError("WaitExisting", e));
                return false;
            }
        }
        /// <summary>
        /// Drops pending bytes in both directions.
        /// </summary>
        public void DiscardBuffer()
        {
            try
            {
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
            }
            catch (Exception e)
            {
                RealClose();
                serialPortError(new SerialPortError("DiscardBuffer", e));
            }
        }
    }
}
