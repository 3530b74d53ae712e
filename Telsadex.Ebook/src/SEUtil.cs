/*
 * Flattens a WPF visual tree depth-first into an array, each parent followed by its descendants.
 * FindVisualChildByName builds that whole array and returns the first element whose Name matches,
 * or null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Telsadex.Ebook
{
    public static class SEUtil
    {
        public static FrameworkElement[] GetAllVisualChilds(FrameworkElement element)
        {
            var vs = new List<FrameworkElement>();

            // For a Popup whose child is a UserControl, the walk continues from that control's
            // Content instead of the popup's visual children. It returns only the Content's
            // descendants, not the Content itself. Content that is not a FrameworkElement gives an
            // empty array.
            if (element is Popup)
            {
                var popup = element as Popup;
                if (popup.Child is UserControl)
                {
                    var userControl = popup.Child as UserControl;
                    var content = userControl.Content as FrameworkElement;
                    return content != null ? GetAllVisualChilds(content) : vs.ToArray();
                }
            }

            var c = VisualTreeHelper.GetChildrenCount(element);
            for (var i = 0; i < c; i++)
            {
                // Children that are not FrameworkElements are skipped together with everything
                // below them.
                var child = VisualTreeHelper.GetChild(element, i) as FrameworkElement;
                if (child != null)
                {
                    vs.Add(child);
                    vs.AddRange(GetAllVisualChilds(child));
                }
            }

            return vs.ToArray();
        }

        public static FrameworkElement FindVisualChildByName(FrameworkElement element, string name)
        {
            // The first match in parent-before-child order wins, so a duplicate name deeper in the
            // tree is never returned.
            return GetAllVisualChilds(element).FirstOrDefault((x) => { return x.Name == name; });
        }
    }
}
