/*
 * Attribute that holds a display string, stored as given by its constructor and settable later.
 */
using System;

namespace ValneRia.SmartMCT.Client.Attributes
{
    public class DisplayAttribute : Attribute
    {
        public DisplayAttribute(string display)
        {
            Display = display;
        }

        public string Display { get; set; }
    }
}
