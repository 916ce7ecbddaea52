// Stand-in for UpdateContext of the maker's management library, which is not part of this program.
// There is no update service here: UpdateView only logs that no update was checked.
namespace Gallefen.Apps.Management
{
    internal class UpdateContext
    {
        private static UpdateContext _Instance;

        public string AppCode { get; set; }

        public void UpdateView()
        {
            Logger.Instance.Write("No update service here; no update was checked for app " + this.AppCode + ".");
        }

        public static UpdateContext Instance
        {
            get
            {
                if (null == _Instance)
                    _Instance = new UpdateContext();
                return _Instance;
            }
        }
    }
}
