namespace Gallefen.Apps
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// This is a process-wide list of text lines, stored one line per item in a file in the program
    /// folder.
    /// </summary>
    public class ArgsContent
    {
        private static ArgsContent _Instance;
        private List<string> _items;
        private string _filename;

        /// <summary>
        /// The file is loaded once, on the first access to Instance. A missing file leaves the list
        /// empty; any other read failure is thrown to the caller, and the next access tries again.
        /// </summary>
        private ArgsContent()
        {
            this._filename = AppDomain.CurrentDomain.BaseDirectory + "carlocalsearchkeyequal.txt";

            this._items = new List<string>();
            this.ReadFile(this._filename);
        }

        public List<string> Items
        {
            get { return this._items; }
        }

        public void Save()
        {
            this.ToFile(this._filename);
        }

        private void ReadFile(string filename)
        {
            try
            {
                using (var streamReader = new StreamReader(filename, Encoding.Default))
                {
                    // Splitting on "\n" and stripping "\r" reads both LF and CRLF files. Only the
                    // empty segments between two adjacent "\n" are dropped, so a blank CRLF line
                    // is kept as an empty item.
                    var lines = streamReader.ReadToEnd().Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    for (var i = 0; i < lines.Length; ++i)
                    {
                        this._items.Add(lines[i].Replace("\r", ""));
                    }
                }
            }
            catch (FileNotFoundException)
            {
            }
        }

        private void ToFile(string filename)
        {
            var directoryName = Path.GetDirectoryName(filename);
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            // The file is opened with false, so the whole file is replaced. It uses the same
            // Encoding.Default as ReadFile. Failures are thrown to the caller of Save.
            using (var streamWriter = new StreamWriter(filename, false, Encoding.Default))
            {
                foreach (var item in this._items)
                {
                    streamWriter.WriteLine(item.Replace("\r", ""));
                }
            }
        }

        /// <summary>
        /// The instance is created on first use, and every later call returns that same list.
        /// </summary>
        public static ArgsContent Instance
        {
            get
            {
                if (null == _Instance)
                    _Instance = new ArgsContent();
                return _Instance;
            }
        }
    }
}
