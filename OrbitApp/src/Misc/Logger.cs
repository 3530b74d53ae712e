using System;
using System.IO;

namespace OrbitApp.Misc
{
    /// <summary>
    /// این کلاس قابلیت ثبت لاگ را فراهم می‌کند
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// آیا ثبت لاگ فعال است یا خیر
        /// </summary>
        public static bool Enable { get; set; } = false;

        /// <summary>
        /// نام فایل لاگ
        /// </summary>
        public static string FileName { get; set; } = "logs.txt";
        /// <summary>
        /// Logging is on only when the variable is exactly "YES".
        /// </summary>
        static Logger()
        {
            Enable = Environment.GetEnvironmentVariable("ORBIT_LOG_ENABLE") == "YES";
        }


        /// <summary>
        /// ثبت لاگ
        /// </summary>
        /// <param name="message">پیام</param>
        public static void WriteLine(string message)
        {
            if (!Enable)
                return;

            // A relative FileName resolves against the current directory. The file is reopened on
            // every call.
            File.AppendAllText(FileName, $"[{DateTime.Now}] {message}{Environment.NewLine}");
        }
    }
}
