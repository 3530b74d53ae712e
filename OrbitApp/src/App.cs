/*
 * Holds static helpers for the running application: lazily cached process facts, activation codes
 * kept in the current user's registry, and discovery of courses on attached drives. Init must run
 * before any signature check, because it loads the RSA public key that IsValidCourseConfig relies
 * on. SearchDrives passes each candidate folder to AddCourse. AddCourse picks a player executable
 * or an ebook, finds the matching config text under the app's Courses folder, checks its
 * signature, and adds a Course. A config with a bad signature ends the whole process instead of
 * being skipped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Forms;

namespace OrbitApp
{
    internal static class App
    {
        /// <summary>
        /// Shared by every IsValidCourseConfig call to hash the config body.
        /// </summary>
        private static readonly SHA1 sha1 = SHA1.Create();
        /// <summary>
        /// The key generated here is replaced when Init imports rsaPublicKey, so verification
        /// before Init uses the wrong key.
        /// </summary>
        private static readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(384);

        private static Process process;
        private static FileVersionInfo version;
        private static string directory;
        private static string fileName;

        private static readonly string rsaPublicKey = "<RSAKeyValue><Modulus>ogSzO4Fqk2Qn411ZDfT3VnPneaGVXHx2+iCtWO4E7tAB8j+jaVEvWxSJ29kELhLp</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private static readonly string registryKeyPath = @"SOFTWARE\Lanveria";

        public static Process Process
        {
            // Each of these properties caches its value on first read, without locking.
            get { return process ?? (process = Process.GetCurrentProcess()); }
        }

        public static string FileName
        {
            get { return fileName ?? (fileName = Application.ExecutablePath); }
        }

        public static string Directory
        {
            get { return directory ?? (directory = Path.GetDirectoryName(FileName)); }
        }

        public static FileVersionInfo Version
        {
            get { return version ?? (version = Process.MainModule.FileVersionInfo); }
        }
        public static string WebSite = "http://vendor-site.example";

        public static string DeviceId;

        public static void Init()
        {
            Utils.SetCurrentDirectory();
            Utils.SetEnglishAsDefaultCulture();
            rsa.FromXmlString(rsaPublicKey);

            // Turns off the WinForms check that throws when a control is touched from a thread
            // other than its creator.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        public static string ReadActivationCodeFromRegistry(string productId)
        {
            // OpenSubKey opens the key read-only and returns null when it is absent, which is
            // reported as having no code.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(registryKeyPath);
            if (rk == null)
                return null;

            // The value name is the product id, and the stored value is the serial followed by the
            // code, as written below.
            object value = rk.GetValue(productId, null);
            if (value == null)
                return null;

            return value.ToString();
        }

        public static void WriteActivationCodeToRegistry(string serial, string activationCode)
        {
            // The product id is the first four characters of the serial, so "ABCD1234" gives
            // "ABCD"; a serial shorter than four characters throws ArgumentOutOfRangeException.
            string productId = serial.Substring(0, 4);

            // CreateSubKey opens the key for writing, creating it if needed.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(registryKeyPath);
            rk.SetValue(productId, serial + activationCode, RegistryValueKind.String);
        }

        public static bool IsValidCourseConfig(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;

            if (!text.Contains("\r\n"))
                return false;

            // The body runs up to the last CR and the signature is everything after the last LF.
            // For "a\r\nb\r\nSIG" the body is "a\r\nb" and the signature is "SIG".
            string fileInfo = text.Substring(0, text.LastIndexOf('\r'));
            string signText = text.Substring(text.LastIndexOf('\n') + 1);
            byte[] hashValue = sha1.ComputeHash(Encoding.UTF8.GetBytes(fileInfo));
            try
            {
                // A last line that is not a signature of the key's length throws rather than failing.
                byte[] signedHashValue = Convert.FromBase64String(signText);
                // Checks the Base64 signature against the SHA-1 hash of the UTF-8 body, using the
                // imported public key.
                return rsa.VerifyHash(hashValue, CryptoConfig.MapNameToOID("SHA1"), signedHashValue);
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is IndexOutOfRangeException)
            {
                return false;
            }
        }

        public static Course[] SearchDrives()
        {
            Thread.Sleep(100);
            var courses = new List<Course>();
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                if (!drive.IsReady)
                    continue;

                // The drive root is itself a candidate course folder.
                AddCourse(drive.RootDirectory.FullName, ref courses);

                // RootDirectory.FullName already ends in a separator, so plain concatenation forms
                // a valid path.
                string lanveriaDir = drive.RootDirectory.FullName + "Lanveria";
                if (!System.IO.Directory.Exists(lanveriaDir))
                    continue;

                string[] roots = System.IO.Directory.GetDirectories(lanveriaDir, "*", SearchOption.TopDirectoryOnly);
                foreach (string root in roots)
                {
                    // The trailing backslash is needed because AddCourse and the Get methods build
                    // paths by concatenating onto root.
                    AddCourse(root + @"\", ref courses);
                }
            }

            return courses.ToArray();
        }

        public static string GetEBookFileName(string root)
        {
            if (!System.IO.Directory.Exists(root))
                return null;

            string[] ebooks = System.IO.Directory.GetFiles(root, "*.ebook", SearchOption.TopDirectoryOnly);
            if (ebooks.Length < 1)
                return null;

            // Only the first match is used when several exist.
            return ebooks[0];
        }

        public static string GetAutoRunFileName(string root)
        {
            string extraDir = root + "Extra";
            if (!System.IO.Directory.Exists(extraDir))
                return null;

            string[] exes = System.IO.Directory.GetFiles(extraDir, "*.exe", SearchOption.TopDirectoryOnly);
            if (exes.Length < 1)
                return null;

            return exes[0];
        }

        public static void AddCourse(string root, ref List<Course> courses)
        {
            string player = GetAutoRunFileName(root);
            string eBook = GetEBookFileName(root);
            // A player executable under Extra takes priority, and the ebook is the fallback. A
            // folder with neither is ignored.
            if (player == null)
            {
                if (eBook == null)
                {
                    return;
                }

                player = eBook;
            }

            string playerFileName = Path.GetFileName(player);
            string playerName = Path.GetFileNameWithoutExtension(player);
            // The config is named after the player, so player "Setup.exe" maps to
            // Courses\Setup.txt under the app directory. If that file is missing, the ebook's name
            // is tried next.
            string configFileName = Directory + "\\Courses\\" + playerName + ".txt";
            if (!File.Exists(configFileName))
            {
                playerFileName = Path.GetFileName(eBook);
                playerName = Path.GetFileNameWithoutExtension(eBook);
                configFileName = Directory + "\\Courses\\" + playerName + ".txt";
            }

            if (!File.Exists(configFileName))
                return;

            string fileContent = File.ReadAllText(configFileName);
            if (!IsValidCourseConfig(fileContent))
            {
                MessageBox.Show("فایل تنظیمات خراب است" + "\r\n" + player);
                // An invalid signature terminates the application rather than skipping this
                // course.
                Environment.Exit(0);
            }
            else
            {
                var course = new Course(fileContent, playerFileName);
                // Ebook courses open the ebook through the bundled reader. Other courses use the
                // bundled video player with media under Extra\engine.
                if (IsEBook(playerFileName))
                {
                    course.Autorun = root + playerFileName;
                    course.PlayerFileName = @"Redistributes\TelsadexEbookReader\Bin\EbookReader.exe";
                }
                else
                {
                    course.PlayerFileName = @"vlc\vlc.exe";
                    course.MovieDirectory = root + @"Extra\engine\movies";
                    course.BackgroundFileName = root + @"Extra\engine\images\GUI.png";
                }

                // List.Contains uses Course's equality, so a course found through two paths is
                // added once.
                if (!courses.Contains(course))
                {
                    courses.Add(course);
                }
            }
        }

        public static bool IsEBook(string fileName)
        {
            // The extension match ignores case.
            return Path.GetExtension(fileName).Equals(".ebook", StringComparison.OrdinalIgnoreCase);
        }

        public static void InstallPdfReader()
        {
            // Resolved from the current working directory, not from the Directory property.
            string pdfLibraryDir = Path.Combine(Environment.CurrentDirectory, @"Redistributes\PDF Library");
            string pdfLibraryExeFileName = Path.Combine(pdfLibraryDir, "PdfLibrary.exe");
            var pdfLibraryStartInfo = new ProcessStartInfo
            {
                FileName = pdfLibraryExeFileName,
                WorkingDirectory = pdfLibraryDir
            };

            // Blocks the calling thread until the installer exits.
            Process.Start(pdfLibraryStartInfo).WaitForExit();
        }

    }
}
