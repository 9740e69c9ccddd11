/*
 * Attribute with the same two lengths as ReadAttribute behind IInstructionParameterLength; only
 * the attribute's type tells the two apart.
 */
using System;

namespace ValneRia.SmartMCT.Client.Attributes
{
    public class WriteAttribute : Attribute,IInstructionParameterLength
    {
        /// <summary>
        /// Neither length is checked before it is stored.
        /// </summary>
        public WriteAttribute(int inputParameterLength, int outputParameterLength)
        {
            InputParameterLength = inputParameterLength;
            OutputParameterLength = outputParameterLength;
        }

        public int InputParameterLength { get ; set; }
        public int OutputParameterLength { get ; set; }
    }
}
