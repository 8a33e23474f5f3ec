/*
 * Holds two shared routed commands, RunAtOnce and CheckMachine, each created on first read and
 * reused after that. RemoteRunController tells them apart by reference, so every reader must get
 * the same instance.
 */
using System.Windows.Input;

namespace TestRunner.Controllers
{
    public static class Commands
    {
        #region Data Members

        private static RoutedUICommand _checkMachine;
        private static RoutedUICommand _runAtOnce;
        #endregion
        #region Properties

        public static RoutedUICommand RunAtOnce
        {
            get
            {
                // The first get makes a command with no text or gestures, and every later get
                // returns that same object.
                if (_runAtOnce == null)
                {
                    _runAtOnce = new RoutedUICommand();
                }
                return _runAtOnce;
            }
        }

        public static RoutedUICommand CheckMachine
        {
            get
            {
                if (_checkMachine == null)
                {
                    _checkMachine = new RoutedUICommand();
                }
                return _checkMachine;
            }
        }

        #endregion
    }
}
