/*
 * Implements the message handler with no output: the information, warning, error, shutdown and
 * restart calls do nothing, and only the startup and shutdown flags are tracked.
 */
using System;

namespace Drabetro.TaskMerlin
{
    public class SimpleMsgHandler : DBMsgHandler
    {
        public SimpleMsgHandler()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override void StartupBegin(string msg)
        {
            // Ending any startup already under way first means a second StartupBegin without a
            // StartupEnd just sets the flag again rather than nesting.
            StartupEnd();

            _InStartup = true;
        }

        public override void StartupEnd()
        {
            // Only the flag changes here; the pause and resume hooks below do nothing, so the flag
            // is the whole of this handler's startup state.
            if (InStartup)
            {
                _InStartup = false;
            }
        }

        protected override void StartupPause()
        {
        }

        protected override void StartupResume()
        {
        }

        public override void ShutdownBegin()
        {
            // As with startup, any shutdown already under way is closed before the flag is set
            // again.
            ShutdownEnd();

            _InShutdown = true;
        }

        public override void ShutdownEnd()
        {
            if (InShutdown)
            {
                _InShutdown = false;
            }
        }

        public override void StartupInformation(string msg)
        {
        }

        public override void Information(string msg)
        {
        }

        public override void Warning(string msg, string msg2, Exception ex)
        {
        }

        public override void CriticalError(string msg, string msg2, Exception ex)
        {
        }

        public override void Shutdown()
        {
        }

        public override void Restart()
        {
        }
    }
}
