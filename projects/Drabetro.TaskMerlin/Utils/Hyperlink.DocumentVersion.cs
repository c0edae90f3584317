/*
 * Opens links in external processes. A URL or an empty link goes to the browser found in the
 * registry's http open command, falling back to letting the shell start the link. Any other text
 * is passed straight to Process.Start. OpenAsync starts the work on a delegate thread, then moves
 * the actual open onto the form's UI thread with Invoke. Failures are reported in message boxes
 * rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.Utils
{
    class Hyperlink
    {
        private delegate void OpenLinkHandler(Form form, string link);

        /// <summary>
        /// Starts explorer with "/e," plus the path. If that throws, it starts explorer with no
        /// arguments. A failure there is shown to the user.
        /// </summary>
        private static void OpenInExplorer(string path)
        {
            try
            {
                string explorer = "explorer.exe";
                try
                {
                    Process process = new Process();
                    process.StartInfo.FileName = explorer;
                    process.StartInfo.Arguments = "/e," + path;
                    process.Start();
                    return;
                }
                catch
                {
                }
                Process.Start(explorer);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hyperlink failed: " + path, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        internal static void Open(string link)
        {
            try
            {
                // An empty link counts as a web link, so it opens the browser with no page.
                bool isWebLink = IsUrl(link) || link == string.Empty;
                if (isWebLink)
                {
                    string browser = BrowserPath;
                    if (browser != string.Empty)
                    {
                        try
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = BrowserPath;
                            process.StartInfo.Arguments = link;
                            process.Start();
                            return;
                        }
                        catch
                        {
                        }
                    }
                    // The empty-link default is used only when no browser was found or the browser
                    // launch failed.
                    if (link == string.Empty)
                    {
                        link = "www.google.com";
                    }
                    Process.Start(link);
                }
                else
                {
                    Process.Start(link);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hyperlink failed: " + link, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns at once; OpenAndReport runs on a thread-pool thread through the delegate's
        /// BeginInvoke.
        /// </summary>
        internal static void OpenAsync(Form form, string link)
        {
            OpenLinkHandler handler = new OpenLinkHandler(OpenAndReport);
            handler.BeginInvoke(form, link, null, null);
        }

        private static void OpenOnUiThread(Form form, string link)
        {

            // Invoke blocks the worker thread until Open finishes on the UI thread, and rethrows
            // any exception there, which OpenAndReport then catches.
            if (form.InvokeRequired)
            {
                OpenLinkHandler handler = new OpenLinkHandler(OpenOnUiThread);
                form.Invoke(handler, new object[] { form, link });
            }
            else
            {
                Open(link);
            }

        }
        private static void OpenAndReport(Form form, string link)
        {
            try
            {
                OpenOnUiThread(form, link);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to connect to [" + link + "]: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the default value of HKCR\http\shell\open\command, lowercases it, strips quotes
        /// and cuts everything after the last ".exe". For example, "\"C:\Apps\B.exe\" -- \"%1\""
        /// becomes "c:\apps\b.exe". A command with no ".exe" yields an empty string.
        /// </summary>
        private static string BrowserPath
        {
            get
            {
                string path = Riverview.Registry.Read(Microsoft.Win32.Registry.ClassesRoot, @"http\shell\open\command", "");
                path = path.ToLower().Replace("\"", "");
                if (!path.EndsWith(".exe"))
                {
                    int exeIndex = path.LastIndexOf(".exe");
                    path = exeIndex >= 0 ? path.Substring(0, exeIndex + 4) : string.Empty;
                }
                return path;
            }
        }

        /// <summary>
        /// The text is lowercased before matching and may start with http, https, ftp or ftps
        /// followed by ://. The host before any path needs at least two further dot-separated
        /// parts, so "a.b.c" matches while "a.b" does not.
        /// </summary>
        internal static bool IsUrl(string text)
        {
            string pattern = "^((ht|f)tp(s?)\\:\\/\\/)?[a-zA-Z0-9\\-\\._]+(\\.[a-zA-Z0-9\\-\\._]+){2,}(\\/?)([a-zA-Z0-9\\-\\.\\?\\,\\'\\/\\\\\\+&%\\$#_]*)?$";
            return System.Text.RegularExpressions.Regex.IsMatch(text.ToLower(), pattern);
        }
    }
}
