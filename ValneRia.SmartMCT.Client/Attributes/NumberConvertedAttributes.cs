/*
 * Holds an internal contract for input and output lengths and a four-member enum numbered 0 to 3.
 */
namespace ValneRia.SmartMCT.Client.Attributes
{
    internal interface IInstructionParameterLength
    {
        int InputParameterLength { get; set; }
        int OutputParameterLength { get; set; }
    }

    public enum NumOfDecimalPlaces
    {
        Zero = 0,
        /// <summary>
        /// Values count up implicitly from Zero, so One is 1 and Three is 3.
        /// </summary>
        One,
        Two,
        Three
    }

    

}
