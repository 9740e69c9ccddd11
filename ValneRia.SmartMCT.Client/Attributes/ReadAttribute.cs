/*
 * Attribute carrying input and output parameter lengths behind IInstructionParameterLength, so
 * code can read them here or from WriteAttribute the same way.
 */
using System;

namespace ValneRia.SmartMCT.Client.Attributes
{
    public class ReadAttribute : Attribute, IInstructionParameterLength
    {
        /// <summary>
        /// Both lengths are stored as given, with no range check, so zero or negative values pass
        /// through.
        /// </summary>
        public ReadAttribute(int inputParameterLength,int  outputParameterLength)
        {
            InputParameterLength = inputParameterLength;
            OutputParameterLength = outputParameterLength;
        }

        public int InputParameterLength
        {
            get;set;
        }

        public int OutputParameterLength
        {
            get;set;
        }
    }
}
