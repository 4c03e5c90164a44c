/*
 * Checks what the main window shows for the "demo" account served by the stub on port 18765: the
 * car list, the readings of an online car and an offline car, and the key check in the settings
 * dialog. Storing api_key in the settings registry key before OpenMain is what makes the window
 * ask the stub for cars, so Store must come first. Readings arrive from background polling, so the
 * first value on each screen is awaited with Expect and the values filled in the same refresh are
 * asserted directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace Pandora_Monitor.Tests {
    // Список авто, данные авто и проверка ключа через заглушку API
    [TestFixture]
    public class ApiTests : FormTestBase {
        [Test]
        public void CarListFromAccountAndChoice() {
            Store("api_key", "demo");
            OpenMain();
            ComboBox list = Get<ComboBox>("cbAutoList");

            // Items are compared through GetItemText, so the shown "name [car_id]" text is tested
            // whatever object the combo box holds; the order is the order of the key's cars in the
            // stub's data file.
            CollectionAssert.AreEqual(new[] { "Toyota Camry [1001]", "Lada Niva [1002]" }, list.Items.Cast<object>().Select(list.GetItemText).ToArray());
            Assert.AreEqual("1001", FrmMain.car_id);
            list.SelectedIndex = 1;
            Assert.AreEqual("1002", FrmMain.car_id);
            Assert.AreEqual("Lada Niva [1002]", Get<ToolStripTextBox>("tsTbSelectedAuto").Text);
        }

        [Test]
        public void LiveDataOfOnlineAndOfflineCar() {
            Store("api_key", "demo");
            OpenMain();
            Expect("Online", () => Get<ToolStripStatusLabel>("lblGsmStatus").Text);
            // The comma in "18,5" fits a culture whose decimal separator is a comma; the en-US
            // test below expects a point instead.
            Assert.AreEqual("18,5°C", Get<Label>("lblCabinTemp").Text);
            Assert.AreEqual("45°C", Get<Label>("lblEngineTemp").Text);
            Assert.AreEqual("62%", Get<Label>("lblFuel").Text);
            Assert.AreEqual("12,6V", Get<Label>("lblVoltage").Text);
            // The bar values fit round-half-to-even: 18.5 gives 18 and 12.6 gives 13, while
            // truncation would give 12 for voltage and rounding half up would give 19 for cabin
            // temperature.
            CollectionAssert.AreEqual(new[] { 18, 45, 62, 13 }, new[] { "pbTempS", "pbTempE", "pbFuelLevel", "pbVoltage" }.Select(bar => Get<ProgressBar>(bar).Value).ToArray());
            Assert.AreEqual(Color.FromArgb(0, 122, 204).ToArgb(), Get<StatusStrip>("statusStrip").BackColor.ToArgb());
            Assert.AreEqual("Выключен", Get<Label>("lblHeater").Text);
            Assert.AreEqual("Нет", Get<Label>("lblEngineStart").Text);
            Assert.AreEqual("Не под охраной", Get<Label>("lblLocked").Text);
            // Снят с охраны: можно только поставить на охрану
            Assert.IsTrue(Get<Button>("btnLock").Enabled && Get<ToolStripMenuItem>("поставитьНаОхрануToolStripMenuItem").Enabled);
            Assert.IsFalse(Get<Button>("btnStartEngine").Enabled || Get<Button>("btnHeater").Enabled || Get<Button>("btnStopEngine").Enabled);

            Get<ComboBox>("cbAutoList").SelectedIndex = 1;
            Expect("Offline", () => Get<ToolStripStatusLabel>("lblGsmStatus").Text);
            Expect("-7°C", () => Get<Label>("lblEngineTemp").Text);
            Assert.AreEqual(Color.OrangeRed.ToArgb(), Get<StatusStrip>("statusStrip").BackColor.ToArgb());
            Assert.AreEqual("Под охраной", Get<Label>("lblLocked").Text);
            // Мороз: полоса на нуле, подпись на синем
            Assert.AreEqual(0, Get<ProgressBar>("pbTempE").Value);
            Assert.AreEqual(Color.FromArgb(0, 122, 204).ToArgb(), Get<Label>("lblEngineTemp").BackColor.ToArgb());
            // Не в сети: все команды заблокированы
            foreach (string button in new[] { "btnStartEngine", "btnStopEngine", "btnHeater", "btnLock" }) {
                Assert.IsFalse(Get<Button>(button).Enabled, button);
            }
            foreach (ToolStripItem item in Get<ContextMenuStrip>("contextMenuStripTray").Items.OfType<ToolStripMenuItem>().Where(item => item.Text != "Настройки" && item.Text != "Закрыть")) {
                Assert.IsFalse(item.Enabled, item.Text);
            }
        }

        [Test]
        public void LiveDataUnderCultureWithDecimalPoint() {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // DefaultThreadCurrentCulture is set as well, because threads the form starts take
            // that default rather than the test thread's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
            try {
                Store("api_key", "demo");
                OpenMain();
                Expect("12.6V", () => Get<Label>("lblVoltage").Text);
                Assert.AreEqual("18.5°C", Get<Label>("lblCabinTemp").Text);
            } finally {
                Thread.CurrentThread.CurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentCulture = null;
            }
        }

        [Test]
        public void KeyCheckListsCarsOrShowsError() {
            OpenMain();
            List<string> texts = new List<string>();
            // The step types the key only when the settings dialog is on top; returning false
            // makes Script try again on its next tick.
            Func<string, Func<Form, bool>> type_key = key => top => {
                if (top is FrmSettings) Field<TextBox>(top, "tbApiKey").Text = key;
                return top is FrmSettings;
            };
            // A valid key, a wrong key that the stub answers with an error, and a stopped stub
            // that makes the request fail; each Answer step records and closes one message box,
            // and the last step closes the dialog.
            Script(type_key("demo"), Click<FrmSettings>("btnTest"), Answer(texts),
                type_key("wrong"), Click<FrmSettings>("btnTest"), Answer(texts),
                top => { stub.Stop(); return true; }, Click<FrmSettings>("btnTest"), Answer(texts),
                top => { top.Close(); return true; });
            // The click opens the dialog modally and returns only after the script's last step has
            // closed it, so texts then holds all three messages.
            Get<ToolStripSplitButton>("toolStripSplitButton1").PerformButtonClick();

            StringAssert.StartsWith("К аккаунту привязано 2 авто", texts[0]);
            StringAssert.Contains("Name: Toyota Camry Car ID: 1001", texts[0]);
            StringAssert.Contains("Name: Lada Niva Car ID: 1002", texts[0]);
            Assert.AreEqual("Ошибка: Неверный API ключ", texts[1]);
            StringAssert.StartsWith("Ошибка запроса данных", texts[2]);
        }
    }
}
