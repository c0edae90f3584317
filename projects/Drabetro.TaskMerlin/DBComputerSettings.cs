/*
 * Holds a TMComputerState in a public field that the internal constructor sets first.
 */
namespace Drabetro.TaskMerlin
{
    public class DBComputerSettings
    {
        public TMComputerState Settings;

        internal DBComputerSettings(TMComputerState settings)
        {
            Settings = settings;
        }
    }
}
