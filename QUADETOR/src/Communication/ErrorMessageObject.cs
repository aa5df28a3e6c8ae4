using System;
using QUADETOR.Structures;

namespace QUADETOR.Communication
{
    /// <summary>
    /// Zobecnuje popis errorové zprávy/výjimky
    /// Pokud je _message prázdná, vezme se popis z _ex
    /// </summary>
    public class ErrorMessageObject
    {
        // _message == null pokud se chce pouzit z _ex
        private string _message;
        private Exception _ex;

        public String Message
        {
            get
            {
                // An explicit message always wins over the exception text.
                if (_message != null)
                {
                    return _message;
                }
                else
                {
                    // This reaches the ex getter, so if both the message and the exception are
                    // null it throws instead of returning text.
                    return ex.ToString() + ": " + ex.Message;
                }
            }
        }

        public System.Exception ex
        {
            get
            {
                // Throwing here makes an object built without an exception fail on access rather
                // than return null.
                if (_ex == null)
                {
                    throw new Exception("Uninitialized " + this.GetType());
                }
                else
                {
                    return _ex;
                }
            }
        }

        /// <summary>
        /// Since no exception is given here, msg must not be null or Message will throw.
        /// </summary>
        public ErrorMessageObject(string msg) : this(msg, null) { }
        public ErrorMessageObject(string msg, Exception ex) {
            _message = msg;
            _ex = ex;
        }
    }
}
