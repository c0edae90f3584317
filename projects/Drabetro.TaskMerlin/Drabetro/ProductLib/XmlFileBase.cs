/*
 * Abstract base for an XML file named by Filename, whose subclasses implement Read and Write.
 * HandleInvalidOperationException rethrows any error whose HRESULT differs from the one constant,
 * and asks the user before recreating the file with Write.
 */
using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Drabetro.ProductLib
{
    public abstract partial class XmlFileBase
    {
        public string Filename;

        public abstract void Write();
        public abstract void Read();

        public XmlFileBase(string filename)
        {
            Filename = filename;
        }
        public void HandleInvalidOperationException(InvalidOperationException ex, string fileType, string description)
        {
            const uint XmlException = 0x80131509;

            /// Only handle XML decoding exceptions
            uint hRes = (uint)Marshal.GetHRForException(ex);
            if (hRes != XmlException)
            {
                throw ex;
            }
            // The fileType text appears in both the message and the dialog caption.
            string errMsg = "The " + fileType + " contains errors and needs to be recreated.";

            DialogResult choice = MessageBox.Show(errMsg +
                   "\n\nDo you wish to do this now?\n________________________________________\n\nFile: " +
                    Filename + "\nDescription: " + description,
                 fileType + " error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Choosing No throws with ex as the inner exception. Choosing Yes overwrites the file
            // with whatever Write produces from the current in-memory state.
            if (choice == DialogResult.No)
            {
                throw new Exception(errMsg, ex);
            }
            /// Recreate the file
            Write();
        }
    }
}
