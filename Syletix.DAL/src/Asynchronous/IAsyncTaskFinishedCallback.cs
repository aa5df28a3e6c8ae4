/*
 * Callback contract for finished asynchronous commands. spCallback wraps taskFinishedCallback in a
 * delegate and passes it to BeginInvoke with an argument array.
 */
using System;

namespace Syletix.DAL.Asynchronous
{
    public interface IAsyncTaskFinishedCallback
    {
        #region Methods (2) 
        // Public Methods (2) 

        void taskFinishedCallback(object result);
        void BeginInvoke(Delegate d, object param);

        #endregion Methods 
    }
}
