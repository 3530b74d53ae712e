/*
 * A Grid that calls an optional Render delegate with its drawing context on each render pass,
 * before its own rendering.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace Telsadex.Ebook.Interop
{
    public class RootGrid: Grid
    {
        public delegate void RenderHandler(Grid grid, DrawingContext dc);
        public RenderHandler Render;

        protected override void OnRender(DrawingContext dc)
        {
            if (Render != null)
                Render(this, dc);

            base.OnRender(dc);
        }
    }
}
