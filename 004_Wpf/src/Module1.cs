using System;
using System.Runtime.InteropServices;

internal static unsafe class Module1
{
    /// <summary>
    /// The native control stores a GCHandle to its WpfControlManager at byte offset 8, read as a
    /// 32-bit int, so this layout must match the native struct.
    /// </summary>
    internal static void CloseWpfControl(EbookReader.Wpf.WpfControl* control)
    {
        IntPtr handlePointer = new IntPtr(*(int*)((byte*)control + 8));
        // FromIntPtr expects the handle that the native side allocated; the handle is not freed
        // here.
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        ((EbookReader.Wpf.WpfControlManager)handle.Target).WpfControlRef.CloseUserControlModule();
    }

    internal static void SetWpfBackgroundColor(EbookReader.Wpf.WpfControl* control, uint color)
    {
        IntPtr handlePointer = new IntPtr(*(int*)((byte*)control + 8));
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        ((EbookReader.Wpf.WpfControlManager)handle.Target).SetBackgroundColor(color);
    }

    internal static void InvalidateWpfControl(EbookReader.Wpf.WpfControl* control)
    {
        IntPtr handlePointer = new IntPtr(*(int*)((byte*)control + 8));
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        ((EbookReader.Wpf.WpfControlManager)handle.Target).WpfControlRef.InvalidateVisual();
    }

    /// <summary>
    /// Returns the WPF host's window handle as a native HWND pointer for the native side.
    /// </summary>
    internal static HWND__* GetWpfWindowHandle(EbookReader.Wpf.WpfControl* control)
    {
        IntPtr handlePointer = new IntPtr(*(int*)((byte*)control + 8));
        GCHandle handle = GCHandle.FromIntPtr(handlePointer);
        IntPtr windowHandle = ((EbookReader.Wpf.WpfControlManager)handle.Target).WpfControlRef.WindowHandle;
        return (HWND__*)windowHandle.ToPointer();
    }
}
