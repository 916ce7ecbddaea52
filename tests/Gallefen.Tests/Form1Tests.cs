/*
 * Tests Form1 against a keys file in the program folder and against the process-wide hotkey table.
 * The static constructor writes the file before any form reads it. HotkeyForm exposes WndProc so
 * that a hotkey message (0x312, WM_HOTKEY) can be delivered directly. The checks cover loading and
 * saving keys, a save to a locked file throwing, the hotkey being held exclusively while the form
 * is open, restoring a hidden form, and releasing the combination on close.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Gallefen.Apps;
using Gallefen.Apps.Marketing.Tencent;
using Xunit;

namespace Gallefen.Tests
{
    public class Form1Tests
    {
        private static readonly string KeysFile = AppDomain.CurrentDomain.BaseDirectory + "carlocalsearchkeyequal.txt";

        // ArgsContent reads its file once per process, so the file is laid before any form is made.
        static Form1Tests()
        {
            // The test expects exactly these two items from two CRLF-ended lines.
            File.WriteAllText(KeysFile, "alpha\r\nbeta\r\n");
        }

        /// <summary>
        /// The subclass exists only to reach the protected WndProc.
        /// </summary>
        private class HotkeyForm : Form1
        {
            public void Send(Message m)
            {
                this.WndProc(ref m);
            }
        }

        [Fact]
        public void SearchKeysAreShownAndSaved()
        {
            var form = new Form1();
            // The form is shown because PerformClick does nothing on a button that cannot be
            // selected.
            form.Show();
            Assert.Equal(new[] { "alpha", "beta" }, form.keysBox.Lines);

            form.keysBox.Lines = new[] { "gamma", "delta", "epsilon" };
            // Runs saveButton_Click, which replaces the list and writes the file.
            form.saveButton.PerformClick();
            form.Close();

            Assert.Equal(new[] { "gamma", "delta", "epsilon" }, File.ReadAllLines(KeysFile));

            // A file that cannot be written is reported, not taken as saved.
            using (File.Open(KeysFile, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.Throws<IOException>(() => ArgsContent.Instance.Save());
        }

        [Fact]
        public void HotkeyBringsTheFormBackUntilItCloses()
        {
            var form = new HotkeyForm();
            form.Show();
            var id = form.hotkeyId;
            Assert.NotEqual(0, id);
            // While the form holds Control+Alt+F, a second registration returns 0. The null
            // callback is never used because the registration fails.
            Assert.Equal(0, Hotkey.Register(IntPtr.Zero, HotKeyModifiers.Control | HotKeyModifiers.Alt, Keys.F, null));

            form.Hide();
            // The message's wParam carries the id, and WndProc routes it to OnHotKey, which shows
            // the hidden form.
            form.Send(Message.Create(form.Handle, 0x312, (IntPtr)id, IntPtr.Zero));
            Assert.True(form.Visible);

            form.Close();
            // A disposed form would throw if its callback were still answered.
            Hotkey.ProcessHotKey(Message.Create(IntPtr.Zero, 0x312, (IntPtr)id, IntPtr.Zero));
            // Close has released the combination, so this registration succeeds. Unregistering it
            // keeps the table empty for later tests.
            var again = Hotkey.Register(IntPtr.Zero, HotKeyModifiers.Control | HotKeyModifiers.Alt, Keys.F, null);
            Assert.NotEqual(0, again);
            Hotkey.Unregister(again);
        }
    }
}
