/*
 * Static helpers for files and paths: writing text to disk, joining a folder and a name with a
 * backslash, turning line breaks into spaces, choosing an unused numbered file name, and deciding
 * whether a path is on a non-Windows network share. The methods share no state and can be called
 * in any order; only IsForeignNetworkPath relies on Drive to resolve drive letters and provider
 * names.
 */
using System;
using System.IO;
using System.Text;

namespace Drabetro.TaskMerlin.Utils {
    internal class File {
        internal static void WriteText(string path, string text) {
            // Create truncates an existing file, so no old trailing bytes remain after the new
            // text.
            FileStream fileCurrent = new FileStream(path, FileMode.Create);
            // Encoding.Default depends on the runtime, so the bytes written for non-ASCII text can
            // differ between platforms.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(text);
            fileCurrent.Write(bytes, 0, bytes.Length);
            fileCurrent.Close();
        }
        internal static Boolean IsForeignNetworkPath(string fileName) {
            string strFileName = fileName;
            string strTemp;
            string strTemp1;
            try {
                // Only a drive-letter prefix such as "c:" is resolved, uppercased, to a remote
                // name; any other path is tested as given.
                if (fileName.Length >= 2 && Char.IsLetter(fileName[0]) && fileName[1] == ':') {
                    strFileName = Drive.GetRemoteName(fileName.Substring(0, 2).ToUpper());
                }
                if (strFileName == string.Empty) {
                    return false;
                }

                // A UNC path is foreign when its provider name is anything other than the Windows
                // network's; non-UNC paths give false.
                if (strFileName.StartsWith(@"\\")) {
                    strTemp = Drive.GetNetworkProviderName(strFileName, null);
                    if (strTemp != "Microsoft Windows Network") {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception e) {
                string strMessage;
                strTemp1 = "The network type is unknown.\n\n" +
                    "Message: " + e.Message + "\nPath: " + fileName + "\nRemote name: " + strFileName;
                strMessage = strTemp1;
                throw new Exception(strMessage, e);
            }
        }

        internal static string CombinePath(string folder, string fileName) {
            if (fileName == string.Empty) {
                return folder;
            } else if (folder.EndsWith("\\")) {
                return folder + fileName;
            } else {
                return folder + "\\" + fileName;
            }
        }

        internal static string RemoveLineBreaks(string text) {
            // Each CR and LF becomes one space, so "a\r\nb" turns into "a  b" and the length stays
            // the same.
            return text.Replace('\r', ' ').Replace('\n', ' ');
        }

        internal static string GetUniqueFileName(string fileName, string newExtension) {
            string strExtension = System.IO.Path.GetExtension(fileName);
            string strFileName = System.IO.Path.ChangeExtension(fileName, newExtension);

            // For "C:\d\r.txt" and ".bak" the first candidate is "C:\d\r.bak1.txt"; the counter
            // rises until no file with that name exists.
            int count = 1;
            while (System.IO.File.Exists(strFileName + count.ToString() + strExtension)) {
                count++;
            }
            string strNameAndPath = strFileName + count.ToString() + strExtension;

            return strNameAndPath;
        }
    }
}
