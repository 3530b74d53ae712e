using System.Runtime.InteropServices;

namespace EbookReader.Wpf
{
    /// <summary>
    /// The native host's control, as Module1 sees it through a pointer: the GCHandle of its
    /// WpfControlManager is held as a 32-bit value at byte offset 8.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal struct WpfControl
    {
        [FieldOffset(8)]
        public int ManagerHandle;
    }
}
