using System;

namespace Drabetro.TaskMerlin.Cpts.Actor
{
	/// <summary>
	/// Permission checks for actors.
	/// </summary>
	class Permission
	{
        /// <summary>
        /// Returns the result of the user's permission settings for the Cpt.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="cpt">The cpt.</param>
        /// <returns>True or false</returns>
        internal static Boolean HasPermission(ActorCpt user, NL cpt)
        {
            Dq permission = user.Dq;
            // Missing permission settings are treated as a data error and raise an exception
            // rather than denying access.
            if (permission == null)
            {
                throw new Exception("Invalid permission settings found for user \"" + user.Name + "\"");
            }
            return permission.bvd(cpt);
        }
	}
}
