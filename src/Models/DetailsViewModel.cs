/*
 * Holds a forename and surname for data binding, raising PropertyChanged with the property's name
 * only when a setter receives a different value.
 */
using System.ComponentModel;

namespace NavigationMasterDetail.Models
{
     public class DetailsViewModel : INotifyPropertyChanged
    {
        private string forename;
        private string surname;

        public string Forename
        {
            get { return forename; }
            set
            {
                // Strings compare by value here, so assigning the same text again raises no event.
                if (forename != value)
                {
                    forename = value;
                    OnPropertyChanged("Forename");
                }
            }
        }

        public string Surname
        {
            get { return surname; }
            set
            {
                if (surname != value)
                {
                    surname = value;
                    OnPropertyChanged("Surname");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the new value is stored silently.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        }
    }
}
