/*
 * ICommand that runs a supplied action, with or without the command parameter, and whose
 * availability comes from a settable IsEnabled flag. CanExecute ignores its parameter and just
 * returns that flag.
 */
using System;
using System.Windows.Input;

namespace TestRunner.ViewModel
{
    public class RelayCommand : ICommand
    {
        #region Data Members

        private Action _action;
        protected Action<object> _parameterizedAction;
        /// <summary>
        /// This defaults to false, so a new command stays disabled until IsEnabled is set to true.
        /// </summary>
        private bool _isEnabled;
        #endregion
        #region Ctor

        public RelayCommand(Action action)
        {
            _action = action;
        }

        public RelayCommand(Action<object> parameterizedAction)
        {
            _parameterizedAction = parameterizedAction;
        }
        #endregion
        #region ICommand Members

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // CanExecuteChanged fires only when the value actually changes, which lets bound
                // controls query CanExecute again.
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            return IsEnabled;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // Each constructor sets only one action. If the parameterless action is set it runs,
            // and the parameter is ignored.
            if (_action != null)
                _action();
            else if (_parameterizedAction != null)
                _parameterizedAction(parameter);
        }
        #endregion
    }
}
