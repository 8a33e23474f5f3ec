/*
 * Maps a run's exit code to an alert: codes 0 and 1 show nothing, codes 2, 3, 11 and 12 show
 * specific messages, and any other code shows Unknown error. Each alert is shown with
 * RadWindow.Alert.
 */
using Telerik.Windows.Controls;
using System.Windows.Controls;
using System.Windows;

namespace TestRunner.ViewModel
{
    public static class DisplayExecutionError
    {
        #region Public Methods

        public static void ShowError(int exitCode)
        {
            switch (exitCode)
            {
                case 0:
                case 1:
                    break;
                case 2:
                    RadWindow.Alert("Run is not processed due to unexpected error!");
                    break;
                case 3:
                    RadWindow.Alert("Run is not processed due to compilation errors!");
                    break;
                case 11:
                    // This message is long, so it is placed in a TextBlock 400 wide with wrapping
                    // instead of being passed as a plain string.
                    RadWindow.Alert(
                        new TextBlock()
                        {
                            Text =
                                "Invalid arguments error! If the test resides in a subfolder, please press the 'Configure' button and set the root project folder where the Settings.aiis file is located.",
                            TextWrapping = TextWrapping.Wrap,
                            Width = 400
                        });
                    break;
                case 12:
                    RadWindow.Alert("Run is not processed due to invalid test path argument!");
                    break;
                // For example, exit code 4 or -1 ends up here.
                default:
                    RadWindow.Alert("Unknown error!");
                    break;
            }
        }
        #endregion
    }
}
