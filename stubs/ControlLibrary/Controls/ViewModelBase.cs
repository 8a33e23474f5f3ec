// Stand-in for the UI control library, which no registry serves: the base class of the view models.
using System.ComponentModel;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Raises PropertyChanged for the view models' properties.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
