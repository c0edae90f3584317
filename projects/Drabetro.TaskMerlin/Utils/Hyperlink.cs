using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Drabetro.TaskMerlin.Utils
{
  /// <summary>
  /// Routines to open an application or navigate to an address on the internet.
  /// </summary>
  public class Hyperlink
  {
    #region Internet-related operations
    /// <summary>
    /// Launches the specified URL or email address in the 
    /// user's default web browser.
    /// </summary>
    /// <param name="linkText">URL or email address to use.</param>
    public static void FollowLink(string linkText)
    {
      try
      {
        // An empty link counts as a web link, so it opens the browser with a default address.
        bool isLink = IsUrl(linkText) || (linkText == string.Empty);
        if (isLink)
        {
          // The registry is read again on the next line.
          string url = DefaultBrowserExecutablePath;
          if (url != string.Empty)
          {
            // Any failure launching the browser directly falls through to the shell launch below.
            try
            {
              Process process = new Process();
              process.StartInfo.FileName = DefaultBrowserExecutablePath;
              process.StartInfo.Arguments = linkText;
              process.Start();
              return;
            }
            catch{}
          }
          // Reached only when the browser path is empty or launching it threw.
          if (linkText == string.Empty)
            linkText = "www.google.com";
          string target = IsLaunchableUri(linkText) ? linkText : "http://" + linkText;
          Process.Start(target);
        }
        else
        {
          // No http:// - assume it's an email address
          if (!IsLaunchableUri(linkText))
            throw new ArgumentException("The link is not a valid web or email address.");
          Process.Start(linkText);
        }
      }
      catch (Win32Exception ex)
      {
        // Win32 error -2147467259 implies the Outlook 2007 / Windows XP update issue.
        if (((uint)ex.ErrorCode == 0x80004005) && linkText.StartsWith("Outlook:"))
        {
          string addendum = @"See the ""Reference | Microsoft Outlook Integration"" topic in the TaskMerlin " +
                "help file for instructions on how to resolve this error.";
          MessageBox.Show("Hyperlink failed: " + linkText + "\n\n" + addendum, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          MessageBox.Show("Hyperlink failed: " + linkText, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Hyperlink failed: " + linkText, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Delegate for the async operation.
    /// </summary>
    /// <param name="form"></param>
    /// <param name="linkText"></param>
    delegate void OpenLinkHandler(Form form, string linkText);

    /// <summary>
    /// Expects a url or email address. Does the work on a separate thread.
    /// </summary>
    /// <param name="form">The form to display on.</param>
    /// <param name="url">Web address or email address.</param>
    public static void AsyncRunLinkUrl(Form form, string url)
    {
      // Create and invoke a delegate.
      OpenLinkHandler did = new OpenLinkHandler(AsyncHyperlink);
      // AsyncHyperlink runs on a thread-pool thread. Nothing waits for it, so errors surface only
      // through its own message boxes.
      did.BeginInvoke(form, url, null, null);
    }

    /// <summary>
    /// Checks to see if the operation is being executed on the 
    /// correct thread. 
    /// </summary>
    /// <param name="form"></param>
    /// <param name="linkText"></param>
    static void CrossThreadFollowlink(Form form, string linkText)
    {
      // FollowLink and its message boxes must run on the form's UI thread. Invoke blocks this
      // worker until they finish.
      if (form.InvokeRequired)
      {
        form.Invoke(new OpenLinkHandler(CrossThreadFollowlink), new object[] { form, linkText });
        return;
      }
      FollowLink(linkText);
    }

    /// <summary>
    /// Callback for the async start of hyperlink.
    /// </summary>
    /// <param name="form"></param>
    /// <param name="linkText"></param>
    static void AsyncHyperlink(Form form, string linkText)
    {
      try
      {
        CrossThreadFollowlink(form, linkText);
      }
      catch (Exception e)
      {
        MessageBox.Show("Unable to connect to [" + linkText + "]: " + e.Message);
      }
    }
    #endregion

    #region Private procedures
    /// <summary>
    /// Locates the *.exe file on the system designated as the default
    /// web browser to use for navigating the internet.
    /// </summary>
    static string DefaultBrowserExecutablePath
    {
      get
      {
        string path = Registry.Read(Microsoft.Win32.Registry.ClassesRoot,"http\\shell\\open\\command", "");
        // Lowercasing and removing quotes make the ".exe" search below case-insensitive.
        path = path.ToLower().Replace("\"", "");
        // Trailing arguments are cut off after the last ".exe", e.g. "c:\b\browser.exe -url %1"
        // becomes "c:\b\browser.exe".
        if (!path.EndsWith(".exe"))
          path = path.LastIndexOf(".exe") < 0 ? string.Empty : path.Substring(0, path.LastIndexOf(".exe") + 4);
        return path;
      }
    }

    /// <summary>
    /// Checks that the text is an absolute address with a scheme, not a local or network file path.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    private static bool IsLaunchableUri(string text)
    {
      Uri uri;
      return Uri.TryCreate(text, UriKind.Absolute, out uri) && !uri.IsFile && !uri.IsUnc;
    }

    /// <summary>
    /// Uses regular expressions to assert whether a string contains a url syntax.
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static bool IsUrl(string url)
    {
      // At least three dot-separated parts are required, so "a.b.c" matches but "a.com" does not.
      string pattern = @"^((ht|f)tp(s?)\:\/\/)?[a-zA-Z0-9\-\._]+(\.[a-zA-Z0-9\-\._]+){2,}(\/?)([a-zA-Z0-9\-\.\?\,\'\/\\\+&%\$#_]*)?$";
      return Regex.IsMatch(url.ToLower(), pattern);
    }
    #endregion
  }
}
