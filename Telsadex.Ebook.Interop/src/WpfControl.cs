/*
 * Hosts a WPF grid inside a native parent window and loads a control from an assembly file at
 * runtime, either placing it in that grid or showing it as a modal dialog. Create must run first:
 * it builds the HwndSource whose root visual is the RootGrid that every later grid access casts
 * back to. When a module opens, a static seApp property on its type, if present, supplies a Comm
 * object. SendDataToClient forwards to that object by reflection, while OnSendDataToHost passes
 * data outward through the SendDataToHost delegate.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Windows.Threading;
using System.Reflection;

namespace Telsadex.Ebook.Interop
{
    public class WpfControl
    {
        public delegate string CommHandler(string value);
        /// <summary>
        /// Set by the host; OnSendDataToHost calls it only while a Comm object from a loaded module
        /// is attached.
        /// </summary>
        public CommHandler SendDataToHost { get; set; }

        public delegate void RenderHandler(Grid grid, DrawingContext dc);
        /// <summary>
        /// Receives each render pass of the root grid, before the grid's own OnRender runs.
        /// </summary>
        public RenderHandler RenderRootGrid { get; set; }

        protected void OnRenderRootGrid(Grid grid, DrawingContext dc)
        {
            if (RenderRootGrid != null)
                RenderRootGrid(grid, dc);
        }

        public string OnSendDataToHost(string data)
        {
            // Both the host delegate and an attached Comm object are needed; otherwise the empty
            // string comes back, unlike SendDataToClient, which returns null.
            if (SendDataToHost != null && CommObject != null)
                return SendDataToHost(data);
            return string.Empty;
        }

        public string SendDataToClient(string data)
        {
            // Without a Comm object from the loaded module there is no receiver, so null is
            // returned.
            if (CommOnSendDataToClientMethodInfo == null || CommObject == null)
                return null;

            try
            {
                object[] param = new object[] { data };
                // Invokes the module's OnSendDataToClient with the data as its only argument; any
                // exception, including one thrown inside that method, is shown in a message box
                // and null is returned.
                return (string)(CommOnSendDataToClientMethodInfo.Invoke(CommObject, param));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }

        protected RootGrid RootGrid
        {
            get
            {
                // Casts the root visual set in Create; reading this before Create fails because
                // HwndSource is still null.
                return (RootGrid)this.HwndSource.RootVisual;
            }
        }

        private const int WS_EX_LAYOUTRTL = 0x400000;
        private const int WS_CAPTION = 0xC00000;
        public HwndSource HwndSource;
        public HwndSourceParameters HwndSourceParameters;

        public void Create(IntPtr parentWindow, string szWindowName, Int32Rect rect, int style, int styleEx)
        {
            HwndSourceParameters p = new HwndSourceParameters();

            // The RTL layout bit is taken out of the native extended style and applied instead as
            // the grid's FlowDirection, e.g. styleEx 0x400008 gives native extended style 0x8 and
            // a right-to-left grid.
            bool bIsRTL = (styleEx & WS_EX_LAYOUTRTL) != 0;

            p.WindowStyle = style;
            p.ExtendedWindowStyle = styleEx & ~WS_EX_LAYOUTRTL;
            p.PositionX = rect.X;
            p.PositionY = rect.Y;
            p.Width = rect.Width;
            p.Height = rect.Height;
            p.ParentWindow = parentWindow;
            p.WindowName = szWindowName;

            // Kept so OpenUserControlModule can reuse the parent window, size and caption style
            // for a Window module.
            HwndSourceParameters = p;

            this.HwndSource = new HwndSource(p);
            RootGrid rootGrid = new RootGrid();
            // Wires the grid's render hook to this instance, so RenderRootGrid sees each render
            // pass.
            rootGrid.Render = this.OnRenderRootGrid;
            rootGrid.FlowDirection = (bIsRTL ? FlowDirection.RightToLeft : FlowDirection.LeftToRight);
            this.HwndSource.RootVisual = rootGrid;
        }

        public IntPtr WindowHandle
        {
            get
            {
                return this.HwndSource.Handle;
            }
        }

        private void VerifyAssembly(Assembly assembly)
        {
            Assembly[] curAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly curAssembly in curAssemblies)
            {
                // Compares by simple name against every assembly in the domain; the new assembly
                // matches itself with the same CodeBase and raises no warning, so only a copy
                // loaded from another path produces the message.
                if (object.Equals(curAssembly.GetName().Name, assembly.GetName().Name))
                {
                    if (!object.Equals(curAssembly.CodeBase, assembly.CodeBase))
                    {
                        string msg = "An assembly with '%1' name loaded from more than one location.\n\nNew Location:\n%2\n\nOld Location:\n%3\n\n";
                        msg += "If it is an WPF assembly, .NET framework will raise an exception soon!";
                        msg = msg.Replace("%1", assembly.GetName().Name);
                        msg = msg.Replace("%2", assembly.CodeBase);
                        msg = msg.Replace("%3", curAssembly.CodeBase);
                        MessageBox.Show(msg, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        public void CloseUserControlModule()
        {
            // Detaches the Comm object first so both send methods stop forwarding, then removes
            // the hosted control; this requires Create to have run.
            this.CommOnSendDataToClientMethodInfo = null;
            this.CommObject = null;
            this.RootGrid.Children.Clear();
            GC.Collect();
        }

        private Type FindControlType(Assembly assembly, string className)
        {
            Type[] typeList = assembly.GetTypes();
            foreach (Type type in typeList)
            {
                // With no class name, the first UserControl subclass in the assembly's type order
                // is chosen, so a Window type can be picked only by name.
                if (string.IsNullOrEmpty(className))
                {
                    if (type.IsSubclassOf(typeof(UserControl)))
                        return type;
                }
                else
                {
                    // Either the namespace-qualified name or the bare type name matches; the first
                    // match in type order wins.
                    if (type.FullName == className || type.Name == className)
                        return type;
                }
            }
            return null;
        }

        private void SetCommObjectToControl(Type type)
        {
            // The property is read before any instance exists, so only a static seApp getter can
            // supply the Comm object.
            PropertyInfo seAppInfo = type.GetProperty("seApp");
            if (seAppInfo == null)
                return;

            if (seAppInfo.GetGetMethod() != null && seAppInfo.GetGetMethod().IsStatic == false)
                return;//Property is not static

            object seAppObject = seAppInfo.GetValue(null, null);
            if (seAppObject == null)
                return;

            PropertyInfo commInfo = seAppObject.GetType().GetProperty("Comm");
            object commObject = commInfo.GetValue(seAppObject, null);

            MethodInfo initSenderInfo = commObject.GetType().GetMethod("InitSender");
            // Hands this instance and the name of its OnSendDataToHost method to the Comm object's
            // InitSender.
            object[] param = new object[] { this, "OnSendDataToHost" };
            initSenderInfo.Invoke(commObject, param);

            this.CommObject = commObject;
            // Stored only after InitSender succeeds; SendDataToClient relies on this pair.
            this.CommOnSendDataToClientMethodInfo = commObject.GetType().GetMethod("OnSendDataToClient");
        }
        private object CommObject = null;
        private MethodInfo CommOnSendDataToClientMethodInfo = null;

        public virtual bool OpenUserControlModule(string moduleFile, string className)
        {
            try
            {
                if (File.Exists(moduleFile) == false)
                    return false;

                Assembly assembly = Assembly.LoadFrom(moduleFile);
                VerifyAssembly(assembly);

                Type type = FindControlType(assembly, className);
                if (type != null)
                {
                    // The previous module is detached only once a matching type is found, so a
                    // failed lookup leaves the current control in place.
                    CloseUserControlModule();
                    SetCommObjectToControl(type);

                    Object obj = Activator.CreateInstance(type);
                    if (obj.GetType().IsSubclassOf(typeof(UserControl)))
                    {
                        this.RootGrid.Children.Add(obj as UserControl);
                    }
                    else if (obj.GetType().IsSubclassOf(typeof(Window)))
                    {
                        Window window = obj as Window;

                        WindowInteropHelper helper = new WindowInteropHelper(window);
                        // Makes the dialog owned by the native parent window given to Create.
                        helper.Owner = this.HwndSourceParameters.ParentWindow;

                        // A zero width or height in the creation parameters keeps the window's own
                        // size.
                        if (this.HwndSourceParameters.Width != 0)
                            window.Width = this.HwndSourceParameters.Width;

                        if (this.HwndSourceParameters.Height != 0)
                            window.Height = this.HwndSourceParameters.Height;

                        // WPF rejects AllowsTransparency with any style other than None, so
                        // transparency is turned off when a frame is added.
                        if (((this.HwndSourceParameters.WindowStyle & WS_CAPTION) != 0) && (window.WindowStyle == WindowStyle.None))
                        {
                            window.WindowStyle = WindowStyle.SingleBorderWindow;
                            window.AllowsTransparency = false;
                        }

                        // Without the caption bit in the host style, the dialog loses its frame.
                        if (((this.HwndSourceParameters.WindowStyle & WS_CAPTION) == 0) && (window.WindowStyle != WindowStyle.None))
                        {
                            window.WindowStyle = WindowStyle.None;
                        }

                        // Manual placement plus wnd_Loaded centers the dialog over the root grid
                        // rather than leaving placement to WPF.
                        if (window.WindowStartupLocation == WindowStartupLocation.CenterOwner)
                        {
                            window.WindowStartupLocation = WindowStartupLocation.Manual;
                            window.Loaded += wnd_Loaded;
                        }

                        // Blocks until the dialog closes; afterwards the host is told through the
                        // delegate directly, even when no Comm object is attached.
                        window.ShowDialog();

                        if (SendDataToHost != null)
                            SendDataToHost("telsadex://Command=ClosePopupWindow");
                    }

                    // True is returned for any found type, including one that is neither a
                    // UserControl nor a Window, which is created but not shown.
                    GC.Collect();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Load, reflection and activation failures end up here and yield false.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return false;
        }
        /// <summary>
        /// The dialog is centered over the root grid in screen coordinates once its layout is done.
        /// For example, a grid at 100,100 that is 400 wide, with a 200-wide dialog, gives Left
        /// equal to 200.
        /// </summary>
        private void wnd_Loaded(object sender, EventArgs e)
        {
            Window window = sender as Window;
            FrameworkElement control = this.RootGrid;
            Point controlOrg = control.PointToScreen(new Point(0, 0));
            window.Left = controlOrg.X + (control.ActualWidth - window.ActualWidth) / 2;
            window.Top = controlOrg.Y + (control.ActualHeight - window.ActualHeight) / 2;
        }

        public void InvalidateVisual()
        {
            // Forces the root grid to render again, which reaches RenderRootGrid.
            this.RootGrid.InvalidateVisual();
        }
    }
}
