/*
 * Wraps an engine command as a WPF ICommand. Execute forwards to the engine, while CanExecute asks
 * the engine once and caches the answer. InvalidateRequery refreshes the cache and raises
 * CanExecuteChanged only if the answer changed.
 */
using System;
using System.Windows.Input;

namespace Telsadex.Ebook
{
    internal class SERoutedCommand : ICommand
    {
        SEApp seApp;
        bool _IsUsedYet;

        public SEEngineCommand Command { get; private set; }

        private bool _CanExecute;
        /// <summary>
        /// Starts as true so the first CanExecute asks the engine. After that the cached answer is
        /// used until InvalidateRequery runs.
        /// </summary>
        bool IsUpdateNeeded = true;

        public SERoutedCommand(SEApp seApp, SEEngineCommand command)
        {
            this.seApp = seApp;
            this.Command = command;
        }

        internal bool IsUsedYet
        {
            get { return _IsUsedYet; }
        }

        public bool CanExecute(object parameter)
        {
            if (IsUpdateNeeded)
            {
                this.Update();
            }
            return _CanExecute;
        }

        public void Execute(object parameter)
        {
            this.seApp.EngineApp.ExecuteCommand(Command);
        }

        void Update()
        {     
            IsUpdateNeeded = false;
            this._CanExecute = seApp.EngineApp.IsCommandEnabled(Command);
            // Becomes true on the first engine query and never goes back to false.
            _IsUsedYet = true;
        }

        public event EventHandler CanExecuteChanged;



        public void InvalidateRequery()
        {
            bool wasEnabled = this._CanExecute;
            this.Update();
            // By this point Update has already cleared the update flag, so CanExecute returns the
            // fresh cached value. For example, false before and true after raises the event once.
            if (wasEnabled != this.CanExecute(null) && this.CanExecuteChanged != null)
            {
                this.CanExecuteChanged(this, new EventArgs());
            }
        }
    }
}
