/*
 * Sends car commands from the main buttons and the tray menu to the stub, which applies them to
 * the car's fields at once, and checks both the stub's state and the window's waiting mode. Send
 * is the shared path: wait until the control is enabled, click, read the stub, then see the wait
 * label and disabled buttons until polling reports the new state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace Pandora_Monitor.Tests {
    // Команды авто (кнопки и меню трея) и ожидание их выполнения
    [TestFixture]
    public class CommandTests : FormTestBase {
        static readonly string[] buttons = { "btnStartEngine", "btnStopEngine", "btnHeater", "btnLock" };

        // Нажимает, когда отображение разблокирует элемент, и проверяет, что заглушка увидела команду
        void Send(string name, string car_field, string expected) {
            // Read as object so the same helper takes either a Button or a ToolStripMenuItem
            // field.
            object item = Get<object>(name);
            if (item is Button) {
                Expect(true, () => ((Button)item).Enabled);
                ((Button)item).PerformClick();
            } else {
                Expect(true, () => ((ToolStripMenuItem)item).Enabled);
                ((ToolStripMenuItem)item).PerformClick();
            }
            // Read right after the click, so the click must have sent the request before it
            // returns.
            Assert.AreEqual(expected, Car("1001", car_field), name);
            // Пока команда ждет смены состояния: "Ждите..." и кнопки заблокированы
            Assert.IsTrue(Get<ToolStripStatusLabel>("lblWait").Available, name);
            Assert.IsFalse(buttons.Any(button => Get<Button>(button).Enabled), name);
            Expect(false, () => Get<ToolStripStatusLabel>("lblWait").Available);
        }

        [Test]
        public void ButtonsSendCommandsAndFollowState() {
            Store("api_key", "demo");
            OpenMain();
            // Arming comes first: while the car is disarmed the engine and heater buttons stay
            // disabled, so those Send calls would time out in Expect.
            Send("btnLock", "locked", "1");
            Expect("Под охраной", () => Get<Label>("lblLocked").Text);
            Send("btnHeater", "heater_on", "1");
            Expect("Включен", () => Get<Label>("lblHeater").Text);
            Assert.IsFalse(Get<Button>("btnLock").Enabled);
            Send("btnHeater", "heater_on", "0");
            Send("btnStartEngine", "engine_on", "1");
            Expect("Да", () => Get<Label>("lblEngineStart").Text);
            Send("btnStopEngine", "engine_on", "0");
            Expect("Нет", () => Get<Label>("lblEngineStart").Text);
        }

        [Test]
        public void TrayItemsSendCommands() {
            Store("api_key", "demo");
            // Stored as the string "True", as the program stores it, so the heater items in the
            // tray menu are shown.
            Store("pre_eng_heater", "True");
            OpenMain();
            Func<string, bool> enabled = name => Get<ToolStripMenuItem>(name + "ПодогревательToolStripMenuItem").Enabled;
            Send("поставитьНаОхрануToolStripMenuItem", "locked", "1");
            // Доступен только пункт, меняющий состояние подогревателя
            Expect(true, () => enabled("вкл"));
            Assert.IsFalse(enabled("выкл"));
            Send("вклПодогревательToolStripMenuItem", "heater_on", "1");
            Expect(true, () => enabled("выкл"));
            Assert.IsFalse(enabled("вкл"));
            Send("выклПодогревательToolStripMenuItem", "heater_on", "0");
            Send("запуститьДвигательToolStripMenuItem", "engine_on", "1");
            Send("остановитьДвигательToolStripMenuItem", "engine_on", "0");
        }

        [Test]
        public void FailedCommandReleasesControls() {
            Store("api_key", "demo");
            OpenMain();
            Button lock_button = Get<Button>("btnLock");
            // Сервер отклоняет команду (ключ отозван), затем сервер недоступен: ожидание снято, кнопка снова доступна
            foreach (Action fail in new Action[] { () => SetCar("1001", "api_key", "revoked"), () => { SetCar("1001", "api_key", "demo"); stub.Stop(); } }) {
                Expect(true, () => lock_button.Enabled);
                fail();
                lock_button.PerformClick();
                // Checked at once after the click: a failed command must leave no wait flag and no
                // wait label behind.
                Assert.IsFalse(FrmMain.wait_status_lock || Get<ToolStripStatusLabel>("lblWait").Available);
            }
            Expect(true, () => lock_button.Enabled);
        }

        [Test]
        public void StartEngineWhenDisarmedOnlyWarns() {
            SetCar("1001", "locked", "1");
            Store("api_key", "demo");
            OpenMain();
            Expect(true, () => Get<Button>("btnStartEngine").Enabled);
            // Владелец снял авто с охраны брелоком: опрос это увидел, экран еще нет
            SetCar("1001", "locked", "0");
            // SpinUntil pumps no window messages, so the polled field changes while the button on
            // screen stays as it was, enabled.
            Assert.IsTrue(SpinWait.SpinUntil(() => FrmMain.locked == 0, 15000));

            List<string> texts = new List<string>();
            Script(Answer(texts));
            Get<Button>("btnStartEngine").PerformClick();
            // The click must be refused on the polled state: one warning, engine_on unchanged in
            // the stub and no waiting.
            Assert.AreEqual(new[] { "Не возможно запустить двигатель, авто не на охране." }, texts);
            Assert.AreEqual("0", Car("1001", "engine_on"));
            Assert.IsFalse(Get<ToolStripStatusLabel>("lblWait").Available);
        }
    }
}
