// Stand-in for Logger of the maker's management library, which is not part of this program: appends
// time-stamped lines to Gallefen.log in the program folder.
using System;
using System.IO;

namespace Gallefen.Apps.Management
{
    internal class Logger
    {
        private static Logger _Instance;

        public void Write(string message)
        {
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Gallefen.log",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }

        public static Logger Instance
        {
            get
            {
                if (null == _Instance)
                    _Instance = new Logger();
                return _Instance;
            }
        }
    }
}
