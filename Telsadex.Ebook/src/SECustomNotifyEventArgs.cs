/*
 * Wraps an internal engine notification for public handlers: the name and value come from its two
 * parameters, and setting Result writes straight back to it.
 */
using System;

namespace Telsadex.Ebook
{
    public class SECustomNotifyEventArgs : EventArgs
    {
        SEUpdateViewEventArgs _arg;
        
        internal SECustomNotifyEventArgs(SEUpdateViewEventArgs e)
        {
            _arg = e;
        }

        public string NotifyName { get { return _arg.Param1; } }
        public string NotifyValue { get { return _arg.Param2; } }

        public string Result { get { return _arg.Result; } set { _arg.Result = value; } }
    }
}
