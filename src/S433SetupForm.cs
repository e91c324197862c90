/*
 * Main window of the configurator. It lays out a header panel and a profile panel, and it wires
 * the serial manager's events to the console, the status bar and the profile. Modem exchanges run
 * on a background thread. Reading sends the dump command and waits for S433Data; when
 * NewDeviceMessage receives that data, it stores it in s433Data and pushes it into the profile.
 * Writing sends one set command per profile value and then a save command. Each button that starts
 * an exchange first calls StopCommunicationThread, which signals communicationThreadStop and waits
 * for the previous thread to end. Profiles can also be loaded from and saved to files.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using S433_Setup.Components;
using S433_Setup.Data;
using S433_Setup.Serial;
using S433_Setup.Common;
using S433_Setup.Forms;


namespace S433_Setup
{
    public partial class S433SetupForm : Form
    {
        #region Constants and Enums

        /// <summary>
        /// Базовый цвет формы.
        /// </summary>
        public static Color DefaultBGColor = Color.FromArgb(181, 199, 220);

        /// <summary>
        /// Лог выполняемых программных действий.
        /// </summary>
        public static Common.Log.LogFile logFile = new Common.Log.LogFile();

        /// <summary>
        /// Same text the designer puts on the label; shown at start and again after the port
        /// selection is reopened.
        /// </summary>
        private static string noDeviceString = "Устройство не подключено";
        private static string deviceString = "Устройство подключено";

        /// <summary>
        /// Tracks what the status label shows. It stays NoDevice until a device message arrives and
        /// then becomes Device with the generic text. A welcome message makes it DeviceInfo,
        /// holding the device's own description, which later non-welcome messages leave in place.
        /// </summary>
        private enum StatusBarType
        {
            DeviceInfo,
            NoDevice,
            Device
        }
        #endregion


        #region Private memebers

        private ProfileForm profileForm = new ProfileForm();
        private HeaderForm headerForm = new HeaderForm();

        /// <summary>
        /// Set only while the welcome dialog is open; NewDeviceMessage forwards messages to it
        /// during that time.
        /// </summary>
        private WelcomeForm welcomeForm;
        private S433Manager manager;
        /// <summary>
        /// Last profile read from the device or loaded from a file. It is null until then, and
        /// write, save and defaults refuse to run without it.
        /// </summary>
        private S433Data s433Data;

        /// <summary>
        /// Raised when closing begins, so port events and control enabling from other threads stop
        /// touching the form.
        /// </summary>
        private bool formIsClosing;

        private StatusBarType statusBarType;

        /// <summary>
        /// Thread running the current modem exchange, or null; the stop event beside it asks that
        /// thread to end early.
        /// </summary>
        private Thread communicationThread;
        private System.Threading.ManualResetEvent communicationThreadStop;

        #endregion


        #region Constructor

        public S433SetupForm()
        {
            InitializeComponent();
            statusBarType = StatusBarType.NoDevice;
            info_toolStripStatusLabel.Text = noDeviceString;
            // Форма с профилем
            SubForm.Add(this.profileForm, this,
                new Point(0, 66), new Size(this.Size.Width - 18, this.Size.Height - 6 - 208 - 65 - 6));
            //Форма заголовка
            SubForm.Add(this.headerForm, this,
                new Point(0, 0), new Size(this.Size.Width - 18, 66));

            // Строим форму
            bool profileFormInitFailed = !profileForm.Init();
            headerForm.Init("Конфигуратор - Спектр 433");
            // Sizes both panels to the current form size, the same call the Resize handler makes.
            UpdateSize();
            // Взаимодействие с модемом
            manager = new S433Manager();
            // Входящие данные
            manager.serialPortInData += new S433Manager.SerialPortDataHandler(SerialPortInData);
            // Исходящие данные
            manager.serialPortOutData += new S433Manager.SerialPortDataHandler(SerialPortOutData);
            // Ошибки
            manager.serialPortError += new S433Manager.SerialPortErrorHandler(SerialPortError);
            // Обновление состояния
            manager.serialPortUpdate += new S433Manager.SerialPortUpdateHandler(SerialPortUpdate);
            // Сообщения от устройства
            manager.deviceMessage += new S433Manager.DeviceMessageHandler(NewDeviceMessage);
            // Консоль
            console_richTextBox.newData += new ConsoleRichTextBox.NewDataHandler(ConsoleNewData);
            console_richTextBox.Init();
            // Created unsignalled; StopCommunicationThread sets it to request a stop and resets it
            // afterwards.
            communicationThreadStop = new System.Threading.ManualResetEvent(false);

            // Если нет файла конфигурации закрываем окно
            if (profileFormInitFailed)
            {
                // With the configuration missing, the form hides, tells the user, and closes
                // itself from the Shown handler; the return skips the welcome setup.
                this.Visible = false;
                MessageBox.Show("Не найден файл конфигурации. Программа будет закрыта.");
                this.Shown += new EventHandler(S433SetupForm_CloseOnStart);
                return;
            }

            // The welcome form is started from a separate thread. ShowWelcomeForm marshals the
            // dialog back with BeginInvoke, so the constructor returns and the main form can
            // appear first. It is started once the form is shown, since BeginInvoke needs the
            // form's handle.
            ThreadStart th = delegate()
            {
                ShowWelcomeForm();
            };
            Thread tr = new Thread(th);
            this.Shown += delegate { tr.Start(); };
        }

        private void S433SetupForm_CloseOnStart(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// May run on any thread. The dialog is built and shown on the UI thread, through
        /// BeginInvoke.
        /// </summary>
        private void ShowWelcomeForm()
        {
            this.BeginInvoke(
                (MethodInvoker)delegate()
                {
                    // Built on the UI thread inside BeginInvoke, so the dialog belongs to that
                    // thread.
                    welcomeForm = new WelcomeForm(manager);
                    // Shown modally. welcomeForm stays non-null until ShowDialog returns, a little
                    // after the dialog has closed; from its closing on, the dialog ignores messages.
                    welcomeForm.ShowDialog();
                    welcomeForm = null;
                }
            );
        }

        #endregion


        #region Event related methods

        // Входящие данные
        private void SerialPortInData(SerialPortMessage e)
        {
            // Port data can still arrive after closing has begun, when the console has already
            // been closed.
            if (formIsClosing) return;
            console_richTextBox.AppendInText(e.Message);
        }

        // Исходящие данные
        private void SerialPortOutData(SerialPortMessage e)
        {
            if (formIsClosing) return;
            console_richTextBox.AppendOutText(e.Message);
        }

        // Ошибки
        private void SerialPortError(SerialPortError e)
        {
            // Any port error stops the manager.
            manager.Stop();
        }

        // Обновление состояния
        private void SerialPortUpdate(SerialPortComInfo e)
        {
            // The port description goes on the drop-down button through the thread-safe setter,
            // since the event can be raised off the UI thread.
            PropertySafe.SetToolStripDropDownButtonPropertyThreadSafe(comSelect_toolStripDropDownButton, e.ToString());
        }

        // Сообщения от устройства
        private void NewDeviceMessage(DeviceMessage e)
        {
            // Окно приветствия
            if (welcomeForm != null)
            {
                // Forwarded before the checks below, so the open dialog also receives data and
                // welcome messages.
                welcomeForm.NewDeviceMessage(e);
            }
            // Данные устройства
            if (e.GetType() == typeof(S433Data))
            {
                // Kept for the later write, save and defaults actions, and shown in the profile
                // panel.
                s433Data = (S433Data)e;
                profileForm.SetData(s433Data);
            }
            // Raised on the port's read thread, so the status bar is changed on the UI thread.
            // Приветствие устройства
            if (e.GetType() == typeof(S433Welcome))
            {
                this.BeginInvoke((MethodInvoker)delegate() { info_toolStripStatusLabel.Text = e.ToString(); });
                statusBarType = StatusBarType.DeviceInfo;
            }
            // The first device message of any kind switches the bar to the generic connected text.
            // After a welcome message the type is DeviceInfo, so this step is skipped.
            if (statusBarType == StatusBarType.NoDevice)
            {
                statusBarType = StatusBarType.Device;
                this.BeginInvoke((MethodInvoker)delegate() { info_toolStripStatusLabel.Text = deviceString; });
            }
        }

        // Данные из консоли
        private void ConsoleNewData(object sender, string e)
        {
            // Text typed in the console goes straight to the device through the manager.
            manager.SendFromConsole(e);
        }

        private void S433SetupForm_Resize(object sender, EventArgs e)
        {
            UpdateSize();
            this.Invalidate();
        }

        private void UpdateSize()
        {
            // Subtracts fixed margins and the header and bottom-area heights from the form size; a
            // form 1144×726 gives the profile 1126×301.
            profileForm.UpdateSize(new Size(this.Size.Width - 18, this.Size.Height - 6 - 348 - 65 - 6));
            headerForm.UpdateSize(new Size(this.Size.Width - 18, 66));
        }

        #endregion

        #region Файл / Выход

        /// <summary>
        /// The console is closed and formIsClosing is raised before the port is stopped, so late
        /// port events return early instead of writing to the console.
        /// </summary>
        private void S433SetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            console_richTextBox.Close();
            formIsClosing = true;
            // Устанавливаем флаг, что ожидание WaitAnswer() должно быть прервано
            manager.EndWaitOk();
            // The wait is ended first, so a thread blocked in SendAndWait can return and this join
            // can finish.
            StopCommunicationThread();
            manager.Stop();
            System.Threading.Thread.Sleep(300);
        }

        #endregion

        #region Нижняя кнопочка

        private void getDmp_button_Click(object sender, EventArgs e)
        {
            // The previous exchange is stopped and waited for, then the read runs on a new thread
            // so SendAndWait does not block the UI thread.
            StopCommunicationThread();
            ThreadStart th = delegate()
            {
                SendDmp();
            };
            communicationThread = new Thread(th);
            communicationThread.Start();
        }

        private void set_button_Click(object sender, EventArgs e)
        {
            StopCommunicationThread();
            ThreadStart th = delegate()
            {
                SendAll();
            };
            communicationThread = new Thread(th);
            communicationThread.Start();
        }


        /// <summary>
        /// Polls every 100 ms until the thread reaches Stopped, blocking the caller. Only SendAll
        /// checks the stop event, so a running read or defaults send is simply waited out. The
        /// reset lets the next thread start unsignalled.
        /// </summary>
        private void StopCommunicationThread()
        {
            if (communicationThread != null)
            {
                communicationThreadStop.Set();
                while (communicationThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.Sleep(100);
                }
            }
            communicationThread = null;
            communicationThreadStop.Reset();
        }


        /// <summary>
        /// Maximum is set before Value, so the new value is checked against the new range, for
        /// example (2, 1) on a bar whose maximum was 0.
        /// </summary>
        private void ProgressBarUpdate(int maximum, int value)
        {
            PropertySafe.SetToolStripProgressBarPropertyThreadSafe(info_toolStripProgressBar, "Maximum", maximum);
            PropertySafe.SetToolStripProgressBarPropertyThreadSafe(info_toolStripProgressBar, "Value", value);
        }

        
        /// <summary>
        /// Runs on the communication thread. It sends one set command per panel value, waiting up
        /// to 1000 ms for a device reply and pausing 500 ms between commands. A failed command or a
        /// stop request ends the loop, and the save command below is still sent afterwards.
        /// </summary>
        private void SendAll()
        {
            // Checked before the controls are blocked, so a missing profile leaves the form
            // usable.
            if (s433Data == null)
            {
                MessageBox.Show("Недостаточно входных данных");
                return;
            }
            BlockAll();

            S433Data newS433Data = profileForm.GetData(s433Data.DataValueArray);
            for (int i = 0; i < newS433Data.DataValueArray.Count; i++)
            {
                // Progress is i+1 of Count: with 40 values the bar reads 1/40 before the first
                // command and 40/40 before the last.
                ProgressBarUpdate(newS433Data.DataValueArray.Count, i + 1);
                if (!manager.SendAndWait(S433Manager.GetCommandSetFormat(newS433Data.DataValueArray.Get(i)), 1000, typeof(DeviceMessage)))
                {
                    MessageBox.Show("Не удалось передать команду: " + newS433Data.DataValueArray.Get(i).Key);
                    break;
                }
                System.Threading.Thread.Sleep(500);
                // The stop request is checked only here, after each command and its pause.
                if (communicationThreadStop.WaitOne(10)) break;
            }

            // Сохраняем в FLASH
            if (!manager.SendAndWait(S433Manager.CommandS, 1000, typeof(DeviceMessage)))
            {
                MessageBox.Show("Не удалось передать команду: " + S433Manager.CommandS);
            }

            UnblockAll();

            // A zero maximum and value empties the bar.
            ProgressBarUpdate(0, 0);
        }

        private void SendDefault(string myid)
        {
            // The defaults command is formatted with the chosen ID and sent without waiting for a
            // reply; the welcome dialog then opens again.
            string newCommand = string.Format(S433Manager.CommandIEE, myid);
            manager.Send(newCommand);
            ShowWelcomeForm();
        }

        private void SendDmp()
        {
            BlockAll();
            // Two-step progress: half before sending, full on success, then cleared.
            ProgressBarUpdate(2, 1);
            if (!manager.SendAndWait(S433Manager.CommandDMP, 1000, typeof(S433Data)))
            {
                MessageBox.Show("Не удалось передать команду: " + S433Manager.CommandDMP);
            }
            else
            {
                ProgressBarUpdate(2, 2);
            }
            ProgressBarUpdate(2, 0);
            UnblockAll();
        }

        private void BlockAll()
        {
            // Once closing has started the controls may already be disposed, so enabling is
            // skipped.
            if (formIsClosing) return;
            PropertySafe.SetControlPropertyThreadSafe(getDmp_button, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(set_button, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(console_richTextBox, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(open_button, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(save_button, "Enabled", false);
            PropertySafe.SetControlPropertyThreadSafe(default_button, "Enabled", false);
            profileForm.BlockAll();
        }

        private void UnblockAll()
        {
            if (formIsClosing) return;
            PropertySafe.SetControlPropertyThreadSafe(getDmp_button, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(set_button, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(console_richTextBox, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(open_button, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(save_button, "Enabled", true);
            PropertySafe.SetControlPropertyThreadSafe(default_button, "Enabled", true);
            profileForm.UnblockAll();
        }

        #endregion

        #region Файл

        private void exit_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void open_button_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Профиль Спектр-433 (*.prf)|*.prf|Все файлы|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataValueArray dva = new DataValueArray();
                // If the read fails, OpenFile has already shown the error and the current data
                // stays unchanged.
                if (!dva.OpenFile(dlg.FileName))
                    return;
                // Replaces the last device data, so later save, write and defaults act on the
                // file's values.
                s433Data = new S433Data(S433Parser.AnswerStatus.Ok, dva, null);
                profileForm.SetData(s433Data);
            }
        }

        private void save_button_Click(object sender, EventArgs e)
        {
            if (s433Data == null)
            {
                MessageBox.Show("Недостаточно входных данных");
                return;
            }
            // Panel values are taken before the dialog opens and are written only if the user
            // confirms.
            S433Data s = profileForm.GetData(s433Data.DataValueArray);
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Профиль Спектр-433 (*.prf)|*.prf|Все файлы|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // SaveToFile reports its own errors; its result is not checked here.
                s.DataValueArray.SaveToFile(dlg.FileName);
            }
        }

        private void default_button_Click(object sender, EventArgs e)
        {
            if (s433Data == null)
            {
                MessageBox.Show("Недостаточно входных данных");
                return;
            }
            S433Data s = profileForm.GetData(s433Data.DataValueArray);
            // The dialog starts with the MYID of the panel's current values; on OK its Myid is
            // formatted into the defaults command.
            DefaultForm form = new DefaultForm(s.MYID);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                StopCommunicationThread();
                ThreadStart th = delegate()
                {
                    SendDefault(form.Myid);
                };
                communicationThread = new Thread(th);
                communicationThread.Start();
            }
        }
        #endregion


        private void comSelect_toolStripDropDownButton_Click(object sender, EventArgs e)
        {
            // Resets the status bar, then shows the welcome dialog again from a new thread;
            // ShowWelcomeForm marshals it to the UI thread.
            statusBarType = StatusBarType.NoDevice;
            info_toolStripStatusLabel.Text = noDeviceString;
            ThreadStart th = delegate()
            {
                ShowWelcomeForm();
            };
            Thread tr = new Thread(th);
            tr.Start();
        }
    }
}
