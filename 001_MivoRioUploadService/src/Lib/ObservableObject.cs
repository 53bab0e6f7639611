namespace MivoRio.UploadService.Lib
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Base for view models: SetValue stores a property value and raises PropertyChanged when it changed.
    /// </summary>
    internal class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetValue<T>(ref T storage, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
