/*
 * Drives the firmware window end to end. Each test makes a temporary folder with a bin subfolder
 * and may put images there. Most tests then start a DeviceLine, which links a pseudo-terminal at a
 * made-up port name to the device program. The program itself runs through Launcher.Main on a
 * background thread, with a nine-part argument naming that folder and port. WaitForWindow polls
 * until the form can be used; every read and click then goes through form.Invoke, because the form
 * lives on the program's thread. Fields are reached by name through reflection, and each test ends
 * by requiring the program thread to finish within a time limit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxneZa.Stubs;
using Xunit;

namespace IxneZa.Tests
{
    public class FirmwareWindowTests
    {
        // Program Now uploads both images to the device stand-in, then the program ends.
        [Fact]
        public void ProgramNowUploadsBothImagesAndEnds()
        {
            string folder = TempFolder();
            byte[] iap = Image(300, 1), app = Image(400, 2);
            File.WriteAllBytes(Path.Combine(folder, "bin", "IAP.bin"), iap);
            File.WriteAllBytes(Path.Combine(folder, "bin", "APP.bin"), app);
            // The device and the program use the same port name; disposing the DeviceLine ends
            // socat and removes the link.
            using (new DeviceLine("/dev/ttyUSB91", folder))
            {
                Thread main = Start(folder, "/dev/ttyUSB91");
                // "Close Port" on the button means the window opened the port while it loaded.
                Form form = WaitForWindow();
                Assert.Equal("Close Port", Text(form, "btnOpenProt"));
                // Worked page counts for the 256-byte pages named in the next test: 300 = 256 + 44
                // and 400 = 256 + 144, so each image takes two pages.
                Assert.Equal(new[] { "2", "300", "2", "400" }, new[] { Text(form, "lbIAPPageSize"), Text(form, "lbIAPSize"), Text(form, "lbAppPageSize"), Text(form, "lbAppSize") });
                ProgressBar progress = Field<ProgressBar>(form, "ProgressBar");
                ListBox blocks = Field<ListBox>(form, "MessageList");
                // The click has to run on the form's thread; the test thread then only waits for
                // the program to end.
                form.Invoke((Action)(() => Field<Button>(form, "btnProgramNow").PerformClick()));

                // Up to 60 seconds for both uploads, after which the program is expected to end
                // without further input.
                Assert.True(main.Join(60000));
                // The device writes what it receives into the top folder, not bin, so these files
                // hold exactly what arrived over the line.
                Assert.Equal(iap, File.ReadAllBytes(Path.Combine(folder, "IAP.bin")));
                Assert.Equal(app, File.ReadAllBytes(Path.Combine(folder, "APP.bin")));
                // Both source images in bin are expected to be deleted once the upload is done.
                Assert.False(File.Exists(Path.Combine(folder, "bin", "IAP.bin")) || File.Exists(Path.Combine(folder, "bin", "APP.bin")));
                // Four entries, as many as the two page counts of 2 shown on the labels added
                // together.
                Assert.Equal(4, blocks.Items.Count);
                Assert.Equal(progress.Maximum, progress.Value);
            }
        }

        // Only IAP.bin is there; a size that is a multiple of 256 makes no extra page.
        [Fact]
        public void WindowShowsTheImageThatIsThereAndLeavesTheOtherLabels()
        {
            string folder = TempFolder();
            // 512 is exactly 2 × 256, so the expected page count is 2, with no third page for a
            // remainder.
            File.WriteAllBytes(Path.Combine(folder, "bin", "IAP.bin"), Image(512, 3));
            using (new DeviceLine("/dev/ttyUSB92", folder))
            {
                Thread main = Start(folder, "/dev/ttyUSB92");
                Form form = WaitForWindow();
                // No APP.bin exists, so the APP labels are expected to keep "xxxx" and the APP
                // path to stay empty.
                Assert.Equal(new[] { "2", "512", "xxxx", "xxxx", "" }, new[] { Text(form, "lbIAPPageSize"), Text(form, "lbIAPSize"), Text(form, "lbAppPageSize"), Text(form, "lbAppSize"), Text(form, "txtAPPPath") });
                form.Invoke((Action)(() => Field<Button>(form, "btnClose").PerformClick()));
                Assert.True(main.Join(10000));
            }
        }

        // The port opens at start, six clicks on the title show Open/Close Port and PX,
        // which toggle the port, and Close ends the program.
        [Fact]
        public void TitleClicksShowThePortButtonThatTogglesThePortAndCloseEnds()
        {
            string folder = TempFolder();
            using (new DeviceLine("/dev/ttyUSB93", folder))
            {
                Thread main = Start(folder, "/dev/ttyUSB93");
                Form form = WaitForWindow();
                SerialPort port = Field<SerialPort>(form, "serialPort1");
                Button openPort = Field<Button>(form, "btnOpenProt"), px = Field<Button>(form, "btnPX");
                Assert.True(port.IsOpen);
                Assert.Equal("/dev/ttyUSB93", port.PortName);
                // Label has no PerformClick, so Control's protected OnClick is called by
                // reflection to raise the title's Click.
                MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                for (int i = 1; i <= 6; i++)
                {
                    form.Invoke((Action)(() => click.Invoke(Field<Label>(form, "lblTitle"), new object[] { EventArgs.Empty })));
                    // The buttons must stay hidden after clicks one to five and appear only on the
                    // sixth; Invoke returns the bool boxed, hence the cast.
                    Assert.Equal(i == 6, (bool)form.Invoke((Func<bool>)(() => openPort.Visible && px.Visible)));
                }
                // Each click toggles the port, first closing it and then reopening it, and the
                // button text follows.
                form.Invoke((Action)(() => openPort.PerformClick()));
                Assert.False(port.IsOpen);
                Assert.Equal("Open Port", Text(form, "btnOpenProt"));
                form.Invoke((Action)(() => openPort.PerformClick()));
                Assert.True(port.IsOpen);
                Assert.Equal("Close Port", Text(form, "btnOpenProt"));
                form.Invoke((Action)(() => Field<Button>(form, "btnClose").PerformClick()));
                Assert.True(main.Join(10000));
                Assert.False(port.IsOpen);
            }
        }

        // A remembered port that is missing leaves the port closed; the error goes into the
        // log, and Program Now and PX say that the port is not open instead of writing to it.
        [Fact]
        public void PortThatFailsToOpenIsLoggedAndProgramNowAndPXDoNotWrite()
        {
            string folder = TempFolder();
            File.WriteAllBytes(Path.Combine(folder, "bin", "IAP.bin"), Image(300, 1));
            // No DeviceLine is started, so the test links nothing at /dev/ttyUSB90, and opening
            // the port at load is expected to fail.
            Thread main = Start(folder, "/dev/ttyUSB90");
            Form form = WaitForWindow();
            Assert.False(Field<SerialPort>(form, "serialPort1").IsOpen);
            Assert.NotEqual("", Text(form, "rtxtMessage"));
            form.Invoke((Action)(() => Field<Button>(form, "btnProgramNow").PerformClick()));
            MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // btnPX is still hidden here, and Button.PerformClick does nothing for a control that
            // cannot be selected, so OnClick is called directly.
            form.Invoke((Action)(() => click.Invoke(Field<Button>(form, "btnPX"), new object[] { EventArgs.Empty })));
            // Splitting the log on the not-open message and subtracting one counts its
            // occurrences: one for each of the two clicks.
            Assert.Equal(2, Text(form, "rtxtMessage").Split(new[] { "串口未打开" }, StringSplitOptions.None).Length - 1);
            form.Invoke((Action)(() => Field<Button>(form, "btnClose").PerformClick()));
            Assert.True(main.Join(10000));
        }

        internal static string TempFolder()
        {
            // A random name under the temporary path gives each test its own folder. bin is made
            // at once because the window tests put their images there and check that they are
            // removed from it.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            return folder;
        }

        static byte[] Image(int size, int seed)
        {
            byte[] image = new byte[size];
            // A seeded Random gives the same bytes on every run, so failures repeat.
            new Random(seed).NextBytes(image);
            return image;
        }

        // Starts Program.Main as the launcher does, with the nine-part argument.
        internal static Thread Start(string folder, string port)
        {
            // The parts are separated by ￡: the first is numeric, the folder is the eighth and the
            // port the ninth. A background thread does not keep the test process alive if the
            // program hangs.
            Thread main = new Thread(() => Launcher.Main(new[] { "0￡licence￡user￡pwd￡serial￡version￡type￡" + folder + "￡" + port }));
            main.IsBackground = true;
            main.Start();
            return main;
        }

        // The window has loaded once it has tried to open the port.
        internal static Form WaitForWindow()
        {
            // Up to 300 checks, 100 ms apart, about 30 seconds. The sleep sits in the loop's step,
            // so it runs only after a failed check.
            for (int i = 0; i < 300; i++, Thread.Sleep(100))
            {
                Form form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                // IsHandleCreated is checked first because Text calls form.Invoke, which throws
                // while the form has no handle.
                if (form != null && form.IsHandleCreated && Text(form, "btnOpenProt") != "Open Port")
                {
                    return form;
                }
            }
            throw new TimeoutException("no window");
        }

        internal static T Field<T>(Form form, string name)
        {
            // GetField gives null for a name that does not exist, so a misspelt name fails here
            // with a NullReferenceException; a wrong T fails the cast.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        internal static string Text(Form form, string name)
        {
            return (string)form.Invoke((Func<string>)(() => Field<Control>(form, name).Text));
        }

        // The device stand-in on a pseudo-terminal linked at the port; it writes what it receives into the folder.
        internal class DeviceLine : IDisposable
        {
            readonly Process socat;
            readonly string port;

            public DeviceLine(string port, string folder)
            {
                this.port = port;
                string device = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device.exe");
                // socat creates a pseudo-terminal in raw mode with echo off, so bytes pass
                // unchanged, and links it at the port path. It runs the device program under mono,
                // joined to that terminal, with the folder as its argument.
                socat = Process.Start("socat", "pty,raw,echo=0,link=" + port + " exec:\"mono " + device + " " + folder + "\"");
                // Waits up to 100 × 50 ms, about 5 seconds, for the link to appear; if it never
                // does, the test carries on and fails later.
                for (int i = 0; i < 100 && !File.Exists(port); i++)
                {
                    Thread.Sleep(50);
                }
            }

            public void Dispose()
            {
                // WaitForExit after Kill makes sure socat has ended before the link is deleted;
                // File.Delete does not throw if the link is already gone.
                if (!socat.HasExited)
                {
                    socat.Kill();
                    socat.WaitForExit();
                }
                File.Delete(port);
            }
        }
    }
}
