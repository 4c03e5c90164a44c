using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;
using PandoraApiStub;

namespace Pandora_Monitor.Tests {
    // Основа тестов: чистый раздел настроек в реестре, заглушка API на 127.0.0.1, главное окно и доступ к его элементам
    public abstract class FormTestBase {
        /// <summary>
        /// This is the same key the program uses. It is wiped before each test.
        /// </summary>
        protected const string settings_path = @"Software\Pandora Monitor NorreDex\";
        protected FrmMain form;
        protected ApiStub stub;

        // Настройку api_url программа читает из Pandora_Monitor.exe.config, которого у тестов нет:
        // задаем ее адресом заглушки до первого обращения к FrmMain
        static FormTestBase() {
            // Port 18765 here must match the one passed to stub.Start in StartClean.
            Type settings = typeof(FrmMain).Assembly.GetType("Pandora_Monitor.Properties.Settings");
            ((ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null))["api_url"] = "http://127.0.0.1:18765/pandora/api_monitor/";
        }

        [SetUp]
        public void StartClean() {
            // false: a missing key raises no error.
            Registry.CurrentUser.DeleteSubKeyTree(settings_path, false);
            // Программа стартует один раз: состояние авто и ожидания команд — с нуля
            FrmMain.online = FrmMain.voltage = FrmMain.cabin_temp = FrmMain.locked = FrmMain.engine_on = FrmMain.ignition_on = FrmMain.heater_on = 0;
            FrmMain.wait_start_engine = FrmMain.wait_stop_engine = FrmMain.wait_status_heater = FrmMain.wait_status_lock = false;
            // A fresh server is built from the file for each test, so SetCar changes do not carry
            // over.
            stub = new ApiStub(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/cars.txt"));
            stub.Start(18765);
        }

        [TearDown]
        public void CloseAll() {
            if (form != null && !form.IsDisposed) form.Close();
            form = null;
            // Stop closes the listener, which frees the port for the next test's Start.
            stub.Stop();
        }

        // Записывает настройку так, как ее хранит программа
        protected static void Store(string name, object value) {
            Registry.CurrentUser.CreateSubKey(settings_path).SetValue(name, value);
        }

        protected static string Stored(string name) {
            // CreateSubKey never gives a missing key. A missing value gives null.
            return (string)Registry.CurrentUser.CreateSubKey(settings_path).GetValue(name);
        }

        // Открывает главное окно, как Program.Main
        protected void OpenMain() {
            form = new FrmMain();
            form.Show();
            // DoEvents lets Load and the first layout run before the test reads controls.
            Application.DoEvents();
        }

        protected static T Field<T>(object owner, string name) {
            // Only private instance fields are found, which covers the designer-created controls.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected T Get<T>(string name) {
            return Field<T>(form, name);
        }

        // Вызывает защищенный обработчик события элемента, как это делает сам WinForms
        protected static void Raise(object target, string method, EventArgs args) {
            // The lookup matches the parameter type exactly, so args must have the handler's own
            // EventArgs type.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(target, new object[] { args });
        }

        // Состояние авто в заглушке
        protected string Car(string car_id, string field) {
            lock (stub.cars) return stub.cars.Find(car => car["car_id"] == car_id)[field];
        }

        protected void SetCar(string car_id, string field, string value) {
            lock (stub.cars) stub.cars.Find(car => car["car_id"] == car_id)[field] = value;
        }

        // Обрабатывает сообщения окна, пока условие не выполнится
        protected static void WaitFor(Func<bool> condition, int seconds = 15) {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // On timeout this returns quietly. The caller decides whether that fails.
            while (!condition() && DateTime.Now < end) {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Данные приходят из потока опроса и таймера: ждет ожидаемого значения и проверяет его
        protected static void Expect(object expected, Func<object> actual) {
            WaitFor(() => Equals(expected, actual()));
            // Checked again so that a timeout fails showing both values.
            Assert.AreEqual(expected, actual());
        }

        // Ведет модальные окна: таймер, запущенный до вызова, по очереди отдает шагам верхнюю открытую форму;
        // шаг возвращает true, когда выполнен. Окно, открывающее другое модальное, шаг запускает через BeginInvoke.
        // Модальное окно, оставшееся открытым после шагов или через 20 с, закрывается: тест падает, а не зависает.
        protected static void Script(params Func<Form, bool>[] steps) {
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(steps);
            DateTime end = DateTime.Now.AddSeconds(20);
            Form last = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                // The form opened last is taken as the one on top.
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                if (queue.Count == 0 || DateTime.Now > end) {
                    Form left = queue.Count == 0 ? last : top;
                    // After the last step, the form it matched is closed while still modal. Only
                    // then is the timer disposed, so ticks go on until it closes.
                    if (left.Visible && left.Modal) left.Close(); else timer.Dispose();
                } else if (queue.Peek()(top)) {
                    queue.Dequeue();
                    last = top;
                }
            };
            timer.Start();
        }

        // Шаг: нажать кнопку окна, когда оно сверху
        protected static Func<Form, bool> Click<TForm>(string button) {
            return top => {
                if (!(top is TForm)) return false;
                // BeginInvoke lets the tick return before PerformClick opens its own modal loop,
                // which would otherwise block later ticks.
                top.BeginInvoke(new Action(Field<Button>(top, button).PerformClick));
                return true;
            };
        }

        // Шаг: записать текст появившегося MessageBox и закрыть его
        protected static Func<Form, bool> Answer(List<string> texts) {
            return top => {
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // A form without a private msgbox_text field is not taken as a message box, and
                // the step waits.
                if (text == null) return false;
                texts.Add((string)text.GetValue(top));
                top.Close();
                return true;
            };
        }
    }
}
