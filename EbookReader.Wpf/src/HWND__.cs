using System.Runtime.InteropServices;

/// <summary>
/// Windows' window handle struct (HWND is a pointer to it).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HWND__
{
    public int unused;
}
