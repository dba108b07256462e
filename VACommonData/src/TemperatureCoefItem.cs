/*
 * An observable set of four temperature coefficients, C0 to C3, with a display name.
 * CMM500SpecificData writes them last in the word layout, after the pressure items, and loads each
 * item from one row of the JSON temperature matrix.
 */
using MvvmFoundation.Wpf;

namespace VA_Common.Data
{
    public class TemperatureCoefItem : ObservableObject
    {
        #region members
        private string _Name;
        private float _C0;
        private float _C1;
        private float _C2;
        private float _C3;

        /// <summary>
        /// Assigns the field without notification; only later changes through the property raise
        /// PropertyChanged.
        /// </summary>
        public TemperatureCoefItem(string name)
        {
            this._Name = name;
        }
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.RaisePropertyChanged(nameof(Name));
            }
        }

        public float C0
        {
            get
            {
                return this._C0;
            }
            set
            {
                // Notifies on every write with no equality check, so FromModbus and the JSON
                // import trigger updates even for identical values.
                this._C0 = value;
                this.RaisePropertyChanged(nameof(C0));
            }
        }

        public float C1
        {
            get
            {
                return this._C1;
            }
            set
            {
                this._C1 = value;
                this.RaisePropertyChanged(nameof(C1));
            }
        }

        public float C2
        {
            get
            {
                return this._C2;
            }
            set
            {
                this._C2 = value;
                this.RaisePropertyChanged(nameof(C2));
            }
        }

        public float C3
        {
            get
            {
                return this._C3;
            }
            set
            {
                this._C3 = value;
                this.RaisePropertyChanged(nameof(C3));
            }
        }
        #endregion
    }
}
