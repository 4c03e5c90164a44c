using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace Pandora_Monitor.Tests {
    // Основа тестов: чистый раздел настроек в реестре, главное окно и доступ к его элементам
    public abstract class FormTestBase {
        protected const string settings_path = @"Software\Pandora Monitor NorreDex\";
        protected FrmMain form;

        [SetUp]
        public void ClearSettings() {
            Registry.CurrentUser.DeleteSubKeyTree(settings_path, false);
        }

        [TearDown]
        public void CloseForm() {
            if (form != null && !form.IsDisposed) form.Close();
            form = null;
        }

        // Записывает настройку так, как ее хранит программа
        protected static void Store(string name, object value) {
            Registry.CurrentUser.CreateSubKey(settings_path).SetValue(name, value);
        }

        // Открывает главное окно, как Program.Main
        protected FrmMain OpenMain() {
            form = new FrmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected T Get<T>(string name) {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Обрабатывает сообщения окна, пока условие не выполнится
        protected static bool WaitFor(Func<bool> condition, int seconds = 15) {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition()) {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
