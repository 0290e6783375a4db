/*
 * Reads the no-driver print type from the settings section of the print configuration file.
 */
using Cash.Common.Global;

namespace Cash.Common
{
    public class PrintSetting
    {
        public static string NoDriverPrintType()
        {
            return LocalResources.Read(GlobalData.SecSettings, "NoDriverPrintType", GlobalData.PRINT_CONFIG);
        }





    }
}
