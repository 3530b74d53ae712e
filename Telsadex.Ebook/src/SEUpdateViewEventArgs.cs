/*
 * Carries one engine notification with two string parameters and a settable Result; Notify and
 * both parameters are fixed at construction, while Result lets a handler pass a reply back.
 */
using System;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;

namespace Telsadex.Ebook
{
    internal class SEUpdateViewEventArgs : EventArgs
    {
        public SEUpdateViewEventArgs(SEEngineNotify notify, string param1, string param2)
        {
            this.Notify = notify;
            this.Param1 = param1;
            this.Param2 = param2;
        }

        public SEEngineNotify Notify { get; private set; }
        public string Param1 { get; private set; }
        public string Param2 { get; private set; }
        public string Result { get; set; }
    }
}
