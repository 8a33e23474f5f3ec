/*
 * Attached property that lets a view model close a window: when a bound DialogResult value
 * changes, the new value is copied into Window.DialogResult.
 */
using System.Windows;

namespace TestRunner.ViewModel
{
    public static class DialogCloser
    {
        #region Attached Properties

        public static readonly DependencyProperty DialogResultProperty =
                DependencyProperty.RegisterAttached(
                    "DialogResult",
                    typeof(bool?),
                    typeof(DialogCloser),
                    new PropertyMetadata(DialogResultChanged));

        private static void DialogResultChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            // Only Window targets react. The callback runs only when the value really changes, so
            // setting the same value twice does nothing the second time.
            if (window != null)
                window.DialogResult = e.NewValue as bool?;
        }
        #endregion
        #region Public Static Methods

        public static void SetDialogResult(Window target, bool? value)
        {
            target.SetValue(DialogResultProperty, value);
        }
        #endregion
    }
}
