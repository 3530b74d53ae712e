using System;
using System.Runtime.InteropServices;
using System.Windows;

internal static unsafe class Module1
{
    /// <summary>
    /// The native control stores a GCHandle to its WpfControlManager at byte offset 8, read as a
    /// 32-bit int, so this layout must match the native struct.
    /// </summary>
    internal static void CloseWpfControl(EbookReader.Wpf.WpfControl* control)
    {
        IntPtr handlePointer = new IntPtr(control->ManagerHandle);
        // FromIntPtr expects the handle that the native side allocated; the handle is not freed
        // here.
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        ((EbookReader.Wpf.WpfControlManager)handle.Target).WpfControlRef.CloseUserControlModule();
    }

    internal static void SetWpfBackgroundColor(EbookReader.Wpf.WpfControl* control, uint color)
    {
        IntPtr handlePointer = new IntPtr(control->ManagerHandle);
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        ((EbookReader.Wpf.WpfControlManager)handle.Target).SetBackgroundColor(color);
    }

    internal static void InvalidateWpfControl(EbookReader.Wpf.WpfControl* control)
    {
        IntPtr handlePointer = new IntPtr(control->ManagerHandle);
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        ((EbookReader.Wpf.WpfControlManager)handle.Target).WpfControlRef.InvalidateVisual();
    }

    /// <summary>
    /// Returns the WPF host's window handle as a native HWND pointer for the native side.
    /// </summary>
    internal static HWND__* GetWpfWindowHandle(EbookReader.Wpf.WpfControl* control)
    {
        IntPtr handlePointer = new IntPtr(control->ManagerHandle);
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        IntPtr windowHandle = ((EbookReader.Wpf.WpfControlManager)handle.Target).WpfControlRef.WindowHandle;
        return (HWND__*)windowHandle.ToPointer();
    }

    /// <summary>
    /// Creates the WPF host window under the native parent and stores the GCHandle of its
    /// WpfControlManager at byte offset 8 of the native control, where the other functions read it.
    /// </summary>
    internal static void CreateWpfControl(EbookReader.Wpf.WpfControl* control, HWND__* parent, char* windowName, int x, int y, int width, int height, int style, int styleEx)
    {
        Telsadex.Ebook.Interop.WpfControl wpfControl = new Telsadex.Ebook.Interop.WpfControl();
        wpfControl.Create(new IntPtr(parent), new string(windowName), new Int32Rect(x, y, width, height), style, styleEx);
        GCHandle handle = GCHandle.Alloc(new EbookReader.Wpf.WpfControlManager(wpfControl));
        control->ManagerHandle = GCHandle.ToIntPtr(handle).ToInt32();
    }

    /// <summary>
    /// Sets the native callbacks (function pointers) and the parameter that each is called with.
    /// </summary>
    internal static void SetWpfCallbacks(EbookReader.Wpf.WpfControl* control, int getBackgroundImage, int getBackgroundImageParam, int sendDataToHost, int sendDataToHostParam)
    {
        IntPtr handlePointer = new IntPtr(control->ManagerHandle);
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        EbookReader.Wpf.WpfControlManager manager = (EbookReader.Wpf.WpfControlManager)handle.Target;
        manager.GetBackgroundImage = getBackgroundImage;
        manager.GetBackgroundImageParam = getBackgroundImageParam;
        manager.SendDataToHost = sendDataToHost;
        manager.SendDataToHostParam = sendDataToHostParam;
    }

    /// <summary>
    /// A null or empty class name opens the module's first UserControl.
    /// </summary>
    internal static bool OpenWpfUserControlModule(EbookReader.Wpf.WpfControl* control, char* moduleFile, char* className)
    {
        IntPtr handlePointer = new IntPtr(control->ManagerHandle);
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        return ((EbookReader.Wpf.WpfControlManager)handle.Target).WpfControlRef.OpenUserControlModule(new string(moduleFile), new string(className));
    }

    /// <summary>
    /// Returns the client's answer as a BSTR that the native side frees, or null when there is none.
    /// </summary>
    internal static char* SendDataToWpfClient(EbookReader.Wpf.WpfControl* control, char* data)
    {
        IntPtr handlePointer = new IntPtr(control->ManagerHandle);
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        string result = ((EbookReader.Wpf.WpfControlManager)handle.Target).WpfControlRef.SendDataToClient(new string(data));
        return (char*)Marshal.StringToBSTR(result);
    }

    internal static void DoWpfJob(char* data)
    {
        Telsadex.Ebook.Interop.WpfJob.DoJob(new string(data));
    }
}
