using System;
using System.Windows.Forms;

namespace QUADETOR.GUILib
{
    /// <summary>
    /// Where a dialog reports the result of a device operation: showMessage asks the user,
    /// displayMessage only shows a status line.
    /// </summary>
    public interface IOperationResultProvider
    {
        DialogResult showMessage(string message);
        DialogResult showMessage(string message, Exception ex);
        void displayMessage(string message);
    }
}
