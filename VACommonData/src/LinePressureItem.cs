/*
 * An observable pair of line-pressure coefficients with a display name. CMM500SpecificData reads
 * and writes C0 and C1 in that order.
 */
using MvvmFoundation.Wpf;

namespace VA_Common.Data
{
    public class LinePressureItem : ObservableObject
    {
        #region members
        private string _Name;
        private float _C0;
        private float _C1;

        /// <summary>
        /// Sets the field directly, so construction raises no change notification.
        /// </summary>
        public LinePressureItem(string name)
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
                // Raises PropertyChanged on every assignment, even when the value is unchanged, so
                // a bulk load refreshes each bound field.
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




        #endregion
    }
}
