// Stand-in for aejw.Network.NetworkDrive, which shows the Windows map / disconnect network drive
// dialogs. Those dialogs do not exist here: each call shows a plain message box saying so.
using System.Windows.Forms;

namespace aejw.Network
{
    /// <summary>
    /// Shows a note in place of the Windows network drive dialogs.
    /// </summary>
    public class NetworkDrive
    {
        /// <summary>
        /// Shows the note in place of the Map Network Drive dialog.
        /// </summary>
        public void ShowConnectDialog(Form parent)
        {
            MessageBox.Show(parent, "The Windows Map Network Drive dialog is not available here.", "Map Network Drive");
        }

        /// <summary>
        /// Shows the note in place of the Disconnect Network Drive dialog.
        /// </summary>
        public void ShowDisconnectDialog(Form parent)
        {
            MessageBox.Show(parent, "The Windows Disconnect Network Drive dialog is not available here.", "Disconnect Network Drive");
        }
    }
}
