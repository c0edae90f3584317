/*
 * Exposes application settings as typed properties over one AppOptions instance, which is passed
 * in at construction and read on every access instead of being copied. Path properties build on
 * one another from the executable's startup folder. Database properties read and write the current
 * database entry, and the filter properties each test one bit of a mode value. The startup
 * properties keep "show the wizard" and "open a startup database" from both being on, because
 * setting either one to true clears the other.
 */
using System.Windows.Forms;

namespace Drabetro.TaskMerlin 
{
    class SettingsFacade
    {
        AppOptions Options;
        
        internal SettingsFacade(AppOptions options)
        {
            Options = options;
        }

        internal string AppDirectory
        {
            get { return Application.StartupPath; }
        }

        internal string TemplatesDirectory
        {
            // A backslash and the folder name are appended, so a startup folder X gives
            // X\Templates.
            get { return AppDirectory + @"\Templates"; }
        }

        internal string NewDatabaseTemplatePath
        {
            get { return TemplatesDirectory + @"\New_tmdb.dat"; }
        }

        internal string ExampleDatabaseTemplatePath
        {
            get { return TemplatesDirectory + @"\NewExample_tmdb.dat";}
        }

        internal string GetTemplatePath(bool UseExample)
        {
            // The example template is chosen only when UseExample is true; otherwise the
            // new-database template path is returned.
            if (!UseExample) return NewDatabaseTemplatePath;
            return ExampleDatabaseTemplatePath;
        }

        internal string DatabasePath
        {
            get { return Options.TMConfig.CurrentDatabase.Path; }
            set
            {
                Options.TMConfig.CurrentDatabase.Path = value;
            }
        }

        /// <summary>
        /// No database is set, so there is nothing for the single-instance lock to hold.
        /// </summary>
        internal bool NoDatabase
        {
            // Only an exactly empty string counts here, because a null path compared with
            // string.Empty gives false.
            get { return DatabasePath == string.Empty; }
        }

        internal bool HasServer
        {
            // Any value other than an empty string, including whitespace, counts as having a
            // server.
            get { return Options.TMConfig.CurrentDatabase.Server != string.Empty; }
        }


        internal string ServerName
        {
            get { return Options.TMConfig.CurrentDatabase.Server; }
            set
            {
                Options.TMConfig.CurrentDatabase.Server = value;
            }
        }

        internal int LastLoginID
        {
            get { return Options.TMConfig.CurrentDatabase.LastLoginID; }
            set
            {
                Options.TMConfig.CurrentDatabase.LastLoginID = value;
            }
        }

        internal bool AutoLoginEnabled
        {
            get { return Options.TMConfig.CurrentDatabase.AutoLogin; }
            set
            {
                Options.TMConfig.CurrentDatabase.AutoLogin = value;
            }
        }

        internal string AutoLoginKey
        {
            get { return Options.TMConfig.CurrentDatabase.AutoLoginKey; }
            set
            {
                Options.TMConfig.CurrentDatabase.AutoLoginKey = value;
            }
        }

        internal bool FilterBit1Enabled
        {
            // FilterMode is read as a set of bits, so a mode of 0x05 turns on bits 1 and 4 and
            // leaves bits 2, 8 and 16 off.
            get { return (Options.TMConfig.FilterMode & 0x01) != 0; }
        }

        internal bool FilterBit2Enabled
        {
            get { return (Options.TMConfig.FilterMode & 0x02) != 0; }
        }

        internal bool FilterBit4Enabled
        {
            get { return (Options.TMConfig.FilterMode & 0x04) != 0; }
        }

        internal bool FilterBit8Enabled
        {
            get { return (Options.TMConfig.FilterMode & 0x08) != 0; }
        }

        internal bool FilterBit16Enabled
        {
            get { return (Options.TMConfig.FilterMode & 0x10) != 0; }
        }

        internal bool ShowDatabaseWizard
        { 
            get { return Options.TMConfig.ShowDatabaseWizard; }
            set
            {
                Options.TMConfig.ShowDatabaseWizard = value;
                // Turning the wizard on clears the startup-database flag, while turning it off
                // leaves that flag unchanged.
                if (value) Options.TMConfig.OpenStartupDatabase = false;
            }
        }


        /// <summary>
        /// This causes no startup database to appear
        /// </summary>
        internal bool NoStartupAction
        {
            get
            {
                // This is true only when both the wizard flag and the startup-database flag are
                // off.
                return !Options.TMConfig.ShowDatabaseWizard && !Options.TMConfig.OpenStartupDatabase;
            }
            set
            {
                // Setting false turns the startup-database flag on but leaves the wizard flag as
                // it was.
                Options.TMConfig.OpenStartupDatabase = !value;
                if (value) Options.TMConfig.ShowDatabaseWizard = false;
            }
        }

        internal bool OpenStartupDatabase
        {
            get 
            {
                // The wizard takes precedence, so a stored startup flag of true still reads false
                // while the wizard is on.
                return (!Options.TMConfig.ShowDatabaseWizard && Options.TMConfig.OpenStartupDatabase); 
            }
            set
            {
                Options.TMConfig.OpenStartupDatabase = value;
                if (value) Options.TMConfig.ShowDatabaseWizard = false;
            }
        }

        internal bool WebLockingEnabled 
        { 
            get { return Options.TMDBConfig.WebLocking.Enabled; }
            // Unlike the other settings, this one is stored in TMDBConfig rather than TMConfig.
            set { Options.TMDBConfig.WebLocking.Enabled = value; }
        }

    }
}
