/*
 * Treats a fixed-size byte buffer as a zero-terminated ASCII string. One byte of the buffer is
 * held back for the terminator, so LengthMaximal is one less than the buffer size. Value decodes
 * the bytes up to the first zero and re-encodes text on assignment. LengthActual and ToString both
 * decode the buffer anew on each call.
 */
using System;
using System.Text;
using QUADETOR.Structures;

namespace QUADETOR.Types
{
    public class QuadetorString : ByteArray
    {
        #region Constructors
        public QuadetorString(ByteArray structure)
        {
            // Resets the source's read position to the start before its bytes are taken over.
            structure.counter = 0;
            this._bytes = structure.bytes;
        }
        /// <summary>
        /// LengthMax counts the terminator too; for example, 21 gives room for 20 characters.
        /// </summary>
        public QuadetorString(int LengthMax)
        {
            this._bytes = new byte[LengthMax];
        }
        #endregion

        #region Properties

        public int LengthActual
        {
            get
            {
                // Decodes the whole buffer on each call, rather than keeping a stored length.
                return Value.Length;
            }
        }
        public int LengthMaximal
        {
            get
            {
                return bytes.Length - 1;
            }
        }

        public string Value
        {
            get
            {
                // Bytes are copied up to the first zero or LengthMaximal bytes; the buffer's final
                // byte is kept for the terminator and is not read.
                byte[] tempStrBytes = new byte[LengthMaximal];
                int i;
                for (i = 0; i < LengthMaximal; i++)
                {
                    if (i > LengthMaximal)
                    {
                        log.Error("String is not terminated by null character.");
                    }
                    if (bytes[i] == 0)
                        break;
                    tempStrBytes[i] = bytes[i];
                }
                return new ASCIIEncoding().GetString(tempStrBytes, 0, i);
            }
            set
            {
                if (bytes == null)
                {
                    log.Fatal("Value is null");
                    return;
                }
                String temp = value;
                // The text is cut by characters; ASCII uses one byte per character, so the kept
                // text plus its terminator fits the buffer.
                if (value.Length > LengthMaximal)
                {
                    log.Info("String too long");
                    temp = temp.Substring(0, LengthMaximal);
                }
                // The extra space reserves one byte, which the next line turns into the zero
                // terminator; for example, "AB" becomes 'A', 'B', 0. Characters outside ASCII are
                // encoded as '?'.
                byte[] tempBytes = new ASCIIEncoding().GetBytes(temp + " ");
                tempBytes[tempBytes.Length - 1] = 0;
                // Bytes after the written terminator are left as they were, and the getter never
                // reads them because it stops at the first zero.
                for (int i = 0; i < tempBytes.Length; i++)
                {
                    bytes[i] = tempBytes[i];
                }
            }

        }
        #endregion

        /// <summary>
        /// returns real Value of String 
        /// </summary>
        public override string ToString()
        {
            return this.Value;
        }
    }
}
