/*
 * Turns a test state into a text brush for binding: Pass is green, Fail is red and every other
 * state is gray. A new SolidColorBrush is made on each call, and converting back is not supported.
 */
using System;
using System.Windows.Media;
using TestRunner.ViewModel;

namespace TestRunner.Converters
{
    class StatusToBrushConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Color foreground;
            // This is an unboxing cast, so a value that is not a State throws InvalidCastException
            // and a null value throws NullReferenceException.
            var status = (TestRunnerViewModel.State)value;
            if(status == TestRunnerViewModel.State.Pass)
            {
                foreground = Colors.Green;
            }
            else if(status == TestRunnerViewModel.State.Fail)
            {
                foreground = Colors.Red;
            }
            else
            {
                foreground = Colors.Gray;
            }
            return new SolidColorBrush(foreground);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
