/*
 * Opens the settings dialog from the gear button, the gear menu and the tray menu, fills it with
 * Script steps and checks the registry and the main window after saving; it then covers autostart,
 * the opacity bar and the guide link. Each opening records what the dialog showed, so the next
 * opening proves that the previous save was read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace Pandora_Monitor.Tests {
    // Диалог настроек: показ сохраненного, сохранение и применение главным окном, прозрачность
    [TestFixture]
    public class SettingsTests : FormTestBase {
        const string run_path = @"Software\Microsoft\Windows\CurrentVersion\Run";

        // Шаг: записать, что показывает диалог, и ввести новые значения
        static Func<Form, bool> Fill(List<string> shown, string key, bool top_most, bool heater, bool auto_run = false) {
            // Records "key|top_most|heater|auto_run" as shown before overwriting it, and returns
            // false until the settings dialog is on top.
            return top => {
                if (!(top is FrmSettings)) return false;
                TextBox api_key = Field<TextBox>(top, "tbApiKey");
                CheckBox cb_top_most = Field<CheckBox>(top, "cbTopMost"), cb_heater = Field<CheckBox>(top, "cbPreEngStart"), cb_auto_run = Field<CheckBox>(top, "cbAutoRun");
                shown.Add(api_key.Text + "|" + cb_top_most.Checked + "|" + cb_heater.Checked + "|" + cb_auto_run.Checked);
                api_key.Text = key;
                cb_top_most.Checked = top_most;
                cb_heater.Checked = heater;
                cb_auto_run.Checked = auto_run;
                return true;
            };
        }

        /// <summary>
        /// The heater setting decides whether the button table has 4 or 3 columns and whether both
        /// heater tray items are available.
        /// </summary>
        void AssertApplied(bool top_most, bool heater) {
            Assert.AreEqual(top_most, form.TopMost);
            Assert.AreEqual(heater ? 4 : 3, Get<TableLayoutPanel>("tlpButtons").ColumnCount);
            Assert.AreEqual(heater, Get<ToolStripMenuItem>("вклПодогревательToolStripMenuItem").Available);
            Assert.AreEqual(heater, Get<ToolStripMenuItem>("выклПодогревательToolStripMenuItem").Available);
        }

        [Test]
        public void EachEntryOpensDialogThatStoresAndApplies() {
            Store("api_key", "old");
            OpenMain();
            List<string> shown = new List<string>();

            // Кнопка-шестеренка
            Script(Fill(shown, "demo", true, true), Click<FrmSettings>("btnSave"));
            Get<ToolStripSplitButton>("toolStripSplitButton1").PerformButtonClick();
            // Stored casts to string, so booleans must be saved as text such as "True".
            Assert.AreEqual(new[] { "demo", "True", "True" }, new[] { Stored("api_key"), Stored("top_most"), Stored("pre_eng_heater") });
            AssertApplied(true, true);
            // Saving the valid key reloads the list with the account's two cars.
            Assert.AreEqual(2, Get<ComboBox>("cbAutoList").Items.Count);

            // "Настройки" в меню шестеренки и в меню трея
            Script(Fill(shown, "demo", false, false), Click<FrmSettings>("btnSave"));
            Get<ToolStripMenuItem>("настройкиToolStripMenuItem").PerformClick();
            AssertApplied(false, false);
            Script(Fill(shown, "demo", true, false), Click<FrmSettings>("btnSave"));
            Get<ToolStripMenuItem>("настройкиToolStripMenuItem1").PerformClick();
            AssertApplied(true, false);

            // The first entry shows only the stored "old" key with every box off; each later entry
            // shows what the entry before it saved, and the last save is never shown back.
            Assert.AreEqual(new[] { "old|False|False|False", "demo|True|True|False", "demo|False|False|False" }, shown);
        }

        [Test]
        public void AutoRunRegistersProgramAndShowsAgain() {
            OpenMain();
            List<string> shown = new List<string>();
            Script(Fill(shown, "", false, false, true), Click<FrmSettings>("btnSave"));
            Get<ToolStripSplitButton>("toolStripSplitButton1").PerformButtonClick();
            Assert.AreEqual("True", Stored("auto_start"));
            // The Run value must hold the running executable's path, here that of the test runner.
            Assert.AreEqual(Application.ExecutablePath, Registry.CurrentUser.OpenSubKey(run_path).GetValue("Pandora Monitor"));

            Script(Fill(shown, "", false, false, false), Click<FrmSettings>("btnSave"));
            Get<ToolStripSplitButton>("toolStripSplitButton1").PerformButtonClick();
            // Unchecking removes the value instead of leaving it empty.
            Assert.IsNull(Registry.CurrentUser.OpenSubKey(run_path).GetValue("Pandora Monitor"));
            Assert.AreEqual(new[] { "|False|False|False", "|False|False|True" }, shown);
        }

        [Test]
        public void OpacityBarAppliesAtOnceAndStores() {
            OpenMain();
            double opacity = 0;
            // Setting Value from code does not raise Scroll, so OnScroll is called directly;
            // opacity is read while the dialog is still open, before any save.
            Script(top => {
                if (!(top is FrmSettings)) return false;
                TrackBar bar = Field<TrackBar>(top, "trackBarOpacity");
                bar.Value = 50;
                Raise(bar, "OnScroll", EventArgs.Empty);
                opacity = form.Opacity;
                // Closed without Save, so the stored value checked below must come from the scroll
                // itself.
                top.Close();
                return true;
            });
            Get<ToolStripSplitButton>("toolStripSplitButton1").PerformButtonClick();
            Assert.AreEqual(0.5, opacity, 0.001);
            // Value 50 gives opacity 0.5, stored as text with a comma separator, the same form the
            // start test stores before opening.
            Assert.AreEqual("0,5", Stored("form_opacity"));
        }

        [Test]
        public void GuideLinkHandsAddressToBrowser() {
            // Браузер-заглушка: xdg-open без рабочего стола передает адрес команде из BROWSER
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string received = Path.Combine(dir, "address");
            // The script writes its first argument, the address, to a file; echo adds the newline
            // expected below.
            File.WriteAllText(Path.Combine(dir, "browser.sh"), "echo \"$1\" > " + received + "\n");
            Environment.SetEnvironmentVariable("BROWSER", "sh " + Path.Combine(dir, "browser.sh"));
            OpenMain();
            bool dialog_stands = false;
            Script(top => {
                if (!(top is FrmSettings)) return false;
                LinkLabel link = Field<LinkLabel>(top, "linkLabel1");
                Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                return true;
            }, top => {
                // Waits until the browser script has run, then records whether the dialog is still
                // open; Script closes it after this last step, or after 20 s if the file never
                // appears.
                if (!File.Exists(received)) return false;
                dialog_stands = top is FrmSettings && top.Visible;
                return true;
            });
            Get<ToolStripSplitButton>("toolStripSplitButton1").PerformButtonClick();
            Assert.AreEqual("https://setup-guide.example/instructions/\n", File.Exists(received) ? File.ReadAllText(received) : null);
            Assert.IsTrue(dialog_stands);
            Assert.IsTrue(form.Visible);
        }
    }
}
