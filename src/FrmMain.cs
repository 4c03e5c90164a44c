/*
 * Shows a car alarm's live status in a small borderless window and sends remote commands to the
 * car through a web API. Settings come from a per-user registry key, and the list of cars is
 * fetched into a combo box. A background thread polls the car's telemetry into static fields. A UI
 * timer renders those fields and decides which buttons and tray items are enabled. Command
 * handlers set a "waiting" flag and send an action request, and a second background thread clears
 * that flag once the polled state changes. The constructor must create SettingsKey before Load
 * calls LoadSettings, and Load must finish loading settings before it starts the polling threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Pandora_Monitor {
    /// <summary>
    /// Owns the whole monitor: its static fields are the shared state between the UI thread, the
    /// telemetry poller and the command checker.
    /// </summary>
    public class FrmMain : Form {
        /// <summary>
        /// Kept for the life of the process, because the fonts built in the constructor depend on
        /// the family it holds.
        /// </summary>
        public static PrivateFontCollection fontCollection = new PrivateFontCollection();

        /// <summary>
        /// Assigned in the constructor; LoadSettings and the static SaveSettings both dereference
        /// it, so they work only after a FrmMain has been constructed.
        /// </summary>
        public static Microsoft.Win32.RegistryKey SettingsKey;

        /// <summary>
        /// Filled by LoadSettings and reassigned when a car is picked in the combo box; an empty
        /// api_key makes LoadCars and SendCommandCar return at once.
        /// </summary>
        public static string api_key = "";
        public static string car_id = "";
        public static bool top_most = false;
        public static bool pre_eng_heater = true;
        public static double form_opacity = 1;
        
        /// <summary>
        /// Placeholders are {0} API key, {1} car id and {2} action name; for example, getCars is
        /// requested with an empty car id.
        /// </summary>
        public static string url_api_info = Pandora_Monitor.Properties.Settings.Default.api_url + "info?api_key={0}&car_id={1}&action={2}";
        public static string url_api_action = Pandora_Monitor.Properties.Settings.Default.api_url + "action?api_key={0}&car_id={1}&action={2}";

        /// <summary>
        /// A click handler sets a flag before calling SendCommandCar. CheckSuccedCommand clears it
        /// when the matching polled value changes, and SendCommandCar clears it when the request
        /// fails; while any flag is set, ViewData keeps the controls locked.
        /// </summary>
        public static bool wait_start_engine = false;
        public static bool wait_stop_engine = false;
        public static bool wait_status_heater = false;
        public static bool wait_status_lock = false;

        /// <summary>
        /// Written only by the LoadCarData thread and read by the timer and the checker; the state
        /// values are compared with 1 (on) and 0 (off).
        /// </summary>
        public static double online = 0;
        public static double voltage = 0;
        public static double engine_temp = 0;
        public static double fuel = 0;
        public static double cabin_temp = 0;
        public static double locked = 0;
        public static double alarm = 0;
        public static double engine_on = 0;
        public static double ignition_on = 0;

        /// <summary>
        /// Maps car id to the text "title [id]" and serves as the combo box's data source; ids must
        /// be unique because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public static Dictionary<string, string> cars = new Dictionary<string, string>();

        public static Thread thread_load_data;
        public static Thread thread_wait_succes_command;

        public static string data_hash = "";

        /// <summary>
        /// Both values are in seconds and are multiplied by 1000 for Thread.Sleep and the timer
        /// interval, which gives 3000 ms by default.
        /// </summary>
        public static int thread_load_data_sec = 3;
        public static int update_data_form = 3;

        public static double heater_on = 0;
        /// <summary>
        /// Snapshots taken by CheckSuccedCommand, so it can tell when the car's state has moved
        /// after a command.
        /// </summary>
        public static double last_state_engine = 0;
        public static double last_state_heater = 0;
        public static double last_state_lock = 0;

        /// <summary>
        /// These become the progress bar maxima and also cap the values ViewData assigns, because
        /// ProgressBar.Value throws outside Minimum..Maximum.
        /// </summary>
        public static int max_eng_temp = 85;
        public static int max_voltage  = 15;
        public static int max_cab_temp = 25;

        /// <summary>
        /// This is the loop condition of LoadCarData.
        /// </summary>
        public static bool enable_data_loading = true;

        /// <summary>
        /// Drag state shared by the form, background panel and logo mouse handlers: the offset from
        /// the cursor to the window origin, and whether the left button is held.
        /// </summary>
        private Point mouseOffset;
        private bool isMouseDown = false;

        private IContainer components;

        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel lblGsmStatus;
        private ComboBox cbAutoList;
        private TableLayoutPanel tlpInfo;
        private Label lblVoltage;
        private Label label7;
        private Label lblFuel;
        private Label label5;
        private Label lblEngineTemp;
        private Label label3;
        private Label lblCabinTemp;
        private Label label1;
        private PictureBox pictureBox1;
        private ToolStripSplitButton toolStripSplitButton1;
        private Button btnMinize;
        private ToolStripMenuItem настройкиToolStripMenuItem;
        private ToolStripMenuItem свернутьToolStripMenuItem;
        private ToolStripMenuItem закрытьToolStripMenuItem;
        private NotifyIcon notifyTray;
        private ContextMenuStrip contextMenuStripTray;
        private ToolStripMenuItem запуститьДвигательToolStripMenuItem;
        private ToolStripMenuItem остановитьДвигательToolStripMenuItem;
        private ToolStripMenuItem закрытьToolStripMenuItem1;
        private ToolStripMenuItem вклПодогревательToolStripMenuItem;
        private ToolStripMenuItem выклПодогревательToolStripMenuItem;
        private ToolStripMenuItem поставитьНаОхрануToolStripMenuItem;
        private TableLayoutPanel tlpButtons;
        private Button btnStartEngine;
        private Button btnHeater;
        private Button btnLock;
        private ToolStripTextBox tsTbSelectedAuto;
        private ProgressBar pbVoltage;
        private ProgressBar pbFuelLevel;
        private ProgressBar pbTempE;
        private ToolStripStatusLabel lblWait;
        private System.Windows.Forms.Timer timerViewData;
        private ProgressBar pbTempS;
        private PictureBox pictureBox2;
        private Panel panel1;
        private TableLayoutPanel tlpDataEngAlr;
        private Label lbl2;
        private Label lblHeater;
        private Label label11;
        private Label lblEngineStart;
        private Label label13;
        private Label lblLocked;
        private Panel plBackground;
        private Button btnStopEngine;
        private ToolStripMenuItem настройкиToolStripMenuItem1;

        /// <summary>
        /// Builds the UI, sets up the embedded font, opens the settings key, places the window and
        /// starts the render timer; loading and polling begin only later, in Load.
        /// </summary>
        public FrmMain() {
            InitializeComponent();
            // Адрес внутреннего шрифта
            string font_ttf_path = Path.GetTempPath() + @"\PandoraMonitorFont.tff";
            // Записываем шрифт из ресурсов во временную папку
            File.WriteAllBytes(font_ttf_path, Pandora_Monitor.Properties.Resources.Zekton);

            /* ПРИВАТНЫЙ ШРИФТ. СТАНДАРТНЫЙ ПРОТЕЙ НЕ МОЖЕТ РАБОТАТЬ С ВНУТРЕННИМИ РЕСУРСАМИ ПРИЛОЖЕНИЯ, ПРИДЕТСЯ ОТКРЫВАТЬ ШРИФТ ИЗ ВРЕМЕННОЙ ПАПКИ! ЧТО НЕПРАВИЛЬНО! */
            fontCollection.AddFontFile(font_ttf_path);
            // The collection holds only the single file added just above, so index 0 is that
            // font's family.
            FontFamily font_family = fontCollection.Families[0];
            // Если libgdiplus не может измерить приватный шрифт, берем стандартный
            try {
                // Used only as a probe: if measuring the family throws ArgumentException, the
                // generic sans-serif family is used instead.
                font_family.GetEmHeight(FontStyle.Regular);
            } catch (ArgumentException) {
                font_family = FontFamily.GenericSansSerif;
            }

            // Setting the font on these containers lets their child labels inherit it, since none
            // of them sets a font of its own.
            tlpInfo.Font = new Font(font_family, 9);
            tlpDataEngAlr.Font = new Font(font_family, 9);
            statusStrip.Font = new Font(font_family, 9);
            statusStrip.ForeColor = Color.White;
            cbAutoList.Font = new Font(font_family, 9);

            // Replaces the designer maxima, for example pbTempE's 130 becomes 85, so the bars
            // agree with the caps ViewData applies.
            pbTempE.Maximum = max_eng_temp;
            pbTempS.Maximum = max_cab_temp;
            pbVoltage.Maximum = max_voltage;

            // Создаем раздел реестра
            SettingsKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Pandora Monitor NorreDex\");

            int display_height = SystemInformation.PrimaryMonitorSize.Height;
            int display_width = SystemInformation.PrimaryMonitorSize.Width;
            int form_width = this.Width;

            // Example: a 1920 px wide screen and a 294 px form give left = 1920 − 294 − 50 = 1576,
            // with top 0.
            int left_coord = display_width - form_width - 50;

            Point position = new Point(left_coord, 0);
            this.Location = position;
                        
            // 3 × 1000 = 3000 ms. The timer runs on the UI thread, so ViewData touches controls
            // directly; ticks before the first poll show the initial zeros.
            timerViewData.Interval = update_data_form * 1000;
            timerViewData.Start();
        }

        /// <summary>
        /// Order matters: the settings are loaded, which also fills the car list, before either
        /// thread starts, so the threads see api_key and car_id already set.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e) {
            // Загружаем настройки
            LoadSettings(out api_key, out car_id, out top_most, out form_opacity, out pre_eng_heater);
         
            LoadCars();

            // Запуск потока подгрузки данных
            thread_load_data = new System.Threading.Thread(LoadCarData);
            // Background threads do not keep the process alive after the UI exits.
            thread_load_data.IsBackground = true;
            thread_load_data.Start();

            // Запуск потока проверки успешности команд
            thread_wait_succes_command = new Thread(CheckSuccedCommand);
            // The command checker runs for the life of the form with no exit condition of its own.
            thread_wait_succes_command.IsBackground = true;
            thread_wait_succes_command.Start();
        }

        /// <summary>
        /// Drops TopMost so the modal settings dialog cannot end up behind this window, then
        /// reloads settings once the dialog closes and restores the saved TopMost.
        /// </summary>
        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e) {
            this.TopMost = false;
            FrmSettings frm_settings = new FrmSettings();
            frm_settings.Owner = this;
            frm_settings.ShowDialog();
            // Загружаем настройки
            LoadSettings(out api_key, out car_id, out top_most, out form_opacity, out pre_eng_heater);
            this.TopMost = top_most;
        }

        private void закрытьToolStripMenuItem_Click(object sender, EventArgs e) {
            // Closes every form, so FrmMain_FormClosing still runs and stops the threads.
            Application.Exit();
        }

        // Проверяет успешность выполнения команд отправленных авто
        private void CheckSuccedCommand() {
            // Runs once a second on its own thread. While no command is pending it keeps the
            // snapshots equal to the current values, so at the moment a command is issued they
            // hold the pre-command state. Example: with locked = 0 the user arms the car; once a
            // poll brings locked = 1, it differs from last_state_lock = 0, the lock flag clears
            // and the wait label hides.
            while (true) {
                // Проверяем новые команды
                if (wait_start_engine || wait_stop_engine || wait_status_heater || wait_status_lock) {
                    // Запуск двигателя
                    if (last_state_engine != engine_on) {
                        // Any change of engine_on clears both the start and the stop flags,
                        // whichever one was set.
                        last_state_engine = engine_on;
                        wait_start_engine = false;
                        wait_stop_engine = false;

                        // Invoke is needed because lblWait belongs to the UI thread; the call
                        // blocks this thread until the UI has run the delegate.
                        this.Invoke(new Action(delegate () {
                            lblWait.Visible = false;
                        }));

                    }

                    // Подогрев
                    if (last_state_heater != heater_on) {
                        // Both heater commands share this single flag, so any change of heater_on
                        // counts as success.
                        wait_status_heater = false;
                        last_state_heater = heater_on;

                        this.Invoke(new Action(delegate () {
                            lblWait.Visible = false;
                        }));
                    }

                    // Охрана
                    if (last_state_lock != locked) {
                        last_state_lock = locked;
                        wait_status_lock = false;

                        this.Invoke(new Action(delegate () {
                            lblWait.Visible = false;
                        }));
                    }
                } else {
                    // Задаем начальные значения переменных
                    last_state_engine = engine_on;
                    last_state_heater = heater_on;
                    last_state_lock = locked;
                }

                // The one-second pace of this loop is independent of the poll interval, so a state
                // change is noticed up to about a second after the poller stores it.
                Thread.Sleep(1000);
            }
        }

        // Загружает список авто
        private void LoadCars() {
            // Если API ключ не указан, то прекращаем выяолнение метода
            if (api_key == "") return;

            // Runs on the UI thread, so the window is unresponsive during DownloadString. Each
            // non-empty reply line is split on '|', and the text after '=' in the second and third
            // fields becomes the id and the title: "x|a=17|b=Sedan" gives cars["17"] = "Sedan
            // [17]". Any exception, including a first line shorter than five characters, leaves
            // the previous list in place.
            try {
                // Задаем поддерживаемые протоколы
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                WebClient client = new WebClient();

                string url = String.Format(url_api_info, api_key, "", "getCars");
                string reply = client.DownloadString(url);
                string[] result = Regex.Split(reply, "\n");

                if (result.Length > 0) {
                    string[] item_data = new string[0];

                    // A reply whose first line starts with "error" leaves the current list
                    // untouched.
                    if (result[0].Substring(0, 5) != "error") {
                        // Cleared only after the reply is known to be a car list.
                        cars.Clear();
                        foreach (string data_items in result) {
                            if (data_items != "") {
                                item_data = Regex.Split(data_items, "\\|");
                                string car_id = Regex.Split(item_data[1], "=")[1];
                                string car_title = Regex.Split(item_data[2], "=")[1];

                                // Добавляем элементы в список
                                cars.Add(car_id, car_title + " [" + car_id + "]");
                            }
                        }

                        // Добавляем значения в список
                        cbAutoList.ValueMember = "Key";
                        cbAutoList.DisplayMember = "Value";
                        cbAutoList.DataSource = new BindingSource(cars, null);
                    } else {
                        item_data = Regex.Split(result[0], "|");
                        string error = "Ошибка: " + item_data[1];
                    }

                }
            } catch (Exception ex) {

            }
        }

        // Посылает авто команды
        private void SendCommandCar(string command) {
            // Если API ключ не указан, то прекращаем выяолнение метода
            if (api_key == "" || car_id == "") return;

            // The buttons are disabled and the wait label shown before the blocking request.
            // Nothing here re-enables them on success; they stay off until the flag clears and
            // ViewData recomputes them. A network error, a first line shorter than five
            // characters, or an "error" reply all reach the catch below.
            try {
                // Переводим кнопки в режим ожидания выполнения команды
                btnStartEngine.Enabled = false;
                btnStopEngine.Enabled = false;
                btnHeater.Enabled = false;
                btnLock.Enabled = false;
                lblWait.Visible = true;

                // Задаем поддерживаемые протоколы
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                WebClient client = new WebClient();

                // Example: command "startEngine" produces
                // ...action?api_key=K&car_id=C&action=startEngine.
                string url = String.Format(url_api_action, api_key, car_id, command);
                string reply = client.DownloadString(url);
                string[] result = Regex.Split(reply, "\n");

                if (result.Length > 0) {
                    string[] item_data = new string[0];

                    // Any reply not starting with "error" counts as accepted; the real outcome is
                    // detected later through the polled state.
                    if (result[0].Substring(0, 5) != "error") {
                        // Команда отправлена - ничего не пишем
                        Console.WriteLine(result);
                    } else {
                        item_data = Regex.Split(result[0], "|");
                        string error = "Ошибка: " + item_data[1];
                        // Сервер отклонил команду: смены состояния не будет
                        throw new Exception(error);
                    }

                }
            } catch (Exception ex) {
                // Команда не выполнена: снимаем ожидание, кнопки вернет ViewData
                wait_start_engine = wait_stop_engine = wait_status_heater = wait_status_lock = false;
                lblWait.Visible = false;
            }
        }

        // Получение данных с авто
        private void LoadCarData() {
            // The reply is split on '|', escaped because a bare pipe is regex alternation, into
            // "name=value" fields. Example: "online=1|voltage=12.6|engine_temp=-5" sets online 1,
            // voltage 12.6 and engine_temp -5. Unknown names are ignored, and car_info is accepted
            // without effect.
            while (enable_data_loading) {

                if (api_key != "" || car_id != "") {
                    try {
                        // Задаем поддерживаемые протоколы
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        WebClient client = new WebClient();

                        string url = String.Format(url_api_info, api_key, car_id, "getCarInfo");
                        string reply = client.DownloadString(url);
                        string[] result = Regex.Split(reply, "\\|");

                        // Если пакет не пустой - парсим его
                        if (result.Length > 0) {
                            // An "error" reply leaves every value at its last polled state; a
                            // first field shorter than five characters throws and is caught by the
                            // outer handler.
                            if (result[0].Substring(0, 5) != "error") {
                                // Цикл по полученным данным
                                foreach (string data_items in result) {
                                    // Only item_data[1] is used, so in a value that itself
                                    // contains '=' only the text up to the next '=' is kept.
                                    string[] item_data = Regex.Split(data_items, "=");

                                    if (item_data.Length > 1) {
                                        // Заменяем . на десятичный разделитель текущей культуры
                                        item_data[1] = item_data[1].Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

                                        // Получаем данные и сохраняем
                                        try {
                                            // Parse failures are caught per field, so one bad
                                            // value does not stop the rest of the packet from
                                            // being stored.
                                            switch (item_data[0]) {
                                                case "online":
                                                    online = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "voltage":
                                                    voltage = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "engine_temp":
                                                    engine_temp = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "fuel":
                                                    fuel = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "cabin_temp":
                                                    cabin_temp = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "locked":
                                                    locked = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "alarm":
                                                    alarm = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "engine_on":
                                                    engine_on = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "ignition_on":
                                                    ignition_on = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "heater_on":
                                                    heater_on = Convert.ToDouble(item_data[1]);
                                                    break;
                                                case "car_info":
                                                    break;
                                            }
                                        } catch (System.Exception ex) {
                                            Console.WriteLine(ex.Message);
                                        }
                                    }

                                }
                            }
                        }
                    } catch (Exception ex) {
                        Console.WriteLine(ex.Message);
                    }


                }

                // Ожидание следующего запроса на получение данных
                System.Threading.Thread.Sleep(thread_load_data_sec * 1000);
            }
        }

        // Выводит данные на экран
        private void ViewData() {
            // Reads the shared fields as they stand at tick time and refreshes every label and
            // bar, then derives control states: pending-command locks first, then the car's state
            // when no command is pending, then the offline override, which wins because it runs
            // last.
            lblEngineTemp.Text = engine_temp.ToString() + "°C";
            // Обновляем прогресс-бар температуры двигателя
            int display_temp = Convert.ToInt32(engine_temp);
            if (display_temp >= 0) {
                pbTempE.Value = display_temp <= max_eng_temp ? display_temp : max_eng_temp;
                lblEngineTemp.BackColor = Color.Transparent;
                lblEngineTemp.ForeColor = Color.Black;
            } else {
                pbTempE.Value = 0;
                // Same color as the status strip's online background.
                lblEngineTemp.BackColor = Color.FromArgb(0, 122, 204);
                lblEngineTemp.ForeColor = Color.White;
            }

            lblCabinTemp.Text = cabin_temp.ToString() + "°C";
            // Обновляем прогресс-бар температуры в салоне
            int display_cab_temp = Convert.ToInt32(cabin_temp);
            if (display_cab_temp >= 0) {
                pbTempS.Value = display_cab_temp <= max_cab_temp ? display_cab_temp : max_cab_temp;
                lblCabinTemp.BackColor = Color.Transparent;
                lblCabinTemp.ForeColor = Color.Black;
            } else {
                pbTempS.Value = 0;
                lblCabinTemp.BackColor = Color.FromArgb(0, 122, 204);
                lblCabinTemp.ForeColor = Color.White;
            }

            lblFuel.Text = fuel.ToString() + "%";
            // Not capped, so it relies on fuel staying inside the bar's default 0..100 range.
            pbFuelLevel.Value = Convert.ToInt32(fuel);

            int display_voltage = Convert.ToInt32(voltage);
            lblVoltage.Text = voltage.ToString() + "V";
            // Обновляем прогресс-бар напряжения бортовой сети
            pbVoltage.Value = display_voltage <= max_voltage ? display_voltage : max_voltage;

            // Обновляем кнопки управления
            btnHeater.Image = heater_on == 1 ? Pandora_Monitor.Properties.Resources.status_heater_on : Pandora_Monitor.Properties.Resources.status_heater_off;
            lblHeater.Text = heater_on == 1 ? "Включен" : "Выключен";
            lblEngineStart.Text = engine_on == 1 ? "Да" : "Нет";
            lblLocked.Text = locked == 1 ? "Под охраной" : "Не под охраной";

            // Если ожидаем выполнения одной из команд
            if (wait_start_engine) {
                btnStartEngine.Enabled = false;
                btnStopEngine.Enabled = false;
                btnHeater.Enabled = false;

                запуститьДвигательToolStripMenuItem.Enabled = false;
                остановитьДвигательToolStripMenuItem.Enabled = false;
                вклПодогревательToolStripMenuItem.Enabled = false;
                выклПодогревательToolStripMenuItem.Enabled = false;
            }

            if (wait_status_heater) {
                btnStartEngine.Enabled = false;
                btnStopEngine.Enabled = false;
                btnHeater.Enabled = false;

                запуститьДвигательToolStripMenuItem.Enabled = false;
                остановитьДвигательToolStripMenuItem.Enabled = false;
                вклПодогревательToolStripMenuItem.Enabled = false;
                выклПодогревательToolStripMenuItem.Enabled = false;
            }

            if (wait_status_lock) {
                btnStartEngine.Enabled = false;
                btnStopEngine.Enabled = false;
                btnLock.Enabled = false;
                btnHeater.Enabled = false;

                запуститьДвигательToolStripMenuItem.Enabled = false;
                остановитьДвигательToolStripMenuItem.Enabled = false;
                вклПодогревательToolStripMenuItem.Enabled = false;
                выклПодогревательToolStripMenuItem.Enabled = false;
                поставитьНаОхрануToolStripMenuItem.Enabled = false;
            }

            // Если мы не ожидаем выполнения команды
            if (!wait_start_engine && !wait_stop_engine && !wait_status_heater && !wait_status_lock) {

                if (engine_on == 1 && ignition_on == 1) {
                    btnStartEngine.Enabled = false;
                    btnStopEngine.Enabled = true;
                    btnHeater.Enabled = false;

                    запуститьДвигательToolStripMenuItem.Enabled = false;
                    остановитьДвигательToolStripMenuItem.Enabled = true;
                    вклПодогревательToolStripMenuItem.Enabled = false;
                    выклПодогревательToolStripMenuItem.Enabled = false;
                } else if (locked == 1) {
                    btnStartEngine.Enabled = true;
                    btnHeater.Enabled = true;
                    btnLock.Enabled = false;
                    btnStopEngine.Enabled = false;

                    запуститьДвигательToolStripMenuItem.Enabled = true;
                    остановитьДвигательToolStripMenuItem.Enabled = false;
                    вклПодогревательToolStripMenuItem.Enabled = heater_on != 1;
                    выклПодогревательToolStripMenuItem.Enabled = heater_on == 1;
                    поставитьНаОхрануToolStripMenuItem.Enabled = false;

                } else {
                    btnStartEngine.Enabled = false;
                    btnHeater.Enabled = false;
                    btnLock.Enabled = true;
                    btnStopEngine.Enabled = false;

                    запуститьДвигательToolStripMenuItem.Enabled = false;
                    остановитьДвигательToolStripMenuItem.Enabled = false;
                    вклПодогревательToolStripMenuItem.Enabled = false;
                    выклПодогревательToolStripMenuItem.Enabled = false;
                    поставитьНаОхрануToolStripMenuItem.Enabled = true;
                }

            }

            // Если оффлайн блокируем управление
            if (online == 0) {
                btnHeater.Enabled = false;
                btnStartEngine.Enabled = false;
                btnStopEngine.Enabled = false;
                btnLock.Enabled = false;

                запуститьДвигательToolStripMenuItem.Enabled = false;
                остановитьДвигательToolStripMenuItem.Enabled = false;
                вклПодогревательToolStripMenuItem.Enabled = false;
                выклПодогревательToolStripMenuItem.Enabled = false;
                поставитьНаОхрануToolStripMenuItem.Enabled = false;             
            }

            // Меняем цвет строки состояния в зависимости от состояния
            if (online == 0) {
                statusStrip.BackColor = Color.OrangeRed;
            } else {
                statusStrip.BackColor = Color.FromArgb(0, 122, 204);
            }

            // Выводим статус GSM
            lblGsmStatus.Text = online == 1 ? "Online" : "Offline";
        }

        /// <summary>
        /// Same flow as the status strip's split button: settings dialog, reload, restore TopMost.
        /// </summary>
        private void настройкиToolStripMenuItem_Click(object sender, EventArgs e) {
            this.TopMost = false;
            FrmSettings frm_settings = new FrmSettings();
            frm_settings.Owner = this;
            frm_settings.ShowDialog();
            // Загружаем настройки
            LoadSettings(out api_key, out car_id, out top_most, out form_opacity, out pre_eng_heater);
            this.TopMost = top_most;
        }

        /// <summary>
        /// Callers pass the static fields as the out targets, so this updates the shared settings
        /// directly. Booleans are stored as "True"/"False" strings and parsed back with
        /// Convert.ToBoolean; missing values fall back to false, an empty string or "1".
        /// SaveSettings writes no form_opacity, so the opacity comes from that default unless the
        /// key holds a value.
        /// </summary>
        private void LoadSettings(out string api_key, out string car_id, out bool top_most, out double form_opacity, out bool pre_eng_heater) {

            // Загружаем настройки из реестра
            top_most = Convert.ToBoolean(SettingsKey.GetValue("top_most", false));
            api_key = SettingsKey.GetValue("api_key", "").ToString();
            car_id = SettingsKey.GetValue("car_id", "").ToString();
            form_opacity = Convert.ToDouble(SettingsKey.GetValue("form_opacity", "1"));
            pre_eng_heater = Convert.ToBoolean(SettingsKey.GetValue("pre_eng_heater", false));

            // Если используется предпусковой подогрев
            tlpButtons.ColumnCount = pre_eng_heater ? 4 : 3;
            
            // Меняем интерфейс контекстного меню трея в зависимости от настроек
            вклПодогревательToolStripMenuItem.Visible = pre_eng_heater ? true : false;
            выклПодогревательToolStripMenuItem.Visible = pre_eng_heater ? true : false;
            this.TopMost = top_most;
            // Overrides the designer's 0.9 opacity with the stored or default value.
            this.Opacity = form_opacity;
            // Обновляем список автомобилей
            LoadCars();
        }

        /// <summary>
        /// Static so it can be called without a form instance, but it still needs SettingsKey from
        /// the constructor. Non-integer values passed to SetValue are stored as strings, which is
        /// why LoadSettings parses text.
        /// </summary>
        public static void SaveSettings(string apikey, string car_id, bool auto_start, bool top_most, bool pre_eng_heater) {
            // Сохраняем параметры
            SettingsKey.SetValue("auto_start", auto_start.ToString());
            SettingsKey.SetValue("top_most", top_most.ToString());
            SettingsKey.SetValue("api_key", apikey);
            SettingsKey.SetValue("car_id", car_id);
            SettingsKey.SetValue("pre_eng_heater", pre_eng_heater);

            // Автозапуск программы вместе с сеансом пользователя
            Microsoft.Win32.RegistryKey run_key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
            if (auto_start) {
                run_key.SetValue("Pandora Monitor", Application.ExecutablePath);
            } else {
                run_key.DeleteValue("Pandora Monitor", false);
            }
        }

        private void btnMinize_Click(object sender, EventArgs e) {
            // Hiding keeps the process and tray icon alive; a double-click on the tray icon shows
            // the window again.
            this.Hide();
        }

        private void notifyTray_MouseDoubleClick(object sender, MouseEventArgs e) {
            this.Show();
        }

        private void timerViewData_Tick(object sender, EventArgs e) {
            ViewData();
        }

        /// <summary>
        /// Both threads are aborted and the UI thread spins until they have ended, then the tray
        /// icon and its menu are disposed so no icon stays in the tray.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e) {
            thread_load_data.Abort();
            thread_wait_succes_command.Abort();
            
            while (thread_load_data.IsAlive || thread_wait_succes_command.IsAlive) { };
            // Mono не добавляет значок и его меню в components: убираем их сами
            notifyTray.Dispose();
            contextMenuStripTray.Dispose();
        }

        private void FrmMain_MouseEnter(object sender, EventArgs e) {
        }

        private void FrmMain_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                // Example: a click at (40,10) with a 4 px frame border and a 23 px caption gives
                // the offset (−44,−37); moving the cursor to screen (500,300) puts the window at
                // (456,263).
                int xOffset = -e.X - SystemInformation.FrameBorderSize.Width;
                int yOffset = -e.Y - SystemInformation.CaptionHeight - SystemInformation.FrameBorderSize.Height;
                mouseOffset = new Point(xOffset, yOffset);
                isMouseDown = true;
            }
        }

        private void свернутьToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Hide();
        }

        private void запуститьДвигательToolStripMenuItem_Click(object sender, EventArgs e) {
            // Remote start is offered only while armed, matching the state rules in ViewData.
            if (locked == 0) {
                MessageBox.Show("Не возможно запустить двигатель, авто не на охране.", "Авто не на охране", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The flag is set before the request so that a failure inside SendCommandCar can clear
            // it.
            wait_start_engine = true;
            SendCommandCar("startEngine");
        }

        private void остановитьДвигательToolStripMenuItem_Click(object sender, EventArgs e) {
            wait_stop_engine = true;
            SendCommandCar("stopEngine");
        }

        private void вклПодогревательToolStripMenuItem_Click(object sender, EventArgs e) {
            wait_status_heater = true;
            SendCommandCar("heaterOn");
        }

        private void выклПодогревательToolStripMenuItem_Click(object sender, EventArgs e) {
            wait_status_heater = true;
            SendCommandCar("heaterOff");
        }

        private void закрытьToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void поставитьНаОхрануToolStripMenuItem_Click(object sender, EventArgs e)
        {
            wait_status_lock = true;
            SendCommandCar("alarmOn");
        }

        private void настройкиToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.TopMost = false;
            FrmSettings frm_settings = new FrmSettings();
            frm_settings.Owner = this;
            frm_settings.ShowDialog();
            // Загружаем настройки
            LoadSettings(out api_key, out car_id, out top_most, out form_opacity, out pre_eng_heater);
            this.TopMost = top_most;
        }

        private void FrmMain_MouseLeave(object sender, EventArgs e) {         
        }

        private void FrmMain_MouseMove(object sender, MouseEventArgs e) {
            if (isMouseDown) {
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                Location = mousePos;
            }
        }

        private void FrmMain_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                isMouseDown = false;
            }
        }

        private void cbAutoList_SelectedValueChanged(object sender, EventArgs e)
        {
            tsTbSelectedAuto.Text = cbAutoList.Text;
            // car_id is read by the polling thread on its next request, so the new car's data
            // appears after at most one poll interval.
            car_id = cbAutoList.SelectedValue.ToString();
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Same drag logic as the form handlers, so the logo also works as a grab handle.
            if (e.Button == MouseButtons.Left) {
                int xOffset = -e.X - SystemInformation.FrameBorderSize.Width;
                int yOffset = -e.Y - SystemInformation.CaptionHeight - SystemInformation.FrameBorderSize.Height;
                mouseOffset = new Point(xOffset, yOffset);
                isMouseDown = true;
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown) {
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                Location = mousePos;
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                isMouseDown = false;
            }
        }

        private void btnStartEngine_Click(object sender, EventArgs e)
        {
            if (locked == 0) {
                MessageBox.Show("Не возможно запустить двигатель, авто не на охране.", "Авто не на охране", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            wait_start_engine = true;
            SendCommandCar("startEngine");
        }

        private void btnStopEngine_Click(object sender, EventArgs e)
        {
            wait_stop_engine = true;
            SendCommandCar("stopEngine");
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            wait_status_lock = true;
            SendCommandCar("alarmOn");
        }

        private void btnHeater_Click(object sender, EventArgs e)
        {
            wait_status_heater = true;
            // The command is chosen from the last polled heater_on, so a stale value sends the
            // opposite toggle.
            if (heater_on == 1) {
                SendCommandCar("heaterOff");
            }else {
                SendCommandCar("heaterOn");
            }
            
        }

        /// <summary>
        /// components owns the tray icon, the tray menu and the timer, so disposing it stops the
        /// timer as well.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every event handler used above. plBackground
        /// fills the form and gets the drag handlers because it covers the form surface; the
        /// designer Opacity of 0.9 is later replaced by LoadSettings.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            statusStrip = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            lblGsmStatus = new ToolStripStatusLabel();
            toolStripSplitButton1 = new ToolStripSplitButton();
            настройкиToolStripMenuItem = new ToolStripMenuItem();
            свернутьToolStripMenuItem = new ToolStripMenuItem();
            закрытьToolStripMenuItem = new ToolStripMenuItem();
            lblWait = new ToolStripStatusLabel();
            cbAutoList = new ComboBox();
            tlpInfo = new TableLayoutPanel();
            pbVoltage = new ProgressBar();
            pbFuelLevel = new ProgressBar();
            pbTempE = new ProgressBar();
            lblVoltage = new Label();
            label7 = new Label();
            lblFuel = new Label();
            label5 = new Label();
            lblEngineTemp = new Label();
            label3 = new Label();
            lblCabinTemp = new Label();
            label1 = new Label();
            pbTempS = new ProgressBar();
            btnMinize = new Button();
            notifyTray = new NotifyIcon(components);
            contextMenuStripTray = new ContextMenuStrip(components);
            tsTbSelectedAuto = new ToolStripTextBox();
            запуститьДвигательToolStripMenuItem = new ToolStripMenuItem();
            остановитьДвигательToolStripMenuItem = new ToolStripMenuItem();
            вклПодогревательToolStripMenuItem = new ToolStripMenuItem();
            выклПодогревательToolStripMenuItem = new ToolStripMenuItem();
            поставитьНаОхрануToolStripMenuItem = new ToolStripMenuItem();
            закрытьToolStripMenuItem1 = new ToolStripMenuItem();
            tlpButtons = new TableLayoutPanel();
            btnStopEngine = new Button();
            btnStartEngine = new Button();
            btnHeater = new Button();
            btnLock = new Button();
            timerViewData = new System.Windows.Forms.Timer(components);
            panel1 = new Panel();
            pictureBox2 = new PictureBox();
            tlpDataEngAlr = new TableLayoutPanel();
            lbl2 = new Label();
            lblHeater = new Label();
            label11 = new Label();
            lblEngineStart = new Label();
            label13 = new Label();
            lblLocked = new Label();
            plBackground = new Panel();
            pictureBox1 = new PictureBox();
            настройкиToolStripMenuItem1 = new ToolStripMenuItem();
            statusStrip.SuspendLayout();
            tlpInfo.SuspendLayout();
            contextMenuStripTray.SuspendLayout();
            tlpButtons.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            tlpDataEngAlr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // statusStrip
            // 
            statusStrip.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            statusStrip.AutoSize = false;
            statusStrip.BackColor = Color.FromArgb(0, 122, 204);
            statusStrip.Dock = DockStyle.None;
            statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, lblGsmStatus, toolStripSplitButton1, lblWait });
            statusStrip.Location = new Point(1, 310);
            statusStrip.Name = "statusStrip";
            statusStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            statusStrip.Size = new Size(293, 22);
            statusStrip.TabIndex = 1;
            statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(70, 17);
            toolStripStatusLabel1.Text = "GSM Status:";
            // 
            // lblGsmStatus
            // 
            lblGsmStatus.Name = "lblGsmStatus";
            lblGsmStatus.Size = new Size(43, 17);
            lblGsmStatus.Text = "Offline";
            // 
            // toolStripSplitButton1
            // 
            toolStripSplitButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripSplitButton1.DropDownItems.AddRange(new ToolStripItem[] { настройкиToolStripMenuItem, свернутьToolStripMenuItem, закрытьToolStripMenuItem });
            toolStripSplitButton1.Image = Pandora_Monitor.Properties.Resources.settings;
            toolStripSplitButton1.ImageTransparentColor = Color.Magenta;
            toolStripSplitButton1.Name = "toolStripSplitButton1";
            toolStripSplitButton1.Size = new Size(32, 20);
            toolStripSplitButton1.Text = "toolStripSplitButton1";
            toolStripSplitButton1.ButtonClick += toolStripSplitButton1_ButtonClick;
            // 
            // настройкиToolStripMenuItem
            // 
            настройкиToolStripMenuItem.Image = Pandora_Monitor.Properties.Resources.settings;
            настройкиToolStripMenuItem.Name = "настройкиToolStripMenuItem";
            настройкиToolStripMenuItem.Size = new Size(180, 22);
            настройкиToolStripMenuItem.Text = "Настройки";
            настройкиToolStripMenuItem.Click += настройкиToolStripMenuItem_Click;
            // 
            // свернутьToolStripMenuItem
            // 
            свернутьToolStripMenuItem.Name = "свернутьToolStripMenuItem";
            свернутьToolStripMenuItem.Size = new Size(180, 22);
            свернутьToolStripMenuItem.Text = "Свернуть";
            свернутьToolStripMenuItem.Click += свернутьToolStripMenuItem_Click;
            // 
            // закрытьToolStripMenuItem
            // 
            закрытьToolStripMenuItem.Name = "закрытьToolStripMenuItem";
            закрытьToolStripMenuItem.Size = new Size(180, 22);
            закрытьToolStripMenuItem.Text = "Закрыть";
            закрытьToolStripMenuItem.Click += закрытьToolStripMenuItem_Click;
            // 
            // lblWait
            // 
            lblWait.Image = Pandora_Monitor.Properties.Resources.sync;
            lblWait.Name = "lblWait";
            lblWait.Size = new Size(67, 17);
            lblWait.Text = "Ждите...";
            lblWait.Visible = false;
            // 
            // cbAutoList
            // 
            cbAutoList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbAutoList.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAutoList.FormattingEnabled = true;
            cbAutoList.Location = new Point(6, 64);
            cbAutoList.Name = "cbAutoList";
            cbAutoList.Size = new Size(282, 21);
            cbAutoList.TabIndex = 3;
            cbAutoList.SelectedValueChanged += cbAutoList_SelectedValueChanged;
            // 
            // tlpInfo
            // 
            tlpInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tlpInfo.BackColor = Color.Transparent;
            tlpInfo.ColumnCount = 3;
            tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 51.0274F));
            tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.41096F));
            tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tlpInfo.Controls.Add(pbVoltage, 2, 3);
            tlpInfo.Controls.Add(pbFuelLevel, 2, 2);
            tlpInfo.Controls.Add(pbTempE, 2, 1);
            tlpInfo.Controls.Add(lblVoltage, 1, 3);
            tlpInfo.Controls.Add(label7, 0, 3);
            tlpInfo.Controls.Add(lblFuel, 1, 2);
            tlpInfo.Controls.Add(label5, 0, 2);
            tlpInfo.Controls.Add(lblEngineTemp, 1, 1);
            tlpInfo.Controls.Add(label3, 0, 1);
            tlpInfo.Controls.Add(lblCabinTemp, 1, 0);
            tlpInfo.Controls.Add(label1, 0, 0);
            tlpInfo.Controls.Add(pbTempS, 2, 0);
            tlpInfo.Location = new Point(6, 91);
            tlpInfo.Name = "tlpInfo";
            tlpInfo.RowCount = 4;
            tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpInfo.Size = new Size(282, 80);
            tlpInfo.TabIndex = 4;
            // 
            // pbVoltage
            // 
            pbVoltage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pbVoltage.Location = new Point(190, 63);
            pbVoltage.Maximum = 15;
            pbVoltage.Name = "pbVoltage";
            pbVoltage.Size = new Size(89, 14);
            pbVoltage.TabIndex = 11;
            // 
            // pbFuelLevel
            // 
            pbFuelLevel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pbFuelLevel.Location = new Point(190, 43);
            pbFuelLevel.Name = "pbFuelLevel";
            pbFuelLevel.Size = new Size(89, 14);
            pbFuelLevel.TabIndex = 10;
            // 
            // pbTempE
            // 
            pbTempE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pbTempE.Location = new Point(190, 23);
            pbTempE.Maximum = 130;
            pbTempE.Name = "pbTempE";
            pbTempE.Size = new Size(89, 14);
            pbTempE.TabIndex = 9;
            // 
            // lblVoltage
            // 
            lblVoltage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblVoltage.AutoSize = true;
            lblVoltage.Location = new Point(147, 60);
            lblVoltage.Name = "lblVoltage";
            lblVoltage.Size = new Size(37, 20);
            lblVoltage.TabIndex = 7;
            lblVoltage.Text = "0V";
            lblVoltage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Location = new Point(3, 60);
            label7.Name = "label7";
            label7.Size = new Size(138, 20);
            label7.TabIndex = 6;
            label7.Text = "Борт сеть:";
            label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblFuel
            // 
            lblFuel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblFuel.AutoSize = true;
            lblFuel.Location = new Point(147, 40);
            lblFuel.Name = "lblFuel";
            lblFuel.Size = new Size(37, 20);
            lblFuel.TabIndex = 5;
            lblFuel.Text = "0";
            lblFuel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Location = new Point(3, 40);
            label5.Name = "label5";
            label5.Size = new Size(138, 20);
            label5.TabIndex = 4;
            label5.Text = "Уровень топлива:";
            label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblEngineTemp
            // 
            lblEngineTemp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblEngineTemp.AutoSize = true;
            lblEngineTemp.Location = new Point(147, 20);
            lblEngineTemp.Name = "lblEngineTemp";
            lblEngineTemp.Size = new Size(37, 20);
            lblEngineTemp.TabIndex = 3;
            lblEngineTemp.Text = "0";
            lblEngineTemp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(3, 20);
            label3.Name = "label3";
            label3.Size = new Size(138, 20);
            label3.TabIndex = 2;
            label3.Text = "Двигатель:";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblCabinTemp
            // 
            lblCabinTemp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblCabinTemp.AutoSize = true;
            lblCabinTemp.Location = new Point(147, 0);
            lblCabinTemp.Name = "lblCabinTemp";
            lblCabinTemp.Size = new Size(37, 20);
            lblCabinTemp.TabIndex = 1;
            lblCabinTemp.Text = "0";
            lblCabinTemp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(138, 20);
            label1.TabIndex = 0;
            label1.Text = "Салон:";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pbTempS
            // 
            pbTempS.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pbTempS.Location = new Point(190, 3);
            pbTempS.Maximum = 25;
            pbTempS.Name = "pbTempS";
            pbTempS.Size = new Size(89, 14);
            pbTempS.TabIndex = 8;
            // 
            // btnMinize
            // 
            btnMinize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnMinize.Location = new Point(263, 3);
            btnMinize.Name = "btnMinize";
            btnMinize.Size = new Size(28, 23);
            btnMinize.TabIndex = 7;
            btnMinize.Text = "_";
            btnMinize.UseVisualStyleBackColor = true;
            btnMinize.Click += btnMinize_Click;
            // 
            // notifyTray
            // 
            notifyTray.BalloonTipText = "Монитор сигнализации Pandora";
            notifyTray.BalloonTipTitle = "NorreDex";
            notifyTray.ContextMenuStrip = contextMenuStripTray;
            notifyTray.Icon = (Icon)resources.GetObject("notifyTray.Icon");
            notifyTray.Text = "Pandora Monitor";
            notifyTray.Visible = true;
            notifyTray.MouseDoubleClick += notifyTray_MouseDoubleClick;
            // 
            // contextMenuStripTray
            // 
            contextMenuStripTray.Items.AddRange(new ToolStripItem[] { tsTbSelectedAuto, запуститьДвигательToolStripMenuItem, остановитьДвигательToolStripMenuItem, вклПодогревательToolStripMenuItem, выклПодогревательToolStripMenuItem, поставитьНаОхрануToolStripMenuItem, настройкиToolStripMenuItem1, закрытьToolStripMenuItem1 });
            contextMenuStripTray.Name = "contextMenuStripTray";
            contextMenuStripTray.Size = new Size(211, 205);
            // 
            // tsTbSelectedAuto
            // 
            tsTbSelectedAuto.Font = new Font("Segoe UI", 9F);
            tsTbSelectedAuto.Name = "tsTbSelectedAuto";
            tsTbSelectedAuto.Overflow = ToolStripItemOverflow.Always;
            tsTbSelectedAuto.ReadOnly = true;
            tsTbSelectedAuto.Size = new Size(150, 23);
            // 
            // запуститьДвигательToolStripMenuItem
            // 
            запуститьДвигательToolStripMenuItem.Image = Pandora_Monitor.Properties.Resources.status_engine_rotated;
            запуститьДвигательToolStripMenuItem.Name = "запуститьДвигательToolStripMenuItem";
            запуститьДвигательToolStripMenuItem.Size = new Size(210, 22);
            запуститьДвигательToolStripMenuItem.Text = "Запустить двигатель";
            запуститьДвигательToolStripMenuItem.Click += запуститьДвигательToolStripMenuItem_Click;
            // 
            // остановитьДвигательToolStripMenuItem
            // 
            остановитьДвигательToolStripMenuItem.Image = Pandora_Monitor.Properties.Resources.status_engine_off;
            остановитьДвигательToolStripMenuItem.Name = "остановитьДвигательToolStripMenuItem";
            остановитьДвигательToolStripMenuItem.Size = new Size(210, 22);
            остановитьДвигательToolStripMenuItem.Text = "Остановить двигатель";
            остановитьДвигательToolStripMenuItem.Click += остановитьДвигательToolStripMenuItem_Click;
            // 
            // вклПодогревательToolStripMenuItem
            // 
            вклПодогревательToolStripMenuItem.Image = Pandora_Monitor.Properties.Resources.status_heater_on;
            вклПодогревательToolStripMenuItem.Name = "вклПодогревательToolStripMenuItem";
            вклПодогревательToolStripMenuItem.Size = new Size(210, 22);
            вклПодогревательToolStripMenuItem.Text = "Вкл. подогреватель";
            вклПодогревательToolStripMenuItem.Click += вклПодогревательToolStripMenuItem_Click;
            // 
            // выклПодогревательToolStripMenuItem
            // 
            выклПодогревательToolStripMenuItem.Image = Pandora_Monitor.Properties.Resources.status_heater_off;
            выклПодогревательToolStripMenuItem.Name = "выклПодогревательToolStripMenuItem";
            выклПодогревательToolStripMenuItem.Size = new Size(210, 22);
            выклПодогревательToolStripMenuItem.Text = "Выкл. подогреватель";
            выклПодогревательToolStripMenuItem.Click += выклПодогревательToolStripMenuItem_Click;
            // 
            // поставитьНаОхрануToolStripMenuItem
            // 
            поставитьНаОхрануToolStripMenuItem.Image = Pandora_Monitor.Properties.Resources.status_alarm_closed;
            поставитьНаОхрануToolStripMenuItem.Name = "поставитьНаОхрануToolStripMenuItem";
            поставитьНаОхрануToolStripMenuItem.Size = new Size(210, 22);
            поставитьНаОхрануToolStripMenuItem.Text = "Поставить на охрану";
            поставитьНаОхрануToolStripMenuItem.Click += поставитьНаОхрануToolStripMenuItem_Click;
            // 
            // закрытьToolStripMenuItem1
            // 
            закрытьToolStripMenuItem1.Name = "закрытьToolStripMenuItem1";
            закрытьToolStripMenuItem1.Size = new Size(210, 22);
            закрытьToolStripMenuItem1.Text = "Закрыть";
            закрытьToolStripMenuItem1.Click += закрытьToolStripMenuItem1_Click;
            // 
            // tlpButtons
            // 
            tlpButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpButtons.ColumnCount = 4;
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpButtons.Controls.Add(btnStopEngine, 0, 0);
            tlpButtons.Controls.Add(btnStartEngine, 0, 0);
            tlpButtons.Controls.Add(btnHeater, 3, 0);
            tlpButtons.Controls.Add(btnLock, 2, 0);
            tlpButtons.Location = new Point(6, 256);
            tlpButtons.Name = "tlpButtons";
            tlpButtons.RowCount = 1;
            tlpButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpButtons.Size = new Size(282, 54);
            tlpButtons.TabIndex = 10;
            // 
            // btnStopEngine
            // 
            btnStopEngine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnStopEngine.Enabled = false;
            btnStopEngine.Image = Pandora_Monitor.Properties.Resources.status_engine_off;
            btnStopEngine.Location = new Point(73, 3);
            btnStopEngine.Name = "btnStopEngine";
            btnStopEngine.Size = new Size(64, 48);
            btnStopEngine.TabIndex = 3;
            btnStopEngine.UseVisualStyleBackColor = true;
            btnStopEngine.Click += btnStopEngine_Click;
            // 
            // btnStartEngine
            // 
            btnStartEngine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnStartEngine.Enabled = false;
            btnStartEngine.Image = Pandora_Monitor.Properties.Resources.status_engine_rotated;
            btnStartEngine.Location = new Point(3, 3);
            btnStartEngine.Name = "btnStartEngine";
            btnStartEngine.Size = new Size(64, 48);
            btnStartEngine.TabIndex = 0;
            btnStartEngine.UseVisualStyleBackColor = true;
            btnStartEngine.Click += btnStartEngine_Click;
            // 
            // btnHeater
            // 
            btnHeater.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnHeater.Enabled = false;
            btnHeater.Image = Pandora_Monitor.Properties.Resources.status_heater_off;
            btnHeater.Location = new Point(213, 3);
            btnHeater.Name = "btnHeater";
            btnHeater.Size = new Size(66, 48);
            btnHeater.TabIndex = 1;
            btnHeater.UseVisualStyleBackColor = true;
            btnHeater.Click += btnHeater_Click;
            // 
            // btnLock
            // 
            btnLock.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnLock.Enabled = false;
            btnLock.Image = Pandora_Monitor.Properties.Resources.status_alarm_closed;
            btnLock.Location = new Point(143, 3);
            btnLock.Name = "btnLock";
            btnLock.Size = new Size(64, 48);
            btnLock.TabIndex = 2;
            btnLock.UseVisualStyleBackColor = true;
            btnLock.Click += btnLock_Click;
            // 
            // timerViewData
            // 
            timerViewData.Tick += timerViewData_Tick;
            // 
            // panel1
            // 
            panel1.Controls.Add(pictureBox2);
            panel1.Location = new Point(12, 91);
            panel1.Name = "panel1";
            panel1.Size = new Size(59, 40);
            panel1.TabIndex = 12;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Pandora_Monitor.Properties.Resources.status_temp;
            pictureBox2.Location = new Point(5, -3);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(48, 47);
            pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox2.TabIndex = 11;
            pictureBox2.TabStop = false;
            // 
            // tlpDataEngAlr
            // 
            tlpDataEngAlr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tlpDataEngAlr.BackColor = Color.Transparent;
            tlpDataEngAlr.ColumnCount = 2;
            tlpDataEngAlr.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 51.07914F));
            tlpDataEngAlr.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 48.92086F));
            tlpDataEngAlr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlpDataEngAlr.Controls.Add(lbl2, 0, 2);
            tlpDataEngAlr.Controls.Add(lblHeater, 1, 1);
            tlpDataEngAlr.Controls.Add(label11, 0, 1);
            tlpDataEngAlr.Controls.Add(lblEngineStart, 1, 0);
            tlpDataEngAlr.Controls.Add(label13, 0, 0);
            tlpDataEngAlr.Controls.Add(lblLocked, 1, 2);
            tlpDataEngAlr.Location = new Point(6, 174);
            tlpDataEngAlr.Name = "tlpDataEngAlr";
            tlpDataEngAlr.RowCount = 3;
            tlpDataEngAlr.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpDataEngAlr.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpDataEngAlr.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpDataEngAlr.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpDataEngAlr.Size = new Size(282, 60);
            tlpDataEngAlr.TabIndex = 13;
            // 
            // lbl2
            // 
            lbl2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lbl2.AutoSize = true;
            lbl2.Location = new Point(3, 40);
            lbl2.Name = "lbl2";
            lbl2.Size = new Size(138, 20);
            lbl2.TabIndex = 4;
            lbl2.Text = "Состояние охраны:";
            lbl2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblHeater
            // 
            lblHeater.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblHeater.AutoSize = true;
            lblHeater.Location = new Point(147, 20);
            lblHeater.Name = "lblHeater";
            lblHeater.Size = new Size(132, 20);
            lblHeater.TabIndex = 3;
            lblHeater.Text = "Выключен";
            lblHeater.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label11.AutoSize = true;
            label11.Location = new Point(3, 20);
            label11.Name = "label11";
            label11.Size = new Size(138, 20);
            label11.TabIndex = 2;
            label11.Text = "Пред. подогрев:";
            label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblEngineStart
            // 
            lblEngineStart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblEngineStart.AutoSize = true;
            lblEngineStart.Location = new Point(147, 0);
            lblEngineStart.Name = "lblEngineStart";
            lblEngineStart.Size = new Size(132, 20);
            lblEngineStart.TabIndex = 1;
            lblEngineStart.Text = "Нет";
            lblEngineStart.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            label13.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label13.AutoSize = true;
            label13.Location = new Point(3, 0);
            label13.Name = "label13";
            label13.Size = new Size(138, 20);
            label13.TabIndex = 0;
            label13.Text = "Двигатель запущен:";
            label13.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLocked
            // 
            lblLocked.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblLocked.AutoSize = true;
            lblLocked.Location = new Point(147, 40);
            lblLocked.Name = "lblLocked";
            lblLocked.Size = new Size(132, 20);
            lblLocked.TabIndex = 5;
            lblLocked.Text = "Не на охране";
            lblLocked.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // plBackground
            // 
            plBackground.BorderStyle = BorderStyle.FixedSingle;
            plBackground.Dock = DockStyle.Fill;
            plBackground.Location = new Point(0, 0);
            plBackground.Name = "plBackground";
            plBackground.Size = new Size(294, 333);
            plBackground.TabIndex = 0;
            plBackground.MouseDown += FrmMain_MouseDown;
            plBackground.MouseMove += FrmMain_MouseMove;
            plBackground.MouseUp += FrmMain_MouseUp;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Image = Pandora_Monitor.Properties.Resources.pandora_off_logo;
            pictureBox1.Location = new Point(7, 6);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(251, 52);
            pictureBox1.TabIndex = 6;
            pictureBox1.TabStop = false;
            pictureBox1.MouseDown += pictureBox1_MouseDown;
            pictureBox1.MouseMove += pictureBox1_MouseMove;
            pictureBox1.MouseUp += pictureBox1_MouseUp;
            // 
            // настройкиToolStripMenuItem1
            // 
            настройкиToolStripMenuItem1.Image = Pandora_Monitor.Properties.Resources.settings;
            настройкиToolStripMenuItem1.Name = "настройкиToolStripMenuItem1";
            настройкиToolStripMenuItem1.Size = new Size(210, 22);
            настройкиToolStripMenuItem1.Text = "Настройки";
            настройкиToolStripMenuItem1.Click += настройкиToolStripMenuItem1_Click;
            // 
            // FrmMain
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(294, 333);
            Controls.Add(cbAutoList);
            Controls.Add(tlpDataEngAlr);
            Controls.Add(panel1);
            Controls.Add(tlpButtons);
            Controls.Add(btnMinize);
            Controls.Add(tlpInfo);
            Controls.Add(statusStrip);
            Controls.Add(pictureBox1);
            Controls.Add(plBackground);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FrmMain";
            Opacity = 0.9D;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Pandora Monitor";
            FormClosing += FrmMain_FormClosing;
            Load += FrmMain_Load;
            MouseDown += FrmMain_MouseDown;
            MouseEnter += FrmMain_MouseEnter;
            MouseLeave += FrmMain_MouseLeave;
            MouseMove += FrmMain_MouseMove;
            MouseUp += FrmMain_MouseUp;
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            tlpInfo.ResumeLayout(false);
            tlpInfo.PerformLayout();
            contextMenuStripTray.ResumeLayout(false);
            contextMenuStripTray.PerformLayout();
            tlpButtons.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            tlpDataEngAlr.ResumeLayout(false);
            tlpDataEngAlr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);

        }
    }
}
