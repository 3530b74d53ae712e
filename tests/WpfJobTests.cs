/*
 * xUnit tests for WpfJob's static helpers: dated backup copies trimmed to a count, loading a
 * file's assembly plus every DLL in a folder, and setting the thread's cultures. xUnit makes a new
 * instance per test, so each test gets its own temp folder, created in the constructor and deleted
 * with its contents in Dispose.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using Telsadex.Ebook.Interop;
using Xunit;

namespace Tests
{
    public class WpfJobTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public WpfJobTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void BackupIsCopiedUnderADatedNameOnceASecondAndTrimmedOldestFirst()
        {
            string source = Path.Combine(folder, "book.db");
            string backups = Path.Combine(folder, "backups");
            Directory.CreateDirectory(backups);
            // Two older backups whose names sort by date, so the 2020 one is the oldest.
            File.WriteAllText(Path.Combine(backups, "book.db.2020-01-01--10-00.backup"), "old");
            File.WriteAllText(Path.Combine(backups, "book.db.2021-01-01--10-00.backup"), "older than now");
            File.WriteAllText(source, "first");
            // Waits until the start of the next second so both calls below fall in the same
            // second; the second call then finds the dated name taken and copies nothing, which is
            // why the newest backup still holds "first".
            Thread.Sleep(1000 - DateTime.Now.Millisecond);

            // With a limit of 2 there are three backups after this call (2020, 2021 and the new
            // one), so the 2020 one is removed.
            WpfJob.BackupFile(source, backups, 2);
            File.WriteAllText(source, "second");
            WpfJob.BackupFile(source, backups, 2);

            string[] names = Directory.GetFiles(backups).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(2, names.Length);
            Assert.Equal("book.db.2021-01-01--10-00.backup", names[0]);
            // New names carry the date and time down to seconds, unlike the older minute-only
            // names.
            Assert.Matches(@"^book\.db\.\d{4}-\d\d-\d\d--\d\d-\d\d-\d\d\.backup$", names[1]);
            Assert.Equal("first", File.ReadAllText(Path.Combine(backups, names[1])));
        }

        [Fact]
        public void BackupOfAMissingSourceDoesNothing()
        {
            string backups = Path.Combine(folder, "backups");

            // A missing source must not even create the backup folder.
            WpfJob.BackupFile(Path.Combine(folder, "missing.db"), backups, 1);

            Assert.False(Directory.Exists(backups));
        }

        private string EmitAssembly(string directory, string name)
        {
            // Writes an empty assembly DLL with the given name to disk; Save access exists only on
            // .NET Framework.
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, directory);
            builder.DefineDynamicModule(name, name + ".dll");
            builder.Save(name + ".dll");
            return Path.Combine(directory, name + ".dll");
        }

        [Fact]
        public void LoadAssembliesLoadsTheFileAndEveryDllOfTheFolder()
        {
            // Unique names keep assemblies loaded by earlier runs in this AppDomain from
            // satisfying the asserts.
            string id = Guid.NewGuid().ToString("N");
            string plugins = Path.Combine(folder, "plugins");
            Directory.CreateDirectory(plugins);
            string file = EmitAssembly(folder, "File" + id);
            EmitAssembly(plugins, "A" + id);
            EmitAssembly(plugins, "B" + id);

            WpfJob.LoadAssemblies(file, plugins);
            // A missing file and folder must be ignored without throwing.
            WpfJob.LoadAssemblies(Path.Combine(folder, "missing.dll"), Path.Combine(folder, "missing"));

            var loaded = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name).ToList();
            Assert.Contains("File" + id, loaded);
            Assert.Contains("A" + id, loaded);
            Assert.Contains("B" + id, loaded);
        }

        [Fact]
        public void SetCulturesChangesTheThreadsCultures()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The first argument sets CurrentCulture and the second CurrentUICulture; both are
                // restored in finally because they stay on the thread after the test.
                WpfJob.SetCultures("fa-IR", "de-DE");

                Assert.Equal("fa-IR", Thread.CurrentThread.CurrentCulture.Name);
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }
    }
}
