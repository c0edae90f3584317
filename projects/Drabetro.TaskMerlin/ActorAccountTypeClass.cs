/*
 * Maps ActorAccountType values to display labels, so LimitedLogin shows as "User" and NoLogin as
 * "None"; any value the switch does not list gives "Unknown".
 */
using System;

namespace Drabetro.TaskMerlin
{
	public class ActorAccountTypeClass
	{
		public static String Description( ActorAccountType type )
		{
            switch( type )
            {
                case ActorAccountType.None:
                    return "Not set";
                case ActorAccountType.Administrator:
                    return "Administrator";
                case ActorAccountType.LimitedLogin:
                    return "User";
                case ActorAccountType.NoLogin:
                    return "None";
                default:
                    return "Unknown";
            }
		}
	}
}
