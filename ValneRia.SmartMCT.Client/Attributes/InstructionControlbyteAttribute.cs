/*
 * Field attribute that pairs a Channel with an InstructionControlbytes value, with both set by its
 * constructor.
 */
using ValneRia.SmartMCT.Client.Constants;
using System;

namespace ValneRia.SmartMCT.Client.Attributes
{
    /// <summary>
    /// AllowMultiple lets the same field carry this attribute more than once, so code reading it
    /// must expect several instances.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public  class InstructionControlbyteAttribute : Attribute
    {
        public InstructionControlbyteAttribute(Channel channel, InstructionControlbytes instructionControlbytes)
        {
            Channel = channel;
            InstructionControlbyte = instructionControlbytes;

        }

        public  Channel Channel { get; set; }
        public  InstructionControlbytes InstructionControlbyte { get; set; }
    }
}
