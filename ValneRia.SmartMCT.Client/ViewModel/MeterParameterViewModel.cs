/*
 * View-model state for a meter parameter page. Calling SetThisUIMeterType stores the page's meter
 * type. The private ThisUIMeterType setter then rebuilds both drop-down lists and sets the
 * visibility of channel 2. The input list keeps only InputTypeValues members whose
 * MeterTypeAttribute matches the page type, while the output list holds every OutputTypeValues
 * member. The list, Model and visibility properties raise change notifications so bound views
 * refresh; CurrentMeterType does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValneRia.SmartMCT.Client.Constants;
using static ValneRia.SmartMCT.Client.Controls.EnumerationMarkupExtension;
using ValneRia.SmartMCT.Client.Models;
using System.Reflection;
using System.Windows;

namespace ValneRia.SmartMCT.Client.ViewModel
{
    public class MeterParameterViewModel : ModelBase
    {
        #region Field
        /// <summary>
        /// The connected meter's type, kept apart from the page's own type in thisUIMeterType;
        /// nothing here compares the two.
        /// </summary>
        private MeterType currentMeterType;
        private MeterType thisUIMeterType;

        private List<EnumerationMember> _inputTypeValues;
        private List<EnumerationMember> _outputTypeValues;
        private MeterParameterSettingModel _temperatureTransmitterModel;
        private Visibility _channel2Visibility;
        #endregion

        #region Property
        /// <summary>
        /// 當前連線的 Meter 型態
        /// </summary>
        public MeterType CurrentMeterType
        {
            get { return currentMeterType; }
            set { currentMeterType = value; }
        }

        /// <summary>
        /// The only way to set ThisUIMeterType from outside, since its setter is private. Each call
        /// rebuilds both lists, even when the type is unchanged.
        /// </summary>
        public void SetThisUIMeterType(MeterType meterType)
        {
            this.ThisUIMeterType = meterType;
        }
        /// <summary>
        /// 存放此頁面的 Meter 型態
        /// </summary>
        public MeterType ThisUIMeterType
        {
            get { return thisUIMeterType; }
            private set
            {
                thisUIMeterType = value;
                // Lists are rebuilt before the visibility is set. Each assignment replaces the
                // whole list, so the change notification makes bound controls reload it.
                SetBindingData(thisUIMeterType);
                SetChannel2Visibility(thisUIMeterType);
            }
        }

        public List<EnumerationMember> InputTypeValues
        {
            get
            {
                return _inputTypeValues;
            }
            set
            {
                _inputTypeValues = value;
                RaisePropertyChanged("InputTypeValues");
            }
        }
        public List<EnumerationMember> OutputTypeValues
        {
            get
            {
                return _outputTypeValues;
            }
            set
            {
                _outputTypeValues = value;
                RaisePropertyChanged("OutputTypeValues");
            }
        }
        public MeterParameterSettingModel Model
        {
            get
            {
                return _temperatureTransmitterModel;
            }
            set
            {
                _temperatureTransmitterModel = value;
                RaisePropertyChanged("Model");
            }
        }
        public Visibility Channel2Visibility
        {
            get
            {
                return _channel2Visibility;
            }
            set
            {
                _channel2Visibility = value;
                RaisePropertyChanged("Channel2Visibility");
            }
        }
        private void SetChannel2Visibility(MeterType meterType)
        {
            // Only MczFrequency hides channel 2. Every other meter type, including the enum's
            // default value, shows it.
            if (meterType == MeterType.MczFrequency)
            {
                this.Channel2Visibility = Visibility.Collapsed;
            }
            else
            {
                this.Channel2Visibility = Visibility.Visible;
            }
        }
        private void SetBindingData(MeterType meterType)
        {
            // For example, an input member tagged MeterType(MczFrequency) appears only when the
            // page type is MczFrequency. A member with no MeterTypeAttribute never appears.
            this.InputTypeValues = Enum.GetValues(typeof(InputTypeValues))
                                        .Cast<object>()
                                        .Where(enumValue => FilterInvoke(enumValue, meterType))
                                        .Select(enumValue => new EnumerationMember()
                                        {
                                            Value = enumValue,
                                            Description = ((InputTypeValues)(enumValue)).GetEnumDescription()
                                        })
                                        .ToList();
            // Output codes are not filtered by meter type, so every meter page offers the same
            // output choices.
            this.OutputTypeValues = Enum.GetValues(typeof(OutputTypeValues))
                                          .Cast<object>()
                                          .Select(enumValue => new EnumerationMember()
                                          {
                                              Value = enumValue,
                                              Description = ((OutputTypeValues)(enumValue)).GetEnumDescription()
                                          })
                                          .ToList();
        }
        private bool FilterInvoke(object obj, MeterType meterType)
        {
            // The boxed value's ToString yields the member name, and Enum.Parse turns it back into
            // the enum value. That name is then used to look up the member's field.
            object objEnum = Enum.Parse(typeof(InputTypeValues), obj.ToString());
            try
            {
                // 取得 enum 的 Attribute 
                Attributes.MeterTypeAttribute attrib = typeof(InputTypeValues).GetField(objEnum.ToString())
                                                                      .GetCustomAttributes(typeof(Attributes.MeterTypeAttribute), false)
                                                                      .FirstOrDefault() as Attributes.MeterTypeAttribute;
                return attrib != null && attrib.MeterType == meterType;

            }
            catch (Exception)
            {
                // Any lookup failure drops the member from the list instead of throwing while the
                // list is being built.
                return false;
            }
        }
        #endregion
    }
}
