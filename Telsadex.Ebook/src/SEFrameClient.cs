/*
 * Keeps the host informed of where a WPF element sits, how big it is and whether it is visible.
 * The constructor finds a reference root, subscribes to LayoutUpdated and sends a forced first
 * update. Each later layout pass resends only when location, size or visibility changed.
 * Coordinates are mirrored for right-to-left roots and scaled to device pixels, then sent as one
 * ';'-terminated command string.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Telsadex.Ebook
{
    internal class SEFrameClient
    {
        public System.Windows.FrameworkElement FrameClientElement;
        /// <summary>
        /// The last values sent, in device-independent units before rounding, used to skip
        /// unchanged layout passes.
        /// </summary>
        Point LastLocation;
        Size LastSize;
        Visibility LastVisibility;
        SEApp seApp;
        FrameworkElement RootElement;

        /// <summary>
        /// Walks Parent links and returns the element just below the topmost FrameworkElement
        /// ancestor, not the top itself. For Window &gt; Grid &gt; Border &gt; element it returns
        /// Grid. An element with no parent returns itself, and the walk also stops at a parent that
        /// is not a FrameworkElement.
        /// </summary>
        static FrameworkElement GetRootElement(FrameworkElement obj)
        {
            var parent = obj.Parent as FrameworkElement;
            while (parent != null && parent.Parent != null)
            {
                var grandParent = parent.Parent as FrameworkElement;
                if (grandParent == null)
                {
                    break;
                }
                obj = parent;
                parent = grandParent;
            }
            return obj;
        }

        public SEFrameClient(SEApp seApp, FrameworkElement frameClientElement)
        {
            FrameClientElement = frameClientElement;
            RootElement = GetRootElement(frameClientElement);
            this.seApp = seApp;
            frameClientElement.LayoutUpdated += FrameClientElement_LayoutUpdated;
            Update(true);
        }

        public void FrameClientElement_LayoutUpdated(object sender, EventArgs e)
        {
            Update(false);
        }

        void Update(bool force)
        {
            // The top-left corner of the element expressed in root coordinates.
            var newLocation = this.FrameClientElement.TransformToVisual(RootElement).Transform(new Point(0, 0));
            var newSize = new Size(this.FrameClientElement.ActualWidth, this.FrameClientElement.ActualHeight);
            var newVisibility = this.FrameClientElement.Visibility;

            // When the element's flow direction differs from the root's, the transformed origin
            // lies on the opposite edge, so the width is subtracted.
            if (this.FrameClientElement.FlowDirection != RootElement.FlowDirection)
            {
                newLocation.X -= newSize.Width;
            }
            if (RootElement.FlowDirection == FlowDirection.RightToLeft)
            {
                // Measures X from the root's left edge. For example, root width 800, X 100 and
                // width 200 give 500.
                newLocation.X = RootElement.ActualWidth - newLocation.X - newSize.Width;
            }

            // The comparison uses the unrounded values, and force bypasses it so the first call
            // always sends.
            if (!force && newLocation.Equals(LastLocation) && newSize.Equals(LastSize) && newVisibility.Equals(LastVisibility))
            {
                return;
            }
            LastLocation = newLocation;
            LastSize = newSize;
            LastVisibility = newVisibility;

            // Try to round values to integer.
            var transform = PresentationSource.FromVisual(this.FrameClientElement).CompositionTarget.TransformToDevice;
            // The diagonal of the device transform holds the DPI scale. At 1.25, an X of 10.3
            // becomes 12.875, which rounds to 13.
            var dpiX = transform.M11;
            var dpiY = transform.M22;
            newLocation.X = Math.Round(newLocation.X * dpiX);
            newLocation.Y = Math.Round(newLocation.Y * dpiY);
            newSize.Width = Math.Round(newSize.Width * dpiX);
            newSize.Height = Math.Round(newSize.Height * dpiY);

            var commandText = string.Empty;
            // The invariant culture keeps number formatting independent of the user's locale. Each
            // entry ends with ';'.
            commandText = commandText + string.Format(CultureInfo.InvariantCulture, "{0}={1};", SEEngineProperty.SkinClientLocation, newLocation);
            commandText = commandText + string.Format(CultureInfo.InvariantCulture, "{0}={1};", SEEngineProperty.SkinClientSize, newSize);
            // A bool always formats as True or False, so no culture is passed here.
            commandText = commandText + string.Format("{0}={1};", SEEngineProperty.SkinClientVisible, this.FrameClientElement.Visibility == Visibility.Visible);

            seApp.SendTelsadexCommand(commandText);
        }
    }
}
