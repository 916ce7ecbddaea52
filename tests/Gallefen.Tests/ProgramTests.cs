using System.Reflection;
using System.Windows.Forms;
using Gallefen.Apps;
using Xunit;

// The tests share the process-wide lists, the hotkey table and Windows Forms, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gallefen.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainStopsAtTheRefusedLicenceWithoutOpeningAForm()
        {
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Empty(Application.OpenForms);
        }
    }
}
