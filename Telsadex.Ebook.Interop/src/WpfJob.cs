/*
 * Runs maintenance jobs described by an XML string: the root element's Name attribute picks the
 * job and its other attributes supply the arguments. Jobs switch the thread's cultures, copy a
 * file into a folder of timestamped backups and prune old ones, load assemblies from a file and a
 * folder, or compact an Access database file through a temporary copy. Failures are shown in a
 * message box rather than passed back, and DoJob returns null in every case.
 */
using System;
using System.Xml;
using System.Windows;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Threading;
using JRO;


namespace Telsadex.Ebook.Interop
{
    public class WpfJob
    {
        public static string DoJob(string data)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(data);
                XmlElement rootNode = doc.DocumentElement;
                if (rootNode == null)
                    throw new Exception("Invalid Job Name!");

                string jobName = rootNode.GetAttribute("Name");
                switch (jobName)
                {
                    case "SetCultures":
                        SetCultures(rootNode.GetAttribute("Culture"), rootNode.GetAttribute("UICulture"));
                        break;

                    case "BackupFile":
                        // A missing or non-numeric MaxCount makes uint.Parse throw before
                        // BackupFile runs, so no backup is made and the error is shown.
                        BackupFile(rootNode.GetAttribute("SrcFile"), rootNode.GetAttribute("DesFolder"), uint.Parse(rootNode.GetAttribute("MaxCount")));
                        break;

                    case "LoadAssemblies":
                        LoadAssemblies(rootNode.GetAttribute("File"), rootNode.GetAttribute("Folder"));
                        break;

                    case "CompactMdbFile":
                        CompactMdbFile(rootNode.GetAttribute("File"));
                        break;

                    default:
                        throw new Exception("Invalid Job Name!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return null;
        }

        public static void CompactMdbFile(string fileName)
        {
            string desFileName = fileName;
            // The compacted copy goes to a sibling temp file; a leftover from an earlier run is
            // deleted first so that the later existence check reflects this compaction.
            string tmpFileName = fileName + ".~tmp4compact";
            if (File.Exists(tmpFileName))
                File.Delete(tmpFileName);

            string connString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Engine Type=5; Persist Security Info=False", desFileName);
            string connStringCompact = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Engine Type=5", tmpFileName);
            JetEngine engine;
            try
            {
                engine = new JetEngine();
                engine.CompactDatabase(connString, connStringCompact);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // If compaction left no temp file, the original stays untouched; otherwise the
            // original is deleted and replaced by the compacted copy.
            if (File.Exists(tmpFileName) == false)
                return;

            File.Delete(desFileName);
            File.Move(tmpFileName, desFileName);
        }

        public static void LoadAssemblies(string file, string folder)
        {
            // A file or folder that does not exist is skipped without error.
            if (File.Exists(file))
                Assembly.LoadFrom(file);

            if (Directory.Exists(folder))
            {
                string[] fileList = Directory.GetFiles(folder, "*.dll");
                foreach (string fileName in fileList)
                    Assembly.LoadFrom(fileName);
            }
        }

        public static void BackupFile(string srcFile, string desFolder, uint maxBackup)
        {
            if (File.Exists(srcFile) == false)
                return;

            if (Directory.Exists(desFolder) == false)
                Directory.CreateDirectory(desFolder);

            string fileNameOnly = Path.GetFileName(srcFile);
            // Each date and time field is zero-padded to at least two digits, so names for the
            // same source file sort in time order.
            string desFileName = string.Format("{0}.{1}-{2}-{3}--{4}-{5}-{6}.backup",
                fileNameOnly,
                DateTime.Now.Year.ToString("00"),
                DateTime.Now.Month.ToString("00"),
                DateTime.Now.Day.ToString("00"),
                DateTime.Now.Hour.ToString("00"),
                DateTime.Now.Minute.ToString("00"),
                DateTime.Now.Second.ToString("00")
                );

            desFileName = Path.Combine(desFolder, desFileName);
            // A second backup within the same second is skipped rather than overwritten.
            if (File.Exists(desFileName) == false)
                File.Copy(srcFile, desFileName, false);

            string[] fileList = Directory.GetFiles(desFolder, "*.backup");
            Array.Sort(fileList);
            // Every *.backup file in the folder counts, whatever its source; the int minus uint
            // bound is computed as long, so fewer files than maxBackup deletes nothing, and 7
            // files with maxBackup 5 deletes the first two sorted names.
            for (int i = 0; i < fileList.Length - maxBackup; i++)
                File.Delete(fileList[i]);
        }

        public static void SetCultures(string culture, string uiculture)
        {
            // An unknown culture name throws, and through DoJob the error is shown in the message
            // box.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(uiculture);
        }
    }
}
