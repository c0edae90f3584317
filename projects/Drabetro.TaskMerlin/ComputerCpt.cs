/*
 * Wraps a computer database row as a node in a layered tree, casting the base class's layer,
 * parent and row fields to computer-specific types. LoginState derives a login status from the
 * row's stored login, logout and refresh times. A refresh older than StaleDays before now marks a
 * login as stale. Pinged checks reachability by pinging the computer's Name. A node whose ID
 * equals its parent's ID is not shown.
 */
using System;

namespace Drabetro.TaskMerlin
{
    //This is the computer container object. It is a pseudo parent.
    public class ComputerCpt : DBCpt
    {
        public const int
            StaleDays = 1;

        internal ComputerCpt(ComputerCptLayer layer, ComputerCpt parentCpt, DBComputerRow dbRow) :
            base(layer, parentCpt, dbRow) { }

        protected override void OnThrowCptRowException(string message)
        {
            // Row errors are raised as a ComputerCptRowException that carries this node.
            throw new ComputerCptRowException(this, message);
        }

        public new ComputerCptLayer Layer
        {
            get { return (ComputerCptLayer)_Layer; }
        }

        public new ComputerCpt Parent
        {
            get { return (ComputerCpt)_Parent; }
        }

        public new DBComputerRow DBRow
        {
            get { return (DBComputerRow)_DBRow; }
        }

        public override string RowFilter
        {
            get { return string.Empty; }
        }

        public override int ImageIndex
        {
            get { return (int)Images.Index.Library.Computer; }
        }

        protected override bool IsShown
        {
            // Reading this needs Parent to be set, since it compares this node's ID with the
            // parent's.
            get { return (ID != Parent.ID); }
        }

        private DateTime StaleCutOff
        {
            // Recomputed on each read from local time; with StaleDays of 1 and the time now at
            // noon, any refresh before noon yesterday counts as stale.
            get { return DateTime.Now.AddDays(-StaleDays); }
        }
        public ComputerLoginState LoginState
        {
            get
            {
                TMComputerState tMComputerState = DBRow.Data.TMComputer.Settings;
                TMEventState login = tMComputerState.Login;
                TMEventState logout = tMComputerState.Logout;
                TMEventState refreshTime = tMComputerState.Refresh;
                // A missing login or refresh time means logged out, whatever the other times hold.
                if (!login.Time.HasValue)
                {
                    return ComputerLoginState.LoggedOut;
                }
                else if (!refreshTime.Time.HasValue)
                {
                    return ComputerLoginState.LoggedOut;
                }
                else if (!logout.Time.HasValue)
                {
                    // With no logout recorded, the login stands, and only the refresh age decides
                    // between stale and live.
                    if (refreshTime.Time.Value < StaleCutOff)
                    {
                        return ComputerLoginState.LoggedInStale;
                    }
                    else
                    {
                        return ComputerLoginState.LoggedIn;
                    }
                }
                else if (logout.Time.Value >= login.Time.Value)
                {
                    // A logout at or after the login ends the session, so equal times count as
                    // logged out.
                    return ComputerLoginState.LoggedOut;
                }
                else if (refreshTime.Time.Value < StaleCutOff)
                {
                    return ComputerLoginState.LoggedInStale;
                }
                else
                {
                    return ComputerLoginState.LoggedIn;
                }
            }
        }

        public bool Pinged
        {
            get
            {
                bool returnValue = false;

                System.Net.NetworkInformation.Ping pinger = null;//ping machine instance holder

                try
                {
                    pinger = new System.Net.NetworkInformation.Ping();

                    int timeout = 3000;
                    // Any failure, such as a name that cannot be resolved, is caught and reported
                    // as false after up to 3000 ms.
                    System.Net.NetworkInformation.PingReply reply = pinger.Send(Name, timeout);
                    returnValue = (reply.Status == System.Net.NetworkInformation.IPStatus.Success);
                }
                catch
                {
                }
                finally
                {
                    if (pinger != null)
                    {
                        pinger.Dispose(); pinger = null;
                    }
                }
                return returnValue;
            }
        }
    }
}
