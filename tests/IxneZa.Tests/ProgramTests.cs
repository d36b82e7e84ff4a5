using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxneZa.Tests
{
    public class ProgramTests
    {
        // Job 1: a part count other than nine, or a non-numeric first part, ends Main quietly.
        [Theory]
        [InlineData("0￡licence￡user￡pwd￡serial￡version￡type￡path")]
        [InlineData("en￡licence￡user￡pwd￡serial￡version￡type￡path￡COM3")]
        public void MainWithoutNineNumericPartsOpensNoWindow(string argument)
        {
            var main = new Thread(() => typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new[] { argument } }));
            main.IsBackground = true;
            main.Start();
            Assert.True(main.Join(10000));
            Assert.Empty(Application.OpenForms);
        }
    }
}
