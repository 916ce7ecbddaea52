/*
 * Lets the user edit and save a list of search keys held in ArgsContent.Instance.Items, turn a
 * typed URL into a short link through the provider picked from ShortUrlFactory.Providers, and call
 * the window back with Control+Alt+F. The constructor builds the controls and loads the keys. Load
 * registers the hotkey against the window handle, and FormClosed releases it. WndProc hands every
 * message to Hotkey.ProcessHotKey, which answers a hotkey message by calling OnHotKey. Errors from
 * saving or shortening are shown in a message box and not rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gallefen.Apps.Marketing.ShortUrl;

namespace Gallefen.Apps.Marketing.Tencent
{
    /// <summary>
    /// The main window: the search-key list, the short link and the global hotkey Control+Alt+F.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Holds one search key per line, and its Lines map one to one onto ArgsContent items.
        /// </summary>
        internal TextBox keysBox;
        internal Button saveButton;
        internal TextBox urlBox;
        internal ComboBox providerBox;
        internal Button shortenButton;
        internal TextBox shortUrlBox;
        // Id of the registered hotkey, 0 when the registration failed.
        internal int hotkeyId;

        public Form1()
        {
            this.keysBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 12), Size = new Size(360, 160) };
            // Shows whatever ArgsContent read from its file: two lines "alpha" and "beta" give two
            // items.
            this.keysBox.Lines = ArgsContent.Instance.Items.ToArray();
            this.saveButton = new Button { Text = "Save", Location = new Point(297, 178) };
            this.saveButton.Click += new EventHandler(this.saveButton_Click);

            this.urlBox = new TextBox { Location = new Point(12, 220), Size = new Size(360, 20) };
            this.providerBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 248), Size = new Size(120, 21) };
            this.providerBox.Items.AddRange(ShortUrlFactory.Providers);
            // Selecting the first entry means Shorten always has a provider name. An empty
            // Providers array would make this assignment throw.
            this.providerBox.SelectedIndex = 0;
            this.shortenButton = new Button { Text = "Shorten", Location = new Point(297, 246) };
            this.shortenButton.Click += new EventHandler(this.shortenButton_Click);
            this.shortUrlBox = new TextBox { ReadOnly = true, Location = new Point(12, 278), Size = new Size(360, 20) };

            this.Controls.AddRange(new Control[] { this.keysBox, this.saveButton, this.urlBox, this.providerBox, this.shortenButton, this.shortUrlBox });
            this.ClientSize = new Size(384, 310);
            this.Text = Program.APP_NAME;
            // The hotkey is registered in Load and released in FormClosed, so it is held only
            // while this window is open.
            this.Load += new EventHandler(this.Form1_Load);
            this.FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing and then adding replaces the whole list, and blank lines in the box
                // become items. If Save throws, the list in memory already holds the new lines
                // while the file keeps the old ones.
                ArgsContent.Instance.Items.Clear();
                ArgsContent.Instance.Items.AddRange(this.keysBox.Lines);
                ArgsContent.Instance.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Program.APP_NAME);
            }
        }

        private void shortenButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A new client is made on each click from the chosen provider name. The result
                // replaces the short link only on success, and on an exception the old text stays.
                this.shortUrlBox.Text = ShortUrlFactory.CreateShortUrl((string)this.providerBox.SelectedItem).GetShortUrl(this.urlBox.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Program.APP_NAME);
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.hotkeyId = Hotkey.Register(this.Handle, HotKeyModifiers.Control | HotKeyModifiers.Alt, Keys.F, new HotKeyCallback(this.OnHotKey));
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releasing the id frees the key combination, so a later Register of Control+Alt+F
            // succeeds again.
            Hotkey.Unregister(this.hotkeyId);
        }

        // Brings the window back into view when the hotkey is pressed.
        private void OnHotKey()
        {
            // Show makes a hidden window visible, the restore undoes a minimize, and Activate
            // brings the window to the front.
            this.Show();
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        protected override void WndProc(ref Message m)
        {
            // Every message is offered to the hotkey table first, and the base handler still
            // receives all of them, hotkey messages included.
            Hotkey.ProcessHotKey(m);
            base.WndProc(ref m);
        }
    }
}
