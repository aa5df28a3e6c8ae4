/*
 * Maps a 64-byte notebook record to two 32-byte text fields, objekt followed by measName, and
 * back. On reading, fromByteArray loads both fields, then cleans each text: 'ÿ' and '?' become
 * spaces, leading and trailing spaces are cut, and an empty result becomes "DEFAULT"; the cleaned
 * text is stored back through the properties. toByteArray writes the two fields' bytes in the same
 * order.
 */
using System;
using QUADETOR.Structures;
using DevExpress.Xpo;
using QUADETOR.Types;
using log4net;

namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpNotebook : QuadetorStructure
    {
        private QuadetorString _objekt;
        private QuadetorString _measName;

        /// <summary>
        /// Two 32-byte string fields back to back, 32 + 32 = 64 bytes, used both to check input
        /// length and to size the output.
        /// </summary>
        public static UInt16 GetLength()
        {
            return (UInt16)(32 + 32);
        }

        public SmpNotebook(Session session)
            : base(session)
        {
            createArrays();
        }

        /// <summary>
        /// Gives both fields a fresh 32-byte QuadetorString so the properties work on an object
        /// built without a byte array.
        /// </summary>
        private void createArrays()
        {
            _objekt = new QuadetorString(32);
            _measName = new QuadetorString(32);
        }
        public SmpNotebook()
        {
            createArrays();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="structure">ByteArray notebook</param>
        public SmpNotebook(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public SmpNotebook(ByteArray structure, Session session)
            : this(session)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Input is checked against the 64-byte length, and counter is reset so parsing always
            // starts at byte 0.
            structure.checkNullAndLength(structure, "SmpNotebook", GetLength());
            createArrays();
            structure.counter = 0;
     


            _objekt = new QuadetorString(structure.read_ByteArray(32));
            _measName = new QuadetorString(structure.read_ByteArray(32));

            string workstring;
            

            //we must divide workstring to "objekt" and "measName"
            for (int index = 0; index < 2; index++)
            {
                if (index == 0)
                {
                    // Both 'ÿ' and '?' are treated as blank filler, so they are turned into spaces
                    // before trimming.
                    workstring = objekt.Replace('ÿ', ' ');
                }
                else
                {
                    workstring = measName.Replace('ÿ', ' ');
                }
                workstring = workstring.Replace('?', ' ');

                if (workstring.Length > 0)
                {
                    //find first valid char
                    int first;
                    for (first = 0; first < workstring.Length; first++)
                    {
                        if (workstring[first] != ' ')
                            break;
                    }
                    if (first == workstring.Length)
                    {
                        workstring = "";
                    }
                    else
                    {
                        //find last valid char
                        int last = (workstring.Length - 1);
                        // This loop cannot run past the start, because index first is known to
                        // hold a non-space character. Example: "  AB " gives first = 2, last = 3,
                        // result "AB".
                        for (; workstring[last] == ' '; last--) ;

                        workstring = workstring.Substring(first, last - first + 1);
                    }
                }
                // An all-filler or empty field is replaced by "DEFAULT" so neither property comes
                // out empty.
                if (workstring == "")
                    workstring = "DEFAULT";

                if (index == 0)
                {
                    objekt = workstring;
                }
                else
                {
                    measName = workstring;
                }
            }

        }

        public string objekt
        {
            get { return _objekt.Value; }
            set { _objekt.Value = value; }
        }

        public string measName
        {
            get { return _measName.Value; }
            set { _measName.Value = value; }
        }

        public override ByteArray toByteArray()
        {
            ByteArray structure = new ByteArray(GetLength());
            structure.counter = 0;

            structure.append_ByteArray(_objekt.bytes);
            structure.append_ByteArray(_measName.bytes);

            return structure;
        }
    }
}
