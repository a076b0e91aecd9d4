/*
 * Base for bindable objects: a derived property setter calls SetField, which stores a changed
 * value and raises PropertyChanged with the caller's property name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices; 

namespace GalviDex.Base
{
    public class BindableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName]string propertyName = null)
        {
            // Equal values, including null replaced by null, return false and raise no event.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }

}
