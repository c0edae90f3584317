/*
 * Holds the application's settings as public fields on a class marked Serializable, so the whole
 * object can be persisted and restored as one value. Nested settings objects and several fields
 * get defaults through field initializers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;


namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Configuration settings for the TaskMerlin.
	/// </summary>
	[Serializable()]
	public class TMConfig
	{
        /// <summary>
        /// Field initializers run on construction, so every new instance starts with the defaults
        /// shown and non-null nested settings objects.
        /// </summary>
        public TMConfig() {}
        public bool RDSSupported;
        public DatabaseSettings CurrentDatabase=new DatabaseSettings();
        public bool OpenStartupDatabase;
        public DatabaseSettings StartupDatabase=new DatabaseSettings();
        public bool ShowDatabaseWizard=true;
        public RecentDatabaseSettings RecentDatabases=
            new RecentDatabaseSettings();
        public Point Location;
        public Size Size;
        /// <summary>
        /// Window state is kept as a plain int, not an enum type.
        /// </summary>
        public int WindowState;
        public bool ShowInStatusArea;
        public bool UseGlobalHotKey;
        public int GlobalHotKeyModifier=2;
        public char GlobalHotKey='T';
        public uint FilterMode;
        public bool AllowVisualStyles=true;
        public bool AllowAlphaBlending=true;
        public int RenderStyle;
        public bool AllowFormChrome;
        public SplashScreenSettings SplashScreen=new SplashScreenSettings();
        public TipSettings Tips=new TipSettings();
        public PaneSettings PropertiesPane=new PaneSettings();
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public  string Layout=string.Empty;
        public int PropertiesPaneColumnNameWidth;

	}
}
