/*
 * xUnit tests for OrbitApp: course file parsing, refusal of configs that do not verify, skipping
 * disc roots without a matching course file, activation checks and their registry storage, the
 * device id's checksum, course-select buttons, the wait form and the logger. Several tests touch
 * real shared state (the current user's registry, temp folders, an environment variable and
 * Logger's static fields), so a failed test can leave traces. The wait-form test builds FormCourse
 * without its constructor and drives its private methods by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using OrbitApp;
using OrbitApp.Forms;
using OrbitApp.Misc;
using Xunit;

namespace Tests
{
    public class OrbitAppTests
    {
        /// <summary>
        /// Course text whose lines end in CRLF; each test appends its own last line, and the
        /// refusal test also swaps CRLF for LF.
        /// </summary>
        private const string Config = "Id: 1234-0001\r\nName: Book one\r\nL1.mp4: Lesson one\r\nL2.mp4: Lesson two\r\n";

        [Fact]
        public void CourseFileIsParsedIntoIdNameAndLessons()
        {
            // The appended last line stands where a signature goes; these asserts look only at the
            // header and at the "file: title" lesson lines.
            var course = new Course(Config + "c2lnbmF0dXJl", "book.ebook");

            Assert.Equal("1234-0001", course.Id);
            Assert.Equal("Book one", course.Name);
            Assert.Equal(new[] { "L1.mp4", "L2.mp4" }, course.Lessons.Select(l => l.FileName));
            Assert.Equal(new[] { "Lesson one", "Lesson two" }, course.Lessons.Select(l => l.Name));
        }

        [Fact]
        public void ConfigThatDoesNotVerifyIsRefused()
        {
            App.Init();
            // Each config below ends in a line that cannot verify, either this base64 text or
            // plain words; the first case also uses LF line endings.
            var wrongSignature = Convert.ToBase64String(new byte[48]);

            Assert.False(App.IsValidCourseConfig(Config.Replace("\r\n", "\n") + wrongSignature));
            Assert.False(App.IsValidCourseConfig(Config + "unsigned line"));
            Assert.False(App.IsValidCourseConfig(Config + wrongSignature));
        }

        [Fact]
        public void DiscRootWithoutMatchingCourseFileIsSkipped()
        {
            // Ends in a separator so root plus a file name forms a path, as with a drive root.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            // An empty .ebook with a random name; AddCourse must add nothing rather than throw.
            File.WriteAllText(root + Guid.NewGuid().ToString("N") + ".ebook", "");
            var courses = new List<Course>();

            App.AddCourse(root, ref courses);

            Assert.Empty(courses);
            Directory.Delete(root, true);
        }

        [Fact]
        public void ActivationCheckRefusesNonNumericAndWrongCodes()
        {
            // The machine's real device id and a well-formed 16-character serial are used, so only
            // the codes make the check fail: one has letters, the other a wrong value.
            string deviceId = Device.DeviceId();

            Assert.False(License.IsValidCode("12ab34", deviceId, "1234000000000001"));
            Assert.False(License.IsValidCode("123456789", deviceId, "1234000000000001"));
        }

        [Fact]
        public void ActivationIsStoredUnderProductIdAsSerialAndCode()
        {
            // Stored under HKCU\SOFTWARE\Lanveria with the serial's first four characters, "T999",
            // as value name; reading back gives serial then code, "T999000000000001" +
            // "987654321". The finally block deletes the value even if the assert fails.
            App.WriteActivationCodeToRegistry("T999000000000001", "987654321");
            try
            {
                Assert.Equal("T999000000000001987654321", App.ReadActivationCodeFromRegistry("T999"));
            }
            finally
            {
                Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Lanveria", true).DeleteValue("T999");
            }
            Assert.Null(App.ReadActivationCodeFromRegistry("T999"));
        }

        [Fact]
        public void DeviceIdIsTwelveDigitsEndingInTheSumOfTheFirstTen()
        {
            string id = Device.DeviceId();

            // The last two digits are the sum of the first ten: for 1234567890 the sum is 45,
            // giving 123456789045; a sum under ten appears with a leading zero, such as "05",
            // which int.Parse reads as 5.
            Assert.Matches("^[0-9]{12}$", id);
            Assert.Equal(id.Take(10).Sum(c => c - '0'), int.Parse(id.Substring(10)));
        }

        [Fact]
        public void CourseSelectMakesOneButtonPerCourse()
        {
            var courses = new[]
            {
                new Course(Config + "x", "a.ebook"),
                new Course(Config.Replace("Book one", "Book two") + "x", "b.ebook")
            };

            using (var form = new FormCourseSelect(courses))
            {
                // The form holds one VerticalFlowPanel whose buttons show course names in order
                // and carry each Course in Tag.
                var buttons = form.Controls.OfType<VerticalFlowPanel>().Single().Controls.OfType<Button>().ToArray();
                Assert.Equal(new[] { "Book one", "Book two" }, buttons.Select(b => b.Text));
                Assert.Same(courses[1], buttons[1].Tag);
            }
        }

        [Fact]
        public void WaitFormIsHiddenWhenTheSearchEndsBeforeItHasOpened()
        {
            // The constructor is skipped; only the fields ShowWait and HideWait use are set, and
            // formWaitShown only if that field exists.
            var form = (FormCourse)FormatterServices.GetUninitializedObject(typeof(FormCourse));
            var wait = new FormWait();
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(FormCourse).GetField("formWait", flags).SetValue(form, wait);
            typeof(FormCourse).GetField("formWaitShown", flags)?.SetValue(form, new ManualResetEvent(false));

            typeof(FormCourse).GetMethod("ShowWait", flags).Invoke(form, null);
            typeof(FormCourse).GetMethod("HideWait", flags).Invoke(form, null);

            // HideWait called straight after ShowWait must leave the wait form hidden even though
            // it never finished opening.
            Assert.False(wait.Visible);
        }

        [Fact]
        public void LoggerWritesOnlyWhenEnabledByEnvironment()
        {
            // The variable is set before the first write; setting Logger.Enable to false
            // afterwards must stop later lines.
            Environment.SetEnvironmentVariable("ORBIT_LOG_ENABLE", "YES");
            Logger.FileName = Path.GetTempFileName();

            Logger.WriteLine("first");
            Logger.Enable = false;
            Logger.WriteLine("second");

            string log = File.ReadAllText(Logger.FileName);
            Assert.Contains("first", log);
            Assert.DoesNotContain("second", log);
            File.Delete(Logger.FileName);
        }
    }
}
