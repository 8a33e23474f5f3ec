// Stand-in for the UI control library, which no registry serves: a WPF Window for modal alerts.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadWindow : Window
    {
        /// <summary>
        /// Shows the content, a string or an element, in a modal window with an OK button.
        /// </summary>
        public static void Alert(object content)
        {
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new ContentControl { Content = content });
            // A cancel button closes a modal window by itself.
            panel.Children.Add(new Button
            {
                Content = "OK",
                IsDefault = true,
                IsCancel = true,
                Width = 75,
                Margin = new Thickness(0, 10, 0, 0),
                HorizontalAlignment = HorizontalAlignment.Right
            });
            var window = new RadWindow
            {
                Content = panel,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            window.ShowDialog();
        }
    }
}
