/*
 * Reads the PRE_SELL entry from the configuration file of the assembly running this code and turns
 * it into a flag: false only when the value is "true" in any letter case, true in every other
 * case.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace KinosGUI
{
    internal class CReadAppConfig
    {
        public static bool GetPreLaunchSettings()
        {
            bool needPartialFilterPackBehavior = true;
            Configuration config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
            if (config.AppSettings.Settings.Count > 0)
            {
                try
                {
                    // A missing key gives a null setting, so reading Value throws, and the catch
                    // returns true.
                    var value = config.AppSettings.Settings["PRE_SELL"].Value;
                    if (value.ToLower() == "true")
                    {
                        needPartialFilterPackBehavior = false;
                    }
                }
                catch (Exception)
                {
                    return needPartialFilterPackBehavior;
                }
            }
            return needPartialFilterPackBehavior;
        }
    }
}
