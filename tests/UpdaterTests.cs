/*
 * Tests message lookup, extraction through Zip.Uncompress, and the whole program run as a separate
 * process. Each test works in fresh folders under the temp path, and MakeZip builds a two-entry
 * archive whose texts the assertions compare.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using Xunit;

namespace LiveUpdater
{
    public class UpdaterTests
    {
        /// <summary>
        /// A new GUID-named folder per call keeps tests from seeing each other's files.
        /// </summary>
        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// 在临时文件夹中创建zip: a.txt 与 sub/b.txt
        /// </summary>
        private static string MakeZip()
        {
            string zipFile = Path.Combine(NewDir(), "update.zip");
            using (ZipArchive zip = ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                // The slash makes sub/b.txt a nested entry, so extraction must also create the sub
                // folder.
                foreach (string name in new[] { "a.txt", "sub/b.txt" })
                {
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
                    {
                        writer.Write("content of " + name);
                    }
                }
            }
            return zipFile;
        }

        [Fact]
        public void GetMessageReadsResources()
        {
            Assert.Equal("Update succeeded.", MessageManager.GetMessage("UpdateSucceeded"));
            // An unknown key yields an empty string, not null or an exception.
            Assert.Equal(string.Empty, MessageManager.GetMessage("NoSuchMessage"));
        }

        [Fact]
        public void UncompressToDirPath()
        {
            string dirPath = Path.Combine(NewDir(), "app");
            Assert.True(Zip.Uncompress(MakeZip(), dirPath));
            Assert.Equal("content of a.txt", File.ReadAllText(Path.Combine(dirPath, "a.txt")));
            Assert.Equal("content of sub/b.txt", File.ReadAllText(Path.Combine(dirPath, "sub", "b.txt")));
        }

        [Fact]
        public void UncompressBesideZip()
        {
            string zipFile = MakeZip();
            // With no target folder, extraction goes beside the zip into a folder named after the
            // file without its extension: update.zip gives update.
            Assert.True(Zip.Uncompress(zipFile));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(zipFile), "update", "sub", "b.txt")));
        }

        [Fact]
        public void UncompressMissingZipFails()
        {
            Assert.False(Zip.Uncompress(Path.Combine(NewDir(), "none.zip"), NewDir()));
        }

        [Fact]
        public void ProgramUnpacksItsArgument()
        {
            string dirPath = Path.Combine(NewDir(), "app");
            // The program takes one argument: Base64 of the UTF-8 text ZipFile=...&DirPath=...
            string arg = Convert.ToBase64String(Encoding.UTF8.GetBytes("ZipFile=" + MakeZip() + "&DirPath=" + dirPath));
            string file = Path.Combine(dirPath, "sub", "b.txt");
            // HOME points at a temp folder holding a second package in an update folder, which the
            // run is expected to extract into a folder named after it.
            string home = NewDir();
            string update = Path.Combine(home, "Telveria", "Telveria Cal", "Update");
            Directory.CreateDirectory(update);
            File.Copy(MakeZip(), Path.Combine(update, "UpdatePackageInfo.zip"));
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveUpdater.exe") + "\" " + arg) { UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = home;
            using (Process process = Process.Start(info))
            {
                try
                {
                    // Polls every 100 ms, at most 300 times (about 30 seconds), until b.txt exists
                    // and is non-empty.
                    for (int i = 0; i < 300 && !(File.Exists(file) && new FileInfo(file).Length > 0); i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Equal("content of sub/b.txt", File.ReadAllText(file));
                    Assert.True(File.Exists(Path.Combine(update, "UpdatePackageInfo", "a.txt")));
                }
                finally
                {
                    // The window stays open after updating, so the process is killed even when an
                    // assertion fails.
                    process.Kill();
                }
            }
        }
    }
}
