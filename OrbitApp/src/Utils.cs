/*
 * Startup helpers that make App.Directory the working directory and force en-US as the default
 * culture for threads. SetDefaultCulture chooses its approach by whether the runtime has the
 * ReflectionContext type. When that type is present, it sets the public static default-culture
 * properties through reflection. When it is absent, it writes private static fields by name. Any
 * exception is swallowed, so the culture is left as it was.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;

namespace OrbitApp
{
    static class Utils
    {
        internal static void SetCurrentDirectory()
        {
            Directory.SetCurrentDirectory(App.Directory);
        }

        internal static void SetEnglishAsDefaultCulture()
        {
            SetDefaultCulture(new CultureInfo("en-US"));
        }

        internal static void SetDefaultCulture(CultureInfo culture)
        {
            Type type = typeof(CultureInfo);

            try
            {
                // The presence of ReflectionContext serves as the test for whether the public
                // DefaultThreadCurrentCulture properties are available.
                if (Type.GetType("System.Reflection.ReflectionContext", false) != null)
                {
                    // These are static properties, so the object passed as the target is ignored.
                    type.GetProperty("DefaultThreadCurrentCulture").SetValue(Thread.CurrentThread.CurrentCulture, culture, null);
                    type.GetProperty("DefaultThreadCurrentUICulture").SetValue(Thread.CurrentThread.CurrentCulture, culture, null);
                }
                else
                {
                    // The four field writes run in order; an exception from any of them jumps to
                    // the empty catch and skips the rest.
                    type.InvokeMember("s_userDefaultCulture",
                                           BindingFlags.SetField | BindingFlags.NonPublic | BindingFlags.Static, null, culture, new object[] { culture });
                    type.InvokeMember("s_userDefaultUICulture",
                                           BindingFlags.SetField | BindingFlags.NonPublic | BindingFlags.Static, null, culture, new object[] { culture });

                    type.InvokeMember("m_userDefaultCulture",
                                           BindingFlags.SetField | BindingFlags.NonPublic | BindingFlags.Static, null, culture, new object[] { culture });

                    type.InvokeMember("m_userDefaultUICulture",
                                           BindingFlags.SetField | BindingFlags.NonPublic  | BindingFlags.Static, null, culture, new object[] { culture });
                }


            }
            catch { }
        }
    }
}
