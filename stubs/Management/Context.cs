// Stand-in for Context of the maker's management library, which is not part of this program: only the
// single-instance check that Main calls.
using System.Threading;

namespace Gallefen.Apps.Management
{
    internal class Context
    {
        private static Context _Instance;
        private Mutex _mutex;

        /// <summary>
        /// Holds a named mutex for the life of the process; false when the name is already held.
        /// Under Mono a named mutex is seen only inside one process.
        /// </summary>
        public bool IsStartApplication(string name)
        {
            bool createdNew;
            var mutex = new Mutex(true, name, out createdNew);
            if (!createdNew)
            {
                mutex.Dispose();
                return false;
            }
            this._mutex = mutex;
            return true;
        }

        public static Context Instance
        {
            get
            {
                if (null == _Instance)
                    _Instance = new Context();
                return _Instance;
            }
        }
    }
}
