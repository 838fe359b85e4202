/*
 * Holds a list as Source and raises PropertyChanged("Source") when the list is replaced, when it
 * is first created on read, or when Refresh is called after changing its contents in place.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace telmeVia.UiUtils {
    public class NotifyItemsSourceChanged<T> : INotifyPropertyChanged {
        IList<T> source;

        public IList<T> Source {
            get {
                // Reading a null Source creates an empty list and notifies, so a reader never gets
                // null, even after Source was set to null.
                if (source == null) {
                    source = new List<T>();
                    RaisePropertyChanged("Source");
                }
                return source;
            }
            set {
                source = value;
                RaisePropertyChanged("Source");
            }
        }

        internal void Refresh() {
            RaisePropertyChanged("Source");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
