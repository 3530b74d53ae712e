using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
namespace EbookReader.Wpf
{
    unsafe partial class WpfControlManager
    {
        /// <summary>
        /// Together with GetBackgroundImage, these fields are set to zero in the constructor; the
        /// native side reads them as callback slots and parameters.
        /// </summary>
        public int GetBackgroundImage;
        public int GetBackgroundImageParam;
        public uint BackgroundColor;
        public int SendDataToHost;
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

        /// <summary>
        /// Passes the text to the native SendDataToHost callback, which takes the text and
        /// SendDataToHostParam and returns its answer as a native string.
        /// </summary>
        public string OnSendDataToHost(string data)
        {
            if (SendDataToHost == 0)
                return string.Empty;

            fixed (char* text = data)
                return new string(((delegate* unmanaged[Stdcall]<char*, int, char*>)(void*)SendDataToHost)(text, SendDataToHostParam));
        }

        /// <summary>
        /// Paints the grid's area with the bitmap (HBITMAP) that the native GetBackgroundImage
        /// callback returns for GetBackgroundImageParam, or else in BackgroundColor (a COLORREF,
        /// 0x00BBGGRR) once it has been set.
        /// </summary>
        public void OnRenderRootGrid(Grid grid, DrawingContext dc)
        {
            Rect area = new Rect(0, 0, grid.ActualWidth, grid.ActualHeight);
            if (GetBackgroundImage != 0)
            {
                IntPtr bitmap = ((delegate* unmanaged[Stdcall]<int, IntPtr>)(void*)GetBackgroundImage)(GetBackgroundImageParam);
                if (bitmap != IntPtr.Zero)
                {
                    dc.DrawImage(Imaging.CreateBitmapSourceFromHBitmap(bitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions()), area);
                    return;
                }
            }

            if (BackgroundColor != uint.MaxValue)
                dc.DrawRectangle(new SolidColorBrush(Color.FromRgb((byte)BackgroundColor, (byte)(BackgroundColor >> 8), (byte)(BackgroundColor >> 16))), null, area);
        }
    }

}
