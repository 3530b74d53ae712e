using System.Windows.Forms;

namespace OrbitApp.Forms
{
    /// <summary>
    /// پنلی که کنترل‌ها را در یک ستون، از بالا به پایین می‌چیند
    /// </summary>
    public class VerticalFlowPanel : FlowLayoutPanel
    {
        public VerticalFlowPanel()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
        }
    }
}
