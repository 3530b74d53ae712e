using System.Windows;
using System.Windows.Controls;
namespace EbookReader.Wpf
{
    unsafe partial class WpfControlManager
    {
        /// <summary>
        /// Together with GetBackgroundImage, these fields are set to zero in the constructor; the
        /// native side reads them as callback slots and parameters.
        /// </summary>
        public int GetBackgroundImageParam;
        public uint BackgroundColor;
        public int SendDataToHostParam;

        public Telsadex.Ebook.Interop.WpfControl WpfControlRef;
        public unsafe WpfControlManager(Telsadex.Ebook.Interop.WpfControl wpfControlRef)
        {
            WpfControlRef = wpfControlRef;
            WpfControlRef.SendDataToHost = new Telsadex.Ebook.Interop.WpfControl.CommHandler(OnSendDataToHost);
            WpfControlRef.RenderRootGrid = new Telsadex.Ebook.Interop.WpfControl.RenderHandler(OnRenderRootGrid);

            GetBackgroundImage = 0;
            GetBackgroundImageParam = 0;

            // Starts at uint.MaxValue so that the first SetBackgroundColor call with any other
            // value triggers a redraw.
            BackgroundColor = uint.MaxValue;
            SendDataToHost = 0;
            SendDataToHostParam = 0;
        }

        public void SetBackgroundColor(uint color)
        {
            // Redraws only when the colour actually changes; repeating the same value is a no-op.
            if (BackgroundColor != color)
            {
                BackgroundColor = color;
                WpfControlRef.InvalidateVisual();
            }
        }
    }

}
