/*
 * Channel choices whose Description keys are looked up through LanguageMessages.GetString for
 * display.
 */
using System.ComponentModel;

namespace BriveLio.CalroTia.Version1_2.Enums
{
    public enum ChannelDetection
    {
        [Description("EnumChannelDetection_LeftRight")] LeftRight = 0,
        [Description("EnumChannelDetection_Left")] Left = 1,
        [Description("EnumChannelDetection_Right")] Right = 2
    }
}
