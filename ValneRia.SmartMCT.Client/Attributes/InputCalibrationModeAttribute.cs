/*
 * Attribute holding InputCalibrationMode values, taken as params so they can be listed inline.
 */
using ValneRia.SmartMCT.Client.Constants;
using System;

namespace ValneRia.SmartMCT.Client.Attributes
{
    public class InputCalibrationModeAttribute : Attribute
    {
        /// <summary>
        /// With no arguments, params gives an empty array rather than null.
        /// </summary>
        public InputCalibrationModeAttribute(params InputCalibrationMode[] inputCalibrationMode)
        {
            InputCalibrationMode = inputCalibrationMode;
        }

        public InputCalibrationMode[] InputCalibrationMode { get; set; }
    }
}
