/*
 * Exception types raised by the communication and structure code: DbIoException carries only a
 * message, while InvalidStructureException and WrongReplyException also keep the byte arrays
 * involved. Those byte fields are private and have no accessor, so callers see only the message.
 */
using System;
using QUADETOR.Structures;

namespace QUADETOR.Communication
{
    public class DbIoException : System.Exception
    {
        public DbIoException(string message)
            : base(message)
        { }
    }

    /// <summary>
    /// Indikuje spatnou strukturu zaznamu.
    /// </summary>
    public class InvalidStructureException : System.ApplicationException
    {
        /// <summary>
        /// Record bytes that failed parsing; null when built through the parameterless or
        /// message-only constructor.
        /// </summary>
        ByteArray structure;

        /// <summary>
        /// konstruktory
        /// </summary>
        public InvalidStructureException()
            : this(null, null)
        { }

        public InvalidStructureException(string message, ByteArray structure)
            : base(message) 
        {
            this.structure = structure;
        }

        public InvalidStructureException(string message)
            : this(message, null)
        { }
    }

    public class WrongReplyException : System.ApplicationException
    {
        ByteArray request;
        ByteArray answer;

        /// <summary>
        /// konstruktory
        /// </summary>
        public WrongReplyException()
            : this(null, null, null)
        { }

        public WrongReplyException(string message)
            : this(message, null, null)
        { }

        /// <summary>
        /// Stores the sent request and the received answer side by side; either may be null.
        /// </summary>
        public WrongReplyException(string message, ByteArray req, ByteArray ans)
            : base(message)
        {
            this.request = req;
            this.answer = ans;
        }
    }
}
