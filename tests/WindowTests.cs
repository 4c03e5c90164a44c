/*
 * Covers hiding to the tray from the button and from the menu and restoring by a tray
 * double-click, dragging by the logo or the background, and closing from either close item.
 * Handlers are reached through Raise, which calls the non-public On... method by reflection as
 * WinForms would.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace Pandora_Monitor.Tests {
    // Скрытие в трей, возврат, перетаскивание и закрытие окна
    [TestFixture]
    public class WindowTests : FormTestBase {
        [Test]
        public void HideToTrayAndRestore() {
            OpenMain();
            foreach (Action hide in new Action[] { Get<Button>("btnMinize").PerformClick, Get<ToolStripMenuItem>("свернутьToolStripMenuItem").PerformClick }) {
                hide();
                Assert.IsFalse(form.Visible);
                Raise(Get<NotifyIcon>("notifyTray"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.IsTrue(form.Visible);
            }
        }

        [Test]
        public void DragByLogoOrBackgroundMovesWindow() {
            OpenMain();
            foreach (Control grip in new Control[] { Get<PictureBox>("pictureBox1"), Get<Panel>("plBackground") }) {
                // Every event carries (10,10), so the window has to follow Cursor.Position: the
                // cursor goes from (300,200) to (340,250), and the window must shift by the same
                // (40,50).
                Raise(grip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Cursor.Position = new Point(300, 200);
                Raise(grip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 10, 10, 0));
                // Read after the first move, which may already have moved the window.
                Point start = form.Location;
                Cursor.Position = new Point(340, 250);
                Raise(grip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 10, 10, 0));
                Assert.AreEqual(new Point(start.X + 40, start.Y + 50), form.Location, grip.Name);
                // Кнопка отпущена: окно больше не следует за мышью
                Raise(grip, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Cursor.Position = new Point(100, 100);
                Raise(grip, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
                Assert.AreEqual(new Point(start.X + 40, start.Y + 50), form.Location, grip.Name);
            }
        }

        [Test]
        public void CloseFromTrayOrMenuStopsThreads() {
            foreach (string close in new[] { "закрытьToolStripMenuItem1", "закрытьToolStripMenuItem" }) {
                OpenMain();
                // Thread references are taken before closing, since the fields are static and the
                // next OpenMain may replace them.
                Thread load_data = FrmMain.thread_load_data, wait_command = FrmMain.thread_wait_succes_command;
                bool tray_disposed = false;
                Get<NotifyIcon>("notifyTray").Disposed += delegate { tray_disposed = true; };
                Get<ToolStripMenuItem>(close).PerformClick();
                Assert.IsTrue(form.IsDisposed, close);
                // Checked right after the click, so both threads must have ended before it
                // returns.
                Assert.IsFalse(load_data.IsAlive || wait_command.IsAlive, close);
                // Значок в трее и его меню убраны вместе с окном, а не оставлены финализатору
                Assert.IsTrue(tray_disposed, close);
                Assert.IsTrue(Get<ContextMenuStrip>("contextMenuStripTray").IsDisposed, close);
            }
        }
    }
}
