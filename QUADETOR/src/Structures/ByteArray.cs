using System;
using System.Text;
using QUADETOR.Types;

namespace QUADETOR.Structures
{
    /// <summary>
    /// Fixed-size byte buffer with a shared cursor (counter); every overload without a position
    /// reads or writes at counter and then advances it by the value's width.
    /// </summary>
    public class ByteArray
    {
        protected Byte[] _bytes;
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ByteArray));
        private UInt16 _counter;

        /// <summary>
        /// Concatenates both operands into a new array; neither operand's buffer is modified.
        /// </summary>
        public static ByteArray operator + (ByteArray ba1, ByteArray ba2)
        {
            Byte[] bytes1 = ba1.bytes;
            Byte[] bytes2 = ba2.bytes;
            Byte[] resultBytes = new Byte[bytes1.Length + bytes2.Length];
            for (int i = 0; i < bytes1.Length; i++)
            {
                resultBytes[i] = bytes1[i];
            }
            for (int i = 0; i < bytes2.Length; i++)
            {
                resultBytes[bytes1.Length + i] = bytes2[i];
            }
            return new ByteArray(resultBytes);
        }
        public Byte[] bytes
        {
            get { return _bytes; }
        }

        public ByteArray()
        {            
        }

        public ByteArray(Byte[] bytes)
        {
            _bytes = bytes;
        }

        /// <summary>
        /// Copies bytes[start] up to but not including bytes[stop], so the result has stop - start
        /// bytes.
        /// </summary>
        public ByteArray(Byte[] bytes, UInt16 start, UInt16 stop)
        {
            _bytes = new Byte[stop - start];
            for (int i = 0; i < stop - start; i++)
            {
                this.bytes[i] = bytes[start + i];
            }
        }

        public ByteArray(UInt16 length)
        {
            _bytes = new Byte[length];
        }

        public UInt16 counter
        {
            get { return _counter; }
            set { _counter = value; }
        }

        /// <summary>
        /// Zavola tuto metodu na zacatku nove fromByteArray metody
        /// </summary>
        /// <param name="structure">Pole bytu</param>
        /// <param name="structureName">name of structure - ocs data type</param>
        /// <param name="length">Delka pole structure</param>
        public void checkNullAndLength(ByteArray structure, string structureName, int length)
        {
            // Also throws when the byte count differs from length, so a record can only be decoded
            // from a buffer of exactly its own size.
            if (structure == null || structure.bytes.Length != length) throw new
                QUADETOR.Communication.InvalidStructureException(structureName, structure);
        } 
        
        /// <summary>
        /// Function calculates CRC
        /// </summary>
        /// <param name="start">index of first byte which takes part in calculation        /// </param>
        /// <param name="stop">index of last byte which takes part in calculation</param>
        /// <returns>16bit CRC</returns>
        public UInt16 calcCrc(UInt16 start, UInt16 stop)
        {
            // Only the count stop - start is used and the loop always begins at index 0, so start
            // only shortens the range. With stop = length - 2 the range is every byte before the
            // last two.
            UInt16 arrLength = (UInt16)(stop - start);
            // Reflected CRC-16 with polynomial 0xA001 and initial value 0xFFFF. The low bit is
            // tested before each right shift, and the polynomial is XORed in when that bit was 1.
            UInt64 Res = 0xFFFF;
            UInt64 CRC = 0xA001;

            for (int i = 0; i < arrLength; i++)
            {
                Res = Res ^ this.bytes[i];

                for (int j = 0; j < 8; j++)
                {
                    UInt64 tmp = Res % 2;
                    Res = Res >> 1;
                    if (tmp == 1)
                        Res = Res ^ CRC;
                }
            }

            return (UInt16)Res;
        }

        /// <summary>
        /// Function generates check sum at the last byte (stop+1 byte) of array from start to stop
        /// </summary>
        /// <param name="start">index of first byte which takes part in an operation</param>
        /// <param name="stop">index of last byte which takes part in an operation</param>
        public void genSum(UInt16 start, UInt16 stop)
        {
            // Writes the sum one past stop, so the buffer must have room at index stop + 1.
            this.bytes[stop + 1] = this.calcSum(start, stop);
        }

        /// <summary>
        /// Function generates check sum at the last byte (bytes.length - 1) of array bytes
        /// </summary>
        public void genSum()
        {
            // Stores the sum in the last byte, computed over every byte before it.
            this.append_u8((UInt16)(this.bytes.Length - 1), this.calcSum(0, (UInt16)(this.bytes.Length - 1)));
        }

        /// <summary>
        /// Function generates CRC at the last two bytes (stop+1 LSB, stop+2 MSB) of array from start to stop
        /// </summary>
        /// <param name="start">index of first byte which takes part in an operation</param>
        /// <param name="stop">index of last byte which takes part in an operation</param>
        public void genCrc(UInt16 start, UInt16 stop)
        {
            UInt16 crc = this.calcCrc(start, stop);
            // The low byte is written first here, while genCrc() and checkCrc() store and read the
            // CRC with the high byte first.
            this.bytes[stop + 1] = (Byte)(crc & 0x00ff);
            this.bytes[stop + 2] = (Byte)(crc >> 8);
        }

        /// <summary>
        /// Function generates CRC at the last two bytes (length-2 MSB, length-1 LSB) of array bytes
        /// </summary>
        public void genCrc()
        {
            // Stores the CRC in the last two bytes with the high byte first, computed over every
            // byte before them.
            this.append_u16_BE((UInt16)(this.bytes.Length - 2), this.calcCrc(0, (UInt16)(this.bytes.Length - 2)));
        }

        /// <summary>
        /// Function calculates check sum - sum of bytes modulo 256
        /// </summary>
        /// <param name="start">index of first byte which takes part in an operation</param>
        /// <param name="stop">index of last byte which takes part in an operation</param>
        /// <returns>The check sum</returns>
        public Byte calcSum(UInt16 start, UInt16 stop)
        {
            // Like calcCrc, the loop always starts at index 0 and uses only stop - start as a
            // count. The Byte sum wraps, so the result is the sum modulo 256; for example 0xFF +
            // 0x02 gives 0x01.
            UInt16 arrLength = (UInt16)(stop - start);
            Byte sum = 0;
            for (int i = 0; i < arrLength; i++)
            {
                sum += this.bytes[i];
            }
            return sum;
        }

        /// <summary>
        /// Check CRC of bytes array between indexes start and stop
        /// </summary>
        /// <param name="start">index of first byte which takes part in an operation</param>
        /// <param name="stop">index of last byte which takes part in an operation</param>
        /// <returns>true if CRC is ok</returns>
        public Boolean checkCrc(UInt16 start, UInt16 stop)
        {
            // Compares against the two bytes at stop and stop + 1, read with the high byte first,
            // which matches the layout written by genCrc().
            return this.calcCrc(start, stop) == this.read_u16_BE(stop);
        }

        /// <summary>
        /// Check CRC of bytes array between indexes 0 and length-2
        /// </summary>
        /// <returns>true if CRC is ok</returns>
        public Boolean checkCrc()
        {
            return this.checkCrc(0, (UInt16)(this.bytes.Length - 2));
        }

        /// <summary>
        /// Check sum of bytes array between indexes start and stop
        /// </summary>
        /// <param name="start">index of first byte which takes part in an operation</param>
        /// <param name="stop">index of last byte which takes part in an operation</param>
        /// <returns>true if sum is ok</returns>
        public Boolean checkSum(UInt16 start, UInt16 stop)
        {
            Boolean result = false;
            Byte sum = this.calcSum(start, stop);

            // The stored sum is expected at index stop itself, which is the last byte for
            // checkSum().
            if (sum == this.bytes[stop])
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Check sum of bytes array between indexes 0 and length-1
        /// </summary>
        /// <returns>true if sum is ok</returns>
        public Boolean checkSum()
        {
            return this.checkSum(0, (UInt16)(this.bytes.Length - 1));
        }

        /// <param name="where">index into array of bytes where data will be inserted</param>
        /// <param name="what">data whic will be inserted</param>
        public void append_u8(UInt16 where, Byte what)
        {
            this.bytes[where] = what;
        }

        /// <summary>
        /// Writes at counter, then advances counter by 1.
        /// </summary>
        public void append_u8(Byte what)
        {
            this.append_u8(counter, what);
            counter += 1;
            
        }

        public void append_u64_BE(UInt16 where, UInt64 what)
        {
            this.append_u8(where, (Byte)(what >> (7 * 8)));
            this.append_u8((UInt16)(where + 1), (Byte)(what >> (6 * 8)));
            this.append_u8((UInt16)(where + 2), (Byte)(what >> (5 * 8)));
            this.append_u8((UInt16)(where + 3), (Byte)(what >> (4 * 8)));
            this.append_u8((UInt16)(where + 4), (Byte)(what >> (3 * 8)));
            this.append_u8((UInt16)(where + 5), (Byte)(what >> (2 * 8)));
            this.append_u8((UInt16)(where + 6), (Byte)(what >> (1 * 8)));
            this.append_u8((UInt16)(where + 7), (Byte)(what));
        }

        public void append_u64_BE(UInt64 what)
        {
            this.append_u64_BE(counter, what);
            counter += 8;
        }

        /// <summary>
        /// Add dataTime whith length 8 bytes - miliseconds from start time
        /// </summary>
        /// <param name="what">datatime</param>
        public void append_DateTime_BE(DateTime what)
        {
            // Serialised as an 8-byte big-endian millisecond count produced by
            // QUADETORTime.timeToMiliseconds.
            this.append_u64_BE(counter, QUADETORTime.timeToMiliseconds(what));
            counter += 8;
        }

        public void append_DateTime_BE(UInt16 where, DateTime what)
        {
            this.append_u64_BE(where, QUADETORTime.timeToMiliseconds(what));
        }

        public void append_u64(UInt16 where, UInt64 what)
        {
            this.append_u8(where, (Byte)(what));
            this.append_u8((UInt16)(where + 1), (Byte)(what >> (1 * 8)));
            this.append_u8((UInt16)(where + 2), (Byte)(what >> (2 * 8)));
            this.append_u8((UInt16)(where + 3), (Byte)(what >> (3 * 8)));
            this.append_u8((UInt16)(where + 4), (Byte)(what >> (4 * 8)));
            this.append_u8((UInt16)(where + 5), (Byte)(what >> (5 * 8)));
            this.append_u8((UInt16)(where + 6), (Byte)(what >> (6 * 8)));
            this.append_u8((UInt16)(where + 7), (Byte)(what >> (7 * 8)));
        }

        public void append_u64(UInt64 what)
        {
            this.append_u64(counter, what);
            counter += 8;
        }

        public void append_u32_BE(UInt16 where, UInt32 what)
        {
            this.append_u8(where, (Byte)(what >> (8 * 3)));
            this.append_u8((UInt16)(where + 1), (Byte)(what >> (8 * 2)));
            this.append_u8((UInt16)(where + 2), (Byte)(what >> (8 * 1)));
            this.append_u8((UInt16)(where + 3), (Byte)(what));
        }
        public void append_u32_BE( UInt32 what)
        {
            this.append_u32_BE(counter, what);
            counter += 4;
       }

        public void append_s32_BE(Int32 what)
        {
            // The cast keeps the two's-complement bits, so -1 is written as FF FF FF FF.
            this.append_u32_BE(counter, (UInt32)what);
            counter += 4;
        }

        public void append_u32(UInt16 where, UInt32 what)
        {
            this.append_u8((UInt16)(where + 0), (Byte)(what));
            this.append_u8((UInt16)(where + 1), (Byte)(what >> (8 * 1)));
            this.append_u8((UInt16)(where + 2), (Byte)(what >> (8 * 2)));
            this.append_u8((UInt16)(where + 3), (Byte)(what >> (8 * 3)));
        }

        public void append_u32( UInt32 what)
        {
            this.append_u32(counter, what);
            counter += 4;
        }

        public void append_u16_BE(UInt16 where, UInt16 what)
        {
            this.append_u8(where, (Byte)(what >> 8));
            this.append_u8((UInt16)(where + 1), (Byte)(what));
        }

        public void append_u16_BE( UInt16 what)
        {
            this.append_u16_BE(counter, what);
            counter += 2;
        }

        public void append_u16(UInt16 where, UInt16 what)
        {
            this.append_u8(where, (Byte)(what));
            this.append_u8((UInt16)(where + 1), (Byte)(what >> 8));
        }

        public void append_u16( UInt16 what)
        {
            this.append_u16(counter, what);
            counter += 2;
        }


        public UInt64 read_u64_BE(UInt16 where)
        {
            UInt64 result = ((UInt64)this.read_u8(where) << (8 * 7)) + ((UInt64)this.read_u8((UInt16)(where + 1)) << (8 * 6)) +
                        ((UInt64)this.read_u8((UInt16)(where + 2)) << (8 * 5)) + ((UInt64)this.read_u8((UInt16)(where + 3)) << (8 * 4)) +
                        ((UInt64)this.read_u8((UInt16)(where + 4)) << (8 * 3)) + ((UInt64)this.read_u8((UInt16)(where + 5)) << (8 * 2)) +
                        ((UInt64)this.read_u8((UInt16)(where + 6)) << (8 * 1)) + (UInt64)(this.read_u8((UInt16)(where + 7)));
            return result;
        }

        public UInt64 read_u64_BE()
        {
            UInt64 result = read_u64_BE(counter);
            counter += 8;
            return result;
        }

        public DateTime read_DateTime_BE(UInt16 where)
        {
            return QUADETORTime.milisecondsToTime(read_u64_BE(where));
        }

        public DateTime read_DateTime_BE()
        {
            DateTime result = read_DateTime_BE(counter);
            counter += 8;
            return result;
        }

        public UInt64 read_u64(UInt16 where)
        {
            // BitConverter uses the machine's byte order, which is little-endian on the usual .NET
            // Framework platforms.
            UInt64 result = BitConverter.ToUInt64(read_ByteArray(where, (UInt16)(where + 8)).bytes, 0);
            return result;
        }

        public UInt64 read_u64()
        {
            UInt64 result = read_u64(counter);
            counter += 8;
            return result;
        }

        public UInt32 read_u32_BE(UInt16 where)
        {
          UInt32 result = ((UInt32)this.read_u8(where) << (8 * 3)) + ((UInt32)this.read_u8((UInt16)(where + 1)) << (8 * 2)) +
                       ((UInt32)this.read_u8((UInt16)(where + 2)) << (8 * 1)) + ((UInt32)this.read_u8((UInt16)(where + 3)));
            return result;
        }

        public UInt32 read_u32_BE()
        {
            UInt32 result = read_u32_BE(counter);
            counter += 4;
            return result;
        }

        public Int32 read_s32_BE()
        {
            // Reinterprets the bits, so FF FF FF FF reads back as -1.
            return (Int32)read_u32_BE();
        }

        public UInt32 read_u32(UInt16 where)
        {
            UInt32 result = BitConverter.ToUInt32(read_ByteArray(where, (UInt16)(where + 4)).bytes, 0);
            return result;
        }

        public UInt32 read_u32()
        {
            UInt32 result = read_u32(counter);
            counter += 4;
            return result;
        }

        public UInt16 read_u16_BE(UInt16 where)
        {
            // The first byte is the high byte; for example bytes 0x12 0x34 read as 0x1234.
            UInt16 result = (UInt16)((this.read_u8(where) << 8) + this.read_u8((UInt16)(where + 1)));
            return result;
        }

        public UInt16 read_u16_BE()
        {
            UInt16 result = read_u16_BE(counter);
            counter += 2;
            return result;
        }

        public UInt16 read_u16(UInt16 where)
        {
            UInt16 result = BitConverter.ToUInt16(read_ByteArray(where, (UInt16)(where + 2)).bytes, 0);
            return result;
        }

        public UInt16 read_u16()
        {
            UInt16 result = read_u16(counter);
            counter += 2;
            return result;
        }

        /// <summary>
        /// Write Float Big Endian to bytes
        /// </summary>
        /// <param name="start">where to write</param>
        /// <param name="what">what to write</param>
        public void append_float_be(UInt16 start, Single what)
        {
            Byte[] output = new Byte[4];
            Byte[] bytes;
            bytes = BitConverter.GetBytes(what);
            for (int i = 0; i < 4; i++)
            {
                // Reverses the bytes from BitConverter so the float is stored with its most
                // significant byte first. This assumes the machine is little-endian.
                output[i] = bytes[(3 - i)];
            }
            append_ByteArray(start, output);
        }

        public void append_float_be(Single what)
        {
            this.append_float_be(counter, what);
            counter += 4;
        }

        public void append_float(UInt16 start, Single what)
        {
            Byte[] output;
            output = BitConverter.GetBytes(what);
            append_ByteArray(start, output);
        }
        public void append_float(Single what)
        {
            this.append_float(counter, what);
            counter += 4;
        }

        public Single read_float_be(UInt16 where)
        {
            Byte[] output = new Byte[4];

            // The bytes are reversed back into the machine's order before being converted.
            output[3] = this.read_u8(where);
            output[2] = this.read_u8((UInt16)(where + 1));
            output[1] = this.read_u8((UInt16)(where + 2));
            output[0] = this.read_u8((UInt16)(where + 3));

            Single f = BitConverter.ToSingle(output, 0);
            return f;
        }

        public Single read_float_be()
        {
            Single result = read_float_be(counter);
            counter += 4;
            return result;
        }

        public Single read_float(UInt16 where)
        {
            Single result = BitConverter.ToSingle(read_ByteArray(where, (UInt16)(where + 4)).bytes, 0);
            // The little-endian float is passed through OsetriDB.OsetriFloat, but the big-endian
            // variant is not.
            return OsetriDB.OsetriFloat(result);      
        }

        public Single read_float()
        {
            Single result = read_float(counter);
            counter += 4;
            return result;
        }

        /// <summary>
        /// The range includes start and excludes stop. When stop is less than start the array size
        /// is negative and construction throws.
        /// </summary>
        public ByteArray read_ByteArray(UInt16 start, UInt16 stop)
        {
            Byte[] output = new Byte[stop - start];
            for (int i = 0; i < output.Length; i++)
            {
                output[i] = this.bytes[(i + start)];
            }
            return new ByteArray(output);
        }

        public ByteArray read_ByteArray(UInt16 length)
        {
            ByteArray result = read_ByteArray(counter, (UInt16)(counter + length));
            counter += length;
            return result;
        }

        public void append_ByteArray(UInt16 start, Byte[] what)
        {
            for (UInt16 i = 0; i < what.Length; i++)
            {
                this.bytes[(i + start)] = what[i];
            }
        }

        public void append_ByteArray( Byte[] what)
        {
            append_ByteArray(counter, what);
            // Counter is UInt16, so it wraps at 65536.
            counter += (UInt16)what.Length;
        }

        public void append_ByteArray(ByteArray whatBA)
        {
            Byte[] what = whatBA.bytes;
            append_ByteArray(counter, what);
            counter += (UInt16)what.Length;
        }

        public String toHexString()
        {
            // The result is null for an empty buffer. Otherwise each byte is prefixed with a
            // space, for example " 0A FF".
            String result = null;
            for (int i = 0; i < this.bytes.Length; i++)
			{
			    result = result + " " + string.Format("{0:X2}", this.bytes[i]);
			}
            return result;
        }
        
        public Byte read_u8(UInt16 where)
        {
            return this.bytes[where];
        }
        public Byte read_u8()
        {
            Byte result = read_u8(counter);
            counter += 1;
            return result;
        }

        /// <summary>
        /// Return data of message without header (4 bytes) and suffix (2 bytes - crc)
        /// </summary>
        /// <returns>array of bytes</returns>
        public Byte[] getMessageBodyQUADETORLong()
        {
            // Throws when the buffer is shorter than 6 bytes, because the computed length would be
            // negative.
            Byte[] result = new Byte[this.bytes.Length - 4 - 2];
            for (int i = 4; i < this.bytes.Length - 2; i++)
            {
                result[i - 4] = this.bytes[i];
            }
            return result;
        }

        /// <summary>
        /// Return data of message without header (3 bytes) and suffix (1 bytes - sum)
        /// </summary>
        /// <returns>array of bytes</returns>
        public Byte[] getMessageBodyQUADETORShort()
        {
            // Throws when the buffer is shorter than 4 bytes.
            Byte[] result = new Byte[this.bytes.Length - 3 - 1];
            for (int i = 3; i < this.bytes.Length - 1; i++)
            {
                result[i - 3] = this.bytes[i];
            }
            return result;
        }

        /// <summary>
        /// Convert string to bytes and append NULL at the end. Usefull for device name storing
        /// </summary>
        /// <param name="word">string to be converted to byte array</param>
        /// <returns>array of bytes</returns>
        public static Byte[] stringToBytes(String word)
        {
            Byte[] result = new Byte[word.Length + 1];
            for (int i = 0; i < word.Length; i++)
            {
                // Convert.ToByte throws OverflowException for any character above U+00FF.
                result[i] = Convert.ToByte(word[i]);
            }
            result[word.Length] = Convert.ToByte(0);
            return result;
        }

        /// <summary>
        /// Convert byte array to string, if any NULL byte is detected than end
        /// </summary>
        /// <param name="bytes">array of bytes</param>
        /// <returns>converted string</returns>
        public static String bytesToString(Byte[] bytes)
        {
            // Returns null rather than an empty string when the first byte is 0 or the array is
            // empty.
            String result = null;
            for (Int32 i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 0) break;
                result += Convert.ToChar(bytes[i]);
            }
            return result;
        }

        /// <summary>
        /// Converts packed BCD to decimal; for example 0x25 (37) gives 25. Nibbles above 9 are not
        /// rejected.
        /// </summary>
        public static Int32 BCDToDec(Int32 cislo)
        {
            Int32 result = ((cislo / 16) * 10 + cislo % 16);
            return result;
        }

        public static Byte decToBCD(Int32 cislo)
        {
            // Valid for 0 to 99; for example 25 gives 0x25. Values above 99 do not fit in two
            // nibbles.
            Byte result = (Byte)((cislo / 10) * 16 + cislo % 10);
            return result;
        }

    }
}
