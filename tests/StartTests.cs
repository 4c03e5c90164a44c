/*
 * Stores heater off, top-most on and opacity "0,5" before opening, then checks that the window
 * applies them at start, loads one font family and starts both background threads and the view
 * timer.
 */
using System.Windows.Forms;
using NUnit.Framework;

namespace Pandora_Monitor.Tests {
    [TestFixture]
    public class StartTests : FormTestBase {
        [Test]
        public void StartOpensWindowWithStoredSettings() {
            Store("pre_eng_heater", "False");
            Store("top_most", "True");
            Store("form_opacity", "0,5");
            OpenMain();

            Assert.AreEqual(1, FrmMain.fontCollection.Families.Length);
            Assert.AreEqual(3, Get<TableLayoutPanel>("tlpButtons").ColumnCount);
            Assert.IsFalse(Get<ToolStripMenuItem>("вклПодогревательToolStripMenuItem").Available);
            Assert.IsFalse(Get<ToolStripMenuItem>("выклПодогревательToolStripMenuItem").Available);
            Assert.IsTrue(form.TopMost);
            Assert.AreEqual(0.5, form.Opacity, 0.001);
            Assert.IsTrue(FrmMain.thread_load_data.IsAlive && FrmMain.thread_wait_succes_command.IsAlive);
            Assert.IsTrue(Get<Timer>("timerViewData").Enabled);
            Assert.AreEqual("Offline", Get<ToolStripStatusLabel>("lblGsmStatus").Text);
        }
    }
}
