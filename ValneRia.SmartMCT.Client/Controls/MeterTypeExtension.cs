/*
 * Lets XAML pass a MeterType value: ProvideValue returns whatever MeterType holds, which starts as
 * the constructor argument.
 */
using System;
using System.Windows.Markup;

namespace ValneRia.SmartMCT.Client.Controls
{
    public class MeterTypeExtension:MarkupExtension
    {
        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return MeterType;
        }

        public MeterTypeExtension(Constants.MeterType meterType)
        {
            MeterType = meterType;
        }

        public Constants.MeterType MeterType { get; set; }
    }
}
