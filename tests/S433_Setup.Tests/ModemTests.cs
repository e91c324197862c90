using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using S433_Setup.Common;
using S433_Setup.Components;
using S433_Setup.Data;
using S433_Setup.Forms;
using Xunit;

namespace S433_Setup.Tests
{
    /// <summary>
    /// S433Manager and the forms against the modem stand-in on a pseudo-terminal.
    /// </summary>
    public class ModemTests : IDisposable
    {
        readonly ModemStandIn modem = new ModemStandIn(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        readonly S433Manager manager = new S433Manager();
        readonly AutoResetEvent welcomed = new AutoResetEvent(false);
        S433Data data;

        public ModemTests()
        {
            DeviceMessage previous = null;
            manager.deviceMessage += m =>
            {
                // The banner's plain status follows its welcome, and must not answer a later
                // command.
                if (previous is S433Welcome && m.GetType() == typeof(DeviceMessage))
                    welcomed.Set();
                previous = m;
                if (m is S433Data)
                    data = (S433Data)m;
            };
        }

        public void Dispose()
        {
            manager.Stop();
            modem.Dispose();
            // Saved by the dialogs.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml"));
        }

        void Connect()
        {
            Assert.True(manager.StartSerialPort(modem.Port, 9600));
            EnterCommandMode();
        }

        void EnterCommandMode()
        {
            manager.StartEnterCommandModeThread();
            Assert.True(welcomed.WaitOne(5000));
        }

        S433Data Dump()
        {
            Assert.True(manager.SendAndWait(S433Manager.CommandDMP, 1000, typeof(S433Data)));
            return data;
        }

        [Fact]
        public void WelcomeDialogFindsModemOnChosenPort()
        {
            using (var comPort = new ModemStandIn("COM7"))
            {
                manager.Settings.ShowAllPorts = true;
                manager.Settings.Com = "COM7";
                S433Welcome welcome = null;
                DialogResult result = DialogResult.None;
                bool closedOffUiThread = false;
                WelcomeForm form = null;
                var ui = new Thread(() =>
                {
                    form = new WelcomeForm(manager);
                    form.FormClosing += delegate { closedOffUiThread |= form.InvokeRequired; };
                    manager.deviceMessage += m =>
                    {
                        welcome = welcome ?? m as S433Welcome;
                        form.NewDeviceMessage(m);
                    };
                    result = form.ShowDialog();
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(ui.Join(10000));
                Assert.Equal(DialogResult.OK, result);
                Assert.False(closedOffUiThread);
                // A reply that comes after the dialog has closed leaves it alone.
                form.NewDeviceMessage(new DeviceMessage(S433Parser.AnswerStatus.Ok));
                Assert.Equal(comPort.Port, Path.GetFullPath(manager.ComPort));
                Assert.Equal("STUB-433", welcome.Device);
                Assert.Equal("v0.1 stand-in modem", welcome.Version);
            }
        }

        [Fact]
        public void StartFindsModemOnSavedPortAndFillsProfile()
        {
            using (var comPort = new ModemStandIn("COM7"))
            {
                // As saved by an earlier run.
                manager.Settings.ShowAllPorts = true;
                manager.Settings.Com = "COM7";
                manager.SaveSettings();
                S433SetupForm form = null;
                ToolStripItem status = null;
                bool statusSetOffUiThread = false;
                var ui = new Thread(() =>
                {
                    form = new S433SetupForm();
                    status = form.Controls.OfType<StatusStrip>().Single().Items["info_toolStripStatusLabel"];
                    status.TextChanged += delegate { statusSetOffUiThread |= form.InvokeRequired; };
                    // As on a slow machine: the window is shown after the dialog is ready.
                    Thread.Sleep(1000);
                    Application.Run(form);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                string myid = null;
                try
                {
                    for (int i = 0; i < 100 && myid != "0001"; i++)
                    {
                        Thread.Sleep(100);
                        if (form != null && form.IsHandleCreated)
                            myid = form.Controls.OfType<ProfileForm>().Single().GetData(new DataValueArray()).MYID;
                    }
                    Assert.Equal("0001", myid);
                    Assert.Equal("STUB-433: v0.1 stand-in modem", status.Text);
                    Assert.False(statusSetOffUiThread);
                }
                finally
                {
                    form.Invoke(new Action(form.Close));
                }
                Assert.True(ui.Join(5000));
            }
        }

        [Fact]
        public void WelcomeDialogRefreshesPortListWhileApplyingAChange()
        {
            manager.Settings.ShowAllPorts = true;
            var ui = new Thread(() =>
            {
                var form = new WelcomeForm(manager);
                var speed = (ComboBox)form.Controls["comSpeed_comboBox"];
                var allPorts = (CheckBox)form.Controls["allPorts_checkBox"];
                form.Shown += (sender, e) =>
                {
                    speed.SelectedIndex = (speed.SelectedIndex + 1) % speed.Items.Count;
                    // Meanwhile the dialog's worker takes up the change and reads the controls.
                    Thread.Sleep(300);
                    allPorts.Checked = false;
                    allPorts.Checked = true;
                    form.Close();
                };
                form.ShowDialog();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ui.Join(5000));
        }

        [Fact]
        public void WelcomeDialogAppliesSpeedChosenWhileApplyingAnother()
        {
            manager.Settings.ShowAllPorts = true;
            manager.Settings.Com = "COM7";
            WelcomeForm form = null;
            ComboBox speed = null;
            var shown = new ManualResetEvent(false);
            bool applying = false;
            string chosen = null;
            Action nextSpeed = () => speed.SelectedIndex = (speed.SelectedIndex + 1) % speed.Items.Count;
            // Reached while the dialog's worker opens the port for the first change.
            manager.serialPortUpdate += e =>
            {
                if (applying && chosen == null)
                    form.Invoke(new Action(() =>
                    {
                        nextSpeed();
                        chosen = speed.Text;
                    }));
            };
            var ui = new Thread(() =>
            {
                form = new WelcomeForm(manager);
                speed = (ComboBox)form.Controls["comSpeed_comboBox"];
                form.Shown += (sender, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            try
            {
                Assert.True(shown.WaitOne(5000));
                // After the port list's first refresh, which would apply any change again.
                Thread.Sleep(1500);
                applying = true;
                form.Invoke(nextSpeed);
                for (int i = 0; i < 20 && (chosen == null || manager.Baud.ToString() != chosen); i++)
                    Thread.Sleep(100);
                Assert.Equal(chosen, manager.Baud.ToString());
            }
            finally
            {
                form.Invoke(new Action(form.Close));
                ui.Join(5000);
            }
        }

        [Fact]
        public void DumpFillsDataWithModemValues()
        {
            Connect();
            S433Data dump = Dump();
            Assert.Equal("433920", dump.FREQS);
            Assert.Equal("0001", dump.MYID);
            Assert.Equal("011", dump.COM_BAUD);
        }

        [Fact]
        public void WrittenAndSavedValueComesBackInNextDump()
        {
            Connect();
            Assert.True(manager.SendAndWait(S433Manager.GetCommandSetFormat(new DataValue("MNL", "20")), 1000, typeof(DeviceMessage)));
            Assert.True(manager.SendAndWait(S433Manager.CommandS, 1000, typeof(DeviceMessage)));
            Assert.Equal("20", Dump().MNL);
        }

        [Fact]
        public void FactoryResetKeepsMyidAndNeedsCommandModeAgain()
        {
            Connect();
            Assert.True(manager.SendAndWait(S433Manager.GetCommandSetFormat(new DataValue("MNL", "20")), 1000, typeof(DeviceMessage)));
            Assert.True(manager.SendAndWait(string.Format(S433Manager.CommandIEE, "1234"), 1000, typeof(DeviceMessage)));
            EnterCommandMode();
            S433Data dump = Dump();
            Assert.Equal("1234", dump.MYID);
            Assert.Equal("10", dump.MNL);
        }

        [Fact]
        public void CommandTypedWhileCommandModeEntryIsShownReachesModemWhole()
        {
            var entrySent = new ManualResetEvent(false);
            manager.serialPortOutData += e => entrySent.Set();
            ConsoleRichTextBox console = null;
            var shown = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                var form = new Form();
                console = new ConsoleRichTextBox();
                form.Controls.Add(console);
                // Joined as the main form does it.
                console.newData += (sender, text) => manager.SendFromConsole(text);
                manager.serialPortInData += e => console.AppendInText(e.Message);
                manager.serialPortOutData += e => console.AppendOutText(e.Message);
                console.Init();
                form.Shown += (sender, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(5000));
            try
            {
                Assert.True(manager.StartSerialPort(modem.Port, 9600));
                // The first key is typed while the +++ is on its way into the console.
                console.BeginInvoke(new Action(() =>
                {
                    entrySent.WaitOne(3000);
                    Thread.Sleep(200);
                    console.AppendText("P");
                }));
                EnterCommandMode();
                DeviceMessage answer = null;
                var answered = new ManualResetEvent(false);
                manager.deviceMessage += m =>
                {
                    answer = m;
                    answered.Set();
                };
                foreach (char key in "WR=3\n")
                    console.Invoke(new Action(() => console.AppendText(key.ToString())));
                Assert.True(answered.WaitOne(2000));
                Assert.Equal(S433Parser.AnswerStatus.Ok, answer.AnswerStatus);
            }
            finally
            {
                console.Invoke(new Action(Application.ExitThread));
            }
        }

        [Fact]
        public void SendAndWaitFailsOnRefusalSilenceAndEndWait()
        {
            Assert.True(manager.StartSerialPort(modem.Port, 9600));
            // Still in data mode: the modem keeps silent.
            Assert.False(manager.SendAndWait(S433Manager.CommandDMP, 500, typeof(S433Data)));
            EnterCommandMode();
            Assert.False(manager.SendAndWait("FOO=1\r", 1000, typeof(DeviceMessage)));
            Assert.False(manager.SendAndWait("FOO\r", 1000, typeof(DeviceMessage)));
            manager.EndWaitOk();
            Assert.False(manager.SendAndWait(S433Manager.CommandDMP, 1000, typeof(S433Data)));
        }

        [Fact]
        public void StopEnterCommandModeDoesNotWaitForWorkerShowingItsEntry()
        {
            var shown = new ManualResetEvent(false);
            var stopperWentOn = new ManualResetEvent(false);
            // Like the main form's console, which shows each entry through the thread that stops
            // the worker.
            manager.serialPortOutData += e =>
            {
                shown.Set();
                stopperWentOn.WaitOne(5000);
            };
            Assert.True(manager.StartSerialPort(modem.Port, 9600));
            manager.StartEnterCommandModeThread();
            Assert.True(shown.WaitOne(3000));
            var stopper = new Thread(() =>
            {
                manager.StopEnterCommandMode();
                stopperWentOn.Set();
            });
            stopper.Start();
            Assert.True(stopper.Join(2000));
        }

        [Fact]
        public void PortThatFailsIsClosedAndReportedOnce()
        {
            var port = new Serial.SerialPort();
            int errors = 0;
            port.serialPortData += e => { };
            port.serialPortUpdate += e => { };
            port.serialPortError += e => Interlocked.Increment(ref errors);
            Assert.True(port.Open(modem.Port, 9600));
            modem.Dispose();
            Thread.Sleep(500);
            Assert.False(port.IsOpen);
            Assert.Equal(1, errors);
        }

        [Fact]
        public void StopFromErrorRaisedOnReadThreadClosesThePort()
        {
            var stopped = new ManualResetEvent(false);
            // As the main form does.
            manager.serialPortError += e =>
            {
                manager.Stop();
                stopped.Set();
            };
            Assert.True(manager.StartSerialPort(modem.Port, 9600));
            modem.Dispose();
            Assert.True(stopped.WaitOne(3000));
            for (int i = 0; i < 20 && manager.IsOpen; i++)
                Thread.Sleep(100);
            Assert.False(manager.IsOpen);
        }
    }
}
