/*
 * Exposes one static byte array that is shared across the whole process.
 */
namespace ValneRia.SmartMCT.Client.Constants
{
    public class ParamReference
    {
        static public byte[] byteSendArr;
    }
}
