/*
 * An observable set of four pressure coefficients, C0 to C3, with a display name.
 * CMM500SpecificData fills and serializes them in index order, two 16-bit words per coefficient,
 * and takes C0 to C3 from columns 0 to 3 of one JSON row.
 */
using MvvmFoundation.Wpf;

namespace VA_Common.Data
{
    public class PressureCoefItem : ObservableObject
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
        public PressureCoefItem(string name)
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
