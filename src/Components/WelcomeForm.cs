using System;
using System.Windows.Forms;
using System.Threading;
using S433_Setup.Data;
using S433_Setup.Serial;

namespace S433_Setup.Components
{
    /// <summary>
    /// Окошко для первоначального коммуникационного модема
    /// </summary>
    public partial class WelcomeForm : Form
    {
        private object thisLock = new object();

        S433Manager manager;

        Thread comThread;
        ManualResetEvent stopEvent;

        private System.Timers.Timer comUpdateTimer;

        private string[] lastPorts = new string[0];

        // Ports in the order of the combo box entries.
        private string[] comPorts = new string[0];

        private volatile bool dataUpdated;

        // Set under thisLock once the dialog closes; its handle may then be gone.
        private bool closing;

        public WelcomeForm(S433Manager manager)
        {
            InitializeComponent();

            this.allPorts_checkBox.Checked = manager.Settings.ShowAllPorts;

            this.UpdateComPortList();
            // With no listed ports the form falls back to the full list so the combo box is not
            // left empty.
            if (this.com_comboBox.Items.Count == 0)
            {
                this.allPorts_checkBox.Checked = true;
                this.UpdateComPortList();
            }

            if (this.allPorts_checkBox.Checked == false )
            {
                int index = SerialPortList.GetComPortListIndex(manager.Settings.Com);
                this.com_comboBox.SelectedIndex = index;
                // A saved port missing from the short list also forces the full list, where it is
                // then put in by text.
                if (this.com_comboBox.SelectedIndex == -1)
                {
                    this.allPorts_checkBox.Checked = true;
                    this.UpdateComPortList();
                }
            }

            if (this.allPorts_checkBox.Checked == true)
            {
                this.com_comboBox.Text = manager.Settings.Com;
            }

            
            this.comSpeed_comboBox.Text = manager.Settings.Baud.ToString();

            this.device_comboBox.SelectedIndex = 0;

            this.manager = manager;

            this.manager.StartEnterCommandModeThread();

            stopEvent = new ManualResetEvent(false);
            comThread = new Thread(() => { ComThread(); });
            comThread.Start();

            this.comUpdateTimer = new System.Timers.Timer();
            this.comUpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnComUpdateTimer);
            this.comUpdateTimer.Interval = 1000;
            this.comUpdateTimer.Enabled = true;
        }

        public void Stop()
        {
            this.manager.StopEnterCommandMode();
            this.comUpdateTimer.Dispose();
            if (this.comThread != null && this.stopEvent != null)
            {
                this.stopEvent.Set();
            }
        }

        private void ComThread()
        {
            // Polls every 100 ms so a Set on stopEvent ends the loop within about that delay; the
            // event is closed and nulled only after the loop exits.
            while (!this.stopEvent.WaitOne(100))
            {
                // The lock is held only while the change is taken: the controls are read through
                // the UI thread, which takes the same lock in UpdateComPortList. The flag is
                // cleared before they are read, so a change made meanwhile is applied on the next
                // pass.
                lock (this.thisLock)
                {
                    if (this.dataUpdated == false)
                    {
                        continue;
                    }
                    this.dataUpdated = false;
                }

                bool showAllPorts    = (bool)PropertySafe.GetControlPropertyThreadSafe(this.allPorts_checkBox, "Checked");
                int  index = (int)PropertySafe.GetControlPropertyThreadSafe(this.com_comboBox, "SelectedIndex");
                // The index is used against the list the combo box was filled from.
                string[] ports = this.comPorts;
                if (index == -1 || index >= ports.Length)
                {
                    // With no port chosen the open port and command-mode entry are left as they
                    // are; the next change is taken up again.
                    continue;
                }

                // Command-mode entry is stopped before the port may be reopened and
                // started again afterwards, so it never runs against a port being
                // replaced.
                this.manager.StopEnterCommandMode();

                string port = ports[index];
                int    baud = Convert.ToInt32(Convert.ToString(PropertySafe.GetControlPropertyThreadSafe(this.comSpeed_comboBox, "Text")));

                // * сохраняем настройки в manager
                this.manager.Settings.ShowAllPorts = showAllPorts;
                this.manager.Settings.Com = port;
                this.manager.Settings.Baud = baud;

                // * перезапускаем порт
                if ((this.manager.IsOpen == false) || (this.manager.ComPort != port) || (this.manager.Baud != baud))
                {
                    this.manager.StartSerialPort(port, baud);
                }

                this.manager.StartEnterCommandModeThread();
            }
            this.stopEvent.Close();
            this.stopEvent = null;
        }

        private delegate void SafeUpdateComPortListHandle();
        private void SafeUpdateComPortList()
        {
            SafeUpdateComPortListHandle safeCall = new SafeUpdateComPortListHandle(delegate() { UpdateComPortList(); });
            this.com_comboBox.BeginInvoke(safeCall);
        }

        private void OnComUpdateTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a timer pool thread, not the UI thread; only the non-all list is compared,
            // so ports that appear only in the full list do not trigger a refresh.
            string[] s = SerialPortList.GetPorts();

            bool change = false;
            if (this.lastPorts.Length != s.Length)
            {
                change = true;
            }
            else
            {
                int i;
                for (i = 0; i < s.Length; i++)
                {
                    if (this.lastPorts[i] != s[i])
                    {
                        change = true;
                        break;
                    }
                }
            }
            if (change)
            {
                this.lastPorts = s;
                // Marshalled with BeginInvoke because the combo box may be touched only on the UI
                // thread.
                this.SafeUpdateComPortList();
            }
        }

        private void allPorts_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateComPortList();
        }

        private void UpdateComPortList()
        {
            // Shares the lock with ComThread, which takes each change under it.
            lock(this.thisLock)
            {
                // * сохраняем старый индекс
                int index = this.com_comboBox.SelectedIndex;

                // * получаем список доступных портов
                string[] ports = allPorts_checkBox.Checked ? SerialPortList.GetAllPorts() : SerialPortList.GetPorts();
                this.comPorts = ports;
                this.com_comboBox.Items.Clear();
                for (int i = 0; i < ports.Length; i++)
                {
                    if (this.allPorts_checkBox.Checked)
                    {
                        this.com_comboBox.Items.Add(ports[i]);
                    }
                    else
                    {
                        this.com_comboBox.Items.Add(SerialPortList.GetComPortByDescription(ports[i]));
                    }
                }

                if (index == -1)
                {
                    index = 0;
                }

                // A saved index beyond a shorter new list falls back to the first entry; an empty
                // list is left without a selection.
                if (this.com_comboBox.Items.Count <= index)
                {
                    index = this.com_comboBox.Items.Count > 0 ? 0 : -1;
                }

                if (index != -1)
                {
                    this.com_comboBox.SelectedIndex = index;
                }
            }
        }

        private void skip_button_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void com_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dataUpdated = true;
        }

        private void comSpeed_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dataUpdated = true;
        }

        public void NewDeviceMessage(DeviceMessage obj)
        {
            // Only a welcome or plain device message triggers the dump command, but any message
            // closes the dialog with OK.
            if (obj.GetType() == typeof(S433Welcome) || obj.GetType() == typeof(DeviceMessage))
            {
                manager.Send(S433Manager.CommandDMP);
            }



            // Closed on the UI thread, unless it is closing already.
            lock (this.thisLock)
            {
                if (!this.closing)
                    PropertySafe.SetControlPropertyThreadSafe(this, "DialogResult", DialogResult.OK);
            }
        }

        private void WelcomeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            lock (this.thisLock)
                this.closing = true;
            // Settings are saved before Stop, so the last values written by ComThread are kept.
            manager.SaveSettings();
            this.Stop();
        }
    }
}
