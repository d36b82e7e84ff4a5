/*
 * Tests Program's static helpers and its entry point directly. The tests set shared static fields
 * (language, dictionary, file paths, program path), and some start real windows, so the assembly
 * attribute turns off xUnit's parallel runs and these tests and the window tests run one at a
 * time. Each test sets the statics it relies on before it calls the helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxneZa.Tests
{
    public class ProgramTests
    {
        // A part count other than nine, or a non-numeric first part, ends Main quietly.
        [Theory]
        [InlineData("0￡licence￡user￡pwd￡serial￡version￡type￡path")]
        [InlineData("en￡licence￡user￡pwd￡serial￡version￡type￡path￡COM3")]
        public void MainWithoutNineNumericPartsOpensNoWindow(string argument)
        {
            // The entry point is called directly, without Launcher, because no serial events are
            // needed. It must return within 10 seconds and leave no form open.
            var main = new Thread(() => typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new[] { argument } }));
            main.IsBackground = true;
            main.Start();
            Assert.True(main.Join(10000));
            Assert.Empty(Application.OpenForms);
        }

        // Language 0 looks the text up under its normalised key; others return it as is.
        [Fact]
        public void TranslationGoesThroughTheDictionaryOnlyForLanguageZero()
        {
            Program.LanguageDictionary = new Dictionary<string, string> { { "SAVE FILE", "保存文件" } };
            Program._nLanguage = 0;
            // "  Save File:?" is expected to normalise to "SAVE FILE": spaces trimmed, letters
            // uppercased, ':' and '?' dropped. "Load" has no entry and comes back as it is.
            Assert.Equal("保存文件", Program.GetTranslationOf("  Save File:?"));
            Assert.Equal("Load", Program.GetTranslationOf("Load"));
            Program._nLanguage = 1;
            Assert.Equal("  Save File:?", Program.GetTranslationOf("  Save File:?"));
            // Reset to 0 because the next test translates without setting the language itself.
            Program._nLanguage = 0;
        }

        [Fact]
        public void SetLanguageOfReplacesTextInsideItsSpacesChildrenIncluded()
        {
            Program.LanguageDictionary = new Dictionary<string, string> { { "SAVE", "保存" } };
            var form = new Form();
            var panel = new Panel();
            var label = new Label { Text = " save: " };
            panel.Controls.Add(label);
            form.Controls.Add(panel);
            // The label sits inside a panel, so children are reached too. " save: " becomes " 保存
            // ": the spaces around the text stay, ':' is dropped and the inner text is replaced.
            Program.SetLanguageOf(form);
            Assert.Equal(" 保存 ", label.Text);
        }

        // The firmware files on the three paths set at start.
        [Fact]
        public void FirmwareFilesAreFoundReadAndDeleted()
        {
            string folder = FirmwareWindowTests.TempFolder();
            Program.strIAPFile = Path.Combine(folder, "IAP.bin");
            Program.strAPPFile = Path.Combine(folder, "APP.bin");
            Program.strFirmwareFile = Path.Combine(folder, "ver.ini");
            // With no files the check is false and the version is empty; after only APP.bin is
            // written the check is true, so one image is enough.
            Assert.False(Program.CheckBinFile());
            Assert.Equal("", Program.ReadFirmwareVer());
            File.WriteAllText(Program.strAPPFile, "app");
            Assert.True(Program.CheckBinFile());
            File.WriteAllText(Program.strIAPFile, "iap");
            File.WriteAllText(Program.strFirmwareFile, "V2.1\nbuild 7\n");
            // Only the first line of ver.ini is expected back.
            Assert.Equal("V2.1", Program.ReadFirmwareVer());
            Program.DeleteBinFile();
            // All three files, ver.ini included, are expected gone; GetFiles lists no folders, so
            // the bin subfolder does not count.
            Assert.Empty(Directory.GetFiles(folder));
        }

        // RunMainApp starts what stands at AppMainPath, and nothing when it is missing.
        [Fact]
        public void RunMainAppStartsTheMainProgramWhenItExists()
        {
            string folder = FirmwareWindowTests.TempFolder();
            string mark = Path.Combine(folder, "started");
            Program._strProgramPath = folder;
            // With no main program in the folder, this call must start nothing and not throw.
            Program.RunMainApp();
            string main = Path.Combine(folder, "SECCode.exe");
            // A shell script that creates the mark file, made executable so it can run on Linux.
            // The 500 ms wait shows that the earlier call started nothing.
            File.WriteAllText(main, "#!/bin/sh\ntouch " + mark + "\n");
            Process.Start(new ProcessStartInfo("chmod", "+x " + main) { UseShellExecute = false }).WaitForExit();
            Thread.Sleep(500);
            Assert.False(File.Exists(mark));
            Program.RunMainApp();
            // Polls up to 50 × 100 ms, about 5 seconds, for the started script to create the mark.
            for (int i = 0; i < 50 && !File.Exists(mark); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(mark));
        }

        // The upgrade package helpers.
        [Fact]
        public void FileHelpersHashAndReadFilesAndGiveEmptyTextForMissingOnes()
        {
            string folder = FirmwareWindowTests.TempFolder();
            string file = Path.Combine(folder, "List.txt");
            File.WriteAllText(file, "abc");
            // The expected value is the well-known SHA-1 of "abc", as lowercase hex.
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", PublicClass.ComputeSHA1(file));
            File.WriteAllText(file, "one\r\ntwo\nthree");
            // Both "\r\n" and "\n" line breaks are expected to be removed.
            Assert.Equal("onetwothree", PublicClass.ReadTxtFile(file));
            Assert.Equal("", PublicClass.ComputeSHA1(file + ".missing"));
            Assert.Equal("", PublicClass.ReadTxtFile(file + ".missing"));
        }

        [Fact]
        public void UpgradeFileCheckRefusesWithoutFolderOrAuthorisation()
        {
            string folder = FirmwareWindowTests.TempFolder();
            Program._strGetDirectoryName = folder;
            // The check looks in the folder set just above; it is expected to refuse both an empty
            // folder and one that has only a cut subfolder.
            Assert.False(PublicClass.CheckedUpgradeFile());
            Directory.CreateDirectory(Path.Combine(folder, "cut"));
            Assert.False(PublicClass.CheckedUpgradeFile());
        }
    }
}
