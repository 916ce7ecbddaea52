// Stand-in for the licence server of the maker's management library, which is not part of this program.
// It always refuses: LicenseView says so on standard error and in the log, and returns false.
using System;

namespace Gallefen.Apps.Management
{
    internal class LicenseContext
    {
        private static LicenseContext _Instance;

        public string AppCode { get; set; }

        public bool LicenseView(int mode)
        {
            var line = "The licence for app " + this.AppCode + " was refused: there is no licence server here.";
            Console.Error.WriteLine(line);
            Logger.Instance.Write(line);
            return false;
        }

        public static LicenseContext Instance
        {
            get
            {
                if (null == _Instance)
                    _Instance = new LicenseContext();
                return _Instance;
            }
        }
    }
}
