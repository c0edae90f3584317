namespace Drabetro.TaskMerlin
{
    using System;

    internal class DatabaseVersionStore
    {
        private DBInformationTable Table;

        internal DatabaseVersionStore(DBInformationTable table)
        {
            this.Table = table;
        }

        internal Version GetDatabaseVersion()
        {
            string sql = "SELECT MAX(Version) FROM Information";
            // MAX over an empty table or all-NULL column yields NULL, which comes back as
            // DBNull.Value and is turned into an exception here.
            object result = this.Table.Database.ExecuteSQLScalar(sql);
            if (result == DBNull.Value)
            {
                throw new Exception("Could not find the database version");
            }
            string text = Convert.ToString(result);
            return this.ParseVersion(text);
        }

        internal Version SetDatabaseVersion(string version)
        {
            Version parsed = this.ParseVersion(version);
            string sql = "UPDATE Information SET Version = \"" + this.VersionToString(parsed) + "\"";
            this.Table.Database.ExecuteSQL(sql);
            return parsed;
        }

        internal Version SetDatabaseVersionWithStamp(string version)
        {
            Version parsed = this.ParseVersion(version);
            string sql = "UPDATE Information SET Version = \"" + this.VersionToString(parsed) + "\", DateStamp = NOW(), ActorIDStamp = 1";
            this.Table.Database.ExecuteSQL(sql);
            return parsed;
        }

        internal Version SetDatabaseVersionWithFullStamp(string version)
        {
            Version parsed = this.ParseVersion(version);
            string sql = "UPDATE Information SET Version = \"" + this.VersionToString(parsed) + "\", DateStamp = NOW(), ActorIDStamp = 1, ComputerIDStamp = 1";
            this.Table.Database.ExecuteSQL(sql);
            return parsed;
        }

        internal Version SetDatabaseVersionFromVersion(Version version)
        {
            string text = this.VersionToString(version);
            // Formats and then re-parses the value. A Version built with only two or three parts
            // has Build or Revision -1, giving a string like "1.2.-1.-1" that ParseVersion
            // rejects.
            return this.SetDatabaseVersionWithFullStamp(text);
        }

        internal string VersionToString(Version version)
        {
            return (version.Major.ToString() + "." + version.Minor + "." + version.Build + "." + version.Revision);
        }

        internal Version ParseVersion(string text)
        {
            string[] strArray;
            try
            {
                strArray = text.Split(".".ToCharArray());
                // Fields past the fourth are ignored, so "1.2.3.4.5" parses as 1.2.3.4.
                if (strArray.Length < 4)
                {
                    throw new Exception("Version only contains " + strArray.Length + " fields.");
                }
                Version version = new Version(Convert.ToInt32(strArray[0]), Convert.ToInt32(strArray[1]), Convert.ToInt32(strArray[2]), Convert.ToInt32(strArray[3]));
                return version;
            }
            catch (Exception exception)
            {
                // Wraps each failure in one message that keeps the cause as InnerException: a null
                // text, a non-numeric field, or a negative part that the Version constructor
                // refuses.
                throw new Exception("Unable to convert \"" + text + "\" to a version number.", exception);
            }
        }
    }
}
