/*
 * Holds the text shown for two channels, C1 and C2, plus a software version string, as bindable
 * properties. Each value starts as GlobalResource.NoData. Every setter stores the new string and
 * raises a change notification named after the property, even when the value is unchanged. The
 * class does no parsing or formatting; callers supply text that is ready to show.
 */
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Constants;

namespace ValneRia.SmartMCT.Client.Models
{
    public class AutoReadModel : ModelBase
    {

        #region C1

        /// <summary>
        /// The C1 and C2 regions mirror each other property for property; only the suffix differs,
        /// both in the property name and in the notification string.
        /// </summary>
        public string InputSignalTypeC1
        {
            get { return _inputSignalTypeC1; }
            set
            {
                _inputSignalTypeC1 = value;
                // The notification string must match the property name exactly, or views bound to
                // the property see no update.
                RaisePropertyChanged("InputSignalTypeC1");
            }
        }

        public string MeasureDataC1
        {
            get { return _measureDataC1; }
            set
            {
                _measureDataC1 = value;
                RaisePropertyChanged("MeasureDataC1");
            }
        }

        public string OutputSignalTypeC1
        {
            get { return _outputSignalTypeC1; }
            set
            {
                _outputSignalTypeC1 = value;
                RaisePropertyChanged("OutputSignalTypeC1");
            }
        }

        public string OutputDataC1
        {
            get { return _outputDataC1; }
            set
            {
                _outputDataC1 = value;
                RaisePropertyChanged("OutputDataC1");
            }
        }

        public string LowerValueC1
        {
            get { return this._lowerValueC1; }
            set
            {
                this._lowerValueC1 = value;
                this.RaisePropertyChanged("LowerValueC1");
            }
        }

        public string UpperValueC1
        {
            get { return this._upperValueC1; }
            set
            {
                this._upperValueC1 = value;
                this.RaisePropertyChanged("UpperValueC1");
            }
        }

        #endregion

        #region C2

        public string InputSignalTypeC2
        {
            get { return _inputSignalTypeC2; }
            set
            {
                _inputSignalTypeC2 = value;
                RaisePropertyChanged("InputSignalTypeC2");
            }
        }

        public string MeasureDataC2
        {
            get { return _measureDataC2; }
            set
            {
                _measureDataC2 = value;
                RaisePropertyChanged("MeasureDataC2");
            }
        }

        public string OutputSignalTypeC2
        {
            get { return _outputSignalTypeC2; }
            set
            {
                _outputSignalTypeC2 = value;
                RaisePropertyChanged("OutputSignalTypeC2");
            }
        }

        public string OutputDataC2
        {
            get { return _outputDataC2; }
            set
            {
                _outputDataC2 = value;
                RaisePropertyChanged("OutputDataC2");
            }
        }

        public string LowerValueC2
        {
            get { return this._lowerValueC2; }
            set
            {
                this._lowerValueC2 = value;
                this.RaisePropertyChanged("LowerValueC2");
            }
        }

        public string UpperValueC2
        {
            get { return this._upperValueC2; }
            set
            {
                this._upperValueC2 = value;
                this.RaisePropertyChanged("UpperValueC2");
            }
        }

        #endregion
        /// <summary>
        /// Shared by the model as a whole rather than given a channel suffix.
        /// </summary>
        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set
            {
                _softwareVersion = value;
                RaisePropertyChanged("SoftwareVersion");
            }
        }


        /// <summary>
        /// These initializers run before any setter, so no change notification fires for the
        /// starting values.
        /// </summary>
        private string _inputSignalTypeC1 = noData;
        private string _measureDataC1 = noData;
        private string _outputSignalTypeC1 = noData;
        private string _outputDataC1 = noData;
        private string _lowerValueC1 = noData;
        private string _upperValueC1 = noData;

        private string _inputSignalTypeC2 = noData;
        private string _measureDataC2 = noData;
        private string _outputSignalTypeC2 = noData;
        private string _outputDataC2 = noData;
        private string _lowerValueC2 = noData;
        private string _upperValueC2 = noData;

        /// <summary>
        /// Because this field is static, it is initialized when the type is first used, before any
        /// instance field initializer reads it, even though it is declared below them.
        /// GlobalResource.NoData is therefore read only once, and later changes to it do not reach
        /// new instances.
        /// </summary>
        private static string noData = GlobalResource.NoData;

        private string _softwareVersion = noData; 
    }
}
