/*
 * Extension method giving a form the icon.ico file from App.Directory when it exists, otherwise
 * the icon associated with App.FileName.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OrbitApp
{
    static class UI
    {
        internal static void SetIcon(this Form form)
        {
            string iconPath = Path.Combine(App.Directory, "icon.ico");
            if (File.Exists(iconPath))
                form.Icon = new Icon(iconPath);
            else
                SetIconFromCurrentProcess(form);
        }

        internal static void SetIconFromCurrentProcess(Form form)
        {
            form.Icon = Icon.ExtractAssociatedIcon(App.FileName);
        }
    }
}
