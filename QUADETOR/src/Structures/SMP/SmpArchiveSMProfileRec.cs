/*
 * Maps one profile record between its fixed 101-byte wire form and typed fields. fromByteArray
 * first runs the base zero-and-CRC check, then skips the status byte and reads the time, thirteen
 * 16-bit values, fifteen floats, two single bytes and a final 16-bit value, all big-endian.
 * toByteArray writes them back in the same order behind a zero status byte and calls genCrc.
 * getRangeBase slices range-read replies into records in the same way as SmpArchivePqEventWave and
 * passes the SxMProfile flag to each record.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using QUADETOR;
using QUADETOR.Structures;
using QUADETOR.Communication;
using QUADETOR.Types;
using log4net;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    // * Archiv 11: SmpArchiveSMProfileRec
    // * Struktura datove tridy SmpArchiveSMProfileRec
    // * Zaznam profilu voleneho skupinou prurmeru, soucasti archivu SMProfiles (Nastaven1=11)
    /// </summary>
    [NonPersistent]
    public class SmpArchiveSMProfileRec :
            SmpArchiveBase
    {
        /// <summary>
        /// Measurement time, stored on the wire as big-endian milliseconds and converted through
        /// QUADETORTime.
        /// </summary>
        private DateTime _Time;
        /// <summary>
        /// Cas a datum vypocteni techto mereni PM
        /// </summary>
        [NonPersistent]
        public DateTime Time {
            // Plain field access with no change notification, unlike the SetPropertyValue setters
            // in the configuration classes.
            get { return _Time; }
            set { _Time = value; }
        }

        /// <summary>
        /// ULN1 through analog are thirteen 16-bit fields read from offsets 9 to 34; reordering
        /// these properties changes nothing, but reordering the read or append calls shifts every
        /// later field.
        /// </summary>
        private ushort _ULN1;
        public ushort ULN1
        {
            get { return _ULN1; }
            set { _ULN1 = value; }
        }

        private ushort _ULN2;
        public ushort ULN2
        {
            get { return _ULN2; }
            set { _ULN2 = value; }
        }

        private ushort _ULN3;
        public ushort ULN3
        {
            get { return _ULN3; }
            set { _ULN3 = value; }
        }

        private ushort _ULN4;
        public ushort ULN4
        {
            get { return _ULN4; }
            set { _ULN4 = value; }
        }

        private ushort _ULL1;
        public ushort ULL1
        {
            get { return _ULL1; }
            set { _ULL1 = value; }
        }

        private ushort _ULL2;
        public ushort ULL2
        {
            get { return _ULL2; }
            set { _ULL2 = value; }
        }

        private ushort _ULL3;
        public ushort ULL3
        {
            get { return _ULL3; }
            set { _ULL3 = value; }
        }

        private ushort _I1;
        public ushort I1
        {
            get { return _I1; }
            set { _I1 = value; }
        }

        private ushort _I2;
        public ushort I2
        {
            get { return _I2; }
            set { _I2 = value; }
        }

        private ushort _I3;
        public ushort I3
        {
            get { return _I3; }
            set { _I3 = value; }
        }

        private ushort _I4;
        public ushort I4
        {
            get { return _I4; }
            set { _I4 = value; }
        }

        private ushort _f;
        public ushort f
        {
            get { return _f; }
            set { _f = value; }
        }

        private ushort _analog;
        public ushort analog
        {
            get { return _analog; }
            set { _analog = value; }
        }

        /// <summary>
        /// P1 through S4 are fifteen 4-byte big-endian floats at offsets 35 to 94, each tagged with
        /// its name, a unit string (W, var or VA) and a letter.
        /// </summary>
        private float _P1;
        [QuantityDescript("P1", "W", "P")]
        public float P1
        {
            get { return _P1; }
            set { _P1 = value; }
        }
        private float _P2;
        [QuantityDescript("P2", "W", "P")]
        public float P2
        {
            get { return _P2; }
            set { _P2 = value; }
        }
        private float _P3;
        [QuantityDescript("P3", "W", "P")]
        public float P3
        {
            get { return _P3; }
            set { _P3 = value; }
        }
        private float _threeP;
        [QuantityDescript("threeP", "W", "P")]
        public float threeP
        {
            get { return _threeP; }
            set { _threeP = value; }
        }
        private float _P4;
        [QuantityDescript("P4", "W", "P")]
        public float P4
        {
            get { return _P4; }
            set { _P4 = value; }
        }

        private float _Q1;
        [QuantityDescript("Q1", "var", "Q")]
        public float Q1
        {
            get { return _Q1; }
            set { _Q1 = value; }
        }
        private float _Q2;
        [QuantityDescript("Q2", "var", "Q")]
        public float Q2
        {
            get { return _Q2; }
            set { _Q2 = value; }
        }
        private float _Q3;
        [QuantityDescript("Q3", "var", "Q")]
        public float Q3
        {
            get { return _Q3; }
            set { _Q3 = value; }
        }
        private float _threeQ;
        [QuantityDescript("threeQ", "var", "Q")]
        public float threeQ
        {
            get { return _threeQ; }
            set { _threeQ = value; }
        }
        private float _Q4;
        [QuantityDescript("Q4", "var", "Q")]
        public float Q4
        {
            get { return _Q4; }
            set { _Q4 = value; }
        }

        private float _S1;
        [QuantityDescript("S1", "VA", "S")]
        public float S1
        {
            get { return _S1; }
            set { _S1 = value; }
        }
        private float _S2;
        [QuantityDescript("S2", "VA", "S")]
        public float S2
        {
            get { return _S2; }
            set { _S2 = value; }
        }
        private float _S3;
        [QuantityDescript("S3", "VA", "S")]
        public float S3
        {
            get { return _S3; }
            set { _S3 = value; }
        }
        private float _threeS;
        [QuantityDescript("threeS", "VA", "S")]
        public float threeS
        {
            get { return _threeS; }
            set { _threeS = value; }
        }
        private float _S4;
        [QuantityDescript("S4", "VA", "S")]
        public float S4
        {
            get { return _S4; }
            set { _S4 = value; }
        }

        /// <summary>
        /// PFLCount at offset 95, MinCycleDuration at 96 and minute at 97 to 98 close the fields,
        /// which end at byte 99.
        /// </summary>
        private byte _PFLCount;
        [QuantityDescript("PFLCount", "", "")]
        public byte PFLCount
        {
            get { return _PFLCount; }
            set { _PFLCount = value; }
        }

        private byte _MinCycleDuration;
        [QuantityDescript("MinCycleDuration", "", "")]
        public byte MinCycleDuration
        {
            get { return _MinCycleDuration; }
            set { _MinCycleDuration = value; }
        }

        private ushort _minute;
        [QuantityDescript("minute", "", "")]
        public ushort minute
        {
            get { return _minute; }
            set { _minute = value; }
        }

        /// <summary>
        //  * ulozeni SxMProfile v XPO
        //  * pouzito pro android, kde neni funkcni INSTANCE OF + k ukladani do DB se pouziva Xpo
        /// </summary>
        public bool SxMProfile
        {
            get { return _SxMProfile; }
            set { _SxMProfile = value; }
        }

        private bool _SxMProfile;

        /* ========================================================================
         *  SxMProfile a SMProfile(X) se lisi delkou vystupniho zaznamu
         *  
         *  SxMProfile = 125
         *  SMProfile = 101
         *
         *  ======================================================================== */

        public override ushort getArcLen()
        {
            // The fields take 99 bytes (1 status + 8 time + 13 × 2 + 15 × 4 + 1 + 1 + 2), so
            // fromByteArray does not read the 2 bytes that follow minute.
            return 101;
        }

        /// <summary>
        /// Constructors without a byte array leave every field at its default, with SxMProfile
        /// false.
        /// </summary>
        public SmpArchiveSMProfileRec(DevExpress.Xpo.Session session) : 
                                        base(session) { }

        public SmpArchiveSMProfileRec() { }

        /// <summary>
        /// jednorazove nacteni zaznamu
        /// </summary>
        /// <param name="baseStatus"></param>
        /// <param name="data"></param>
        /// <param name="SxMProfile"></param>
        /// <param name="session"></param>
        public SmpArchiveSMProfileRec(ByteArray baseStatus, ByteArray data,
                                      bool SxMProfile,
                                      DevExpress.Xpo.Session session)
            : base(baseStatus, session)
        {
            // Assigned before parsing, though the parse itself does not depend on it.
            this.SxMProfile = SxMProfile;
            fromByteArray(data);
        }

        public SmpArchiveSMProfileRec(ByteArray baseStatus, ByteArray structure, bool SxMProfile)
            : base(baseStatus)
        {
            this.SxMProfile = SxMProfile;
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray data)
        {
            // Runs before any field is assigned, so a buffer it rejects by throwing leaves every
            // field at its default.
            checkZeroAndCRC(data);
            // Offset 0 is the status byte; the time starts at offset 1.
            data.counter = 1; // pres status
            // QUADETORTime turns the 64-bit big-endian millisecond count into a DateTime, the
            // inverse of the call in toByteArray.
            Time     = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            ULN1     = data.read_u16_BE(); 
            ULN2     = data.read_u16_BE(); 
            ULN3     = data.read_u16_BE(); 
            ULN4     = data.read_u16_BE(); 
            ULL1     = data.read_u16_BE(); 
            ULL2     = data.read_u16_BE(); 
            ULL3     = data.read_u16_BE(); 
            I1       = data.read_u16_BE(); 
            I2       = data.read_u16_BE(); 
            I3       = data.read_u16_BE(); 
            I4       = data.read_u16_BE(); 
            f        = data.read_u16_BE(); 
            analog   = data.read_u16_BE();
            P1       = data.read_float_be();
            P2       = data.read_float_be();
            P3       = data.read_float_be();
            threeP   = data.read_float_be();
            P4       = data.read_float_be();
            Q1       = data.read_float_be();
            Q2       = data.read_float_be();
            Q3       = data.read_float_be() ;    
            threeQ   = data.read_float_be() ; 
            Q4       = data.read_float_be() ;
            S1       = data.read_float_be() ;
            S2       = data.read_float_be() ;
            S3       = data.read_float_be() ;
            threeS   = data.read_float_be() ; 
            S4       = data.read_float_be() ; 
            // PFLCount and MinCycleDuration are single unsigned bytes, so they hold only 0 to 255.
            PFLCount = data.read_u8() ;            
            MinCycleDuration = data.read_u8() ;  
            minute           = data.read_u16_BE();
        }


        public override ByteArray toByteArray()
        {
            // A fresh 101-byte buffer with its counter at 0, so the appends start at the status
            // byte.
            ByteArray data = new ByteArray(getArcLen());
            data.counter = 0;
            // The status byte is always written as 0, whatever status the record arrived with.
            data.append_u8(0); // status
            // Milliseconds are written big-endian in 8 bytes, matching the read in fromByteArray.
            data.append_u64_BE(QUADETORTime.timeToMiliseconds(Time));
            data.append_u16_BE(ULN1); 
            data.append_u16_BE(ULN2); 
            data.append_u16_BE(ULN3); 
            data.append_u16_BE(ULN4); 
            data.append_u16_BE(ULL1); 
            data.append_u16_BE(ULL2); 
            data.append_u16_BE(ULL3); 
            data.append_u16_BE(I1); 
            data.append_u16_BE(I2); 
            data.append_u16_BE(I3); 
            data.append_u16_BE(I4); 
            data.append_u16_BE(f); 
            data.append_u16_BE(analog);
            // append_float_be is used so that the byte order matches read_float_be on the reading
            // side.
            data.append_float_be(P1);
            data.append_float_be(P2);
            data.append_float_be(P3);
            data.append_float_be(threeP);
            data.append_float_be(P4);
            data.append_float_be(Q1);
            data.append_float_be(Q2);
            data.append_float_be(Q3);
            data.append_float_be(threeQ);
            data.append_float_be(Q4);
            data.append_float_be(S1);
            data.append_float_be(S2);
            data.append_float_be(S3);
            data.append_float_be(threeS);
            data.append_float_be(S4);
            data.append_u8(PFLCount);  
            data.append_u8(MinCycleDuration);  
            data.append_u16_BE(minute);

            // genCrc runs last, so any field added later must be appended before this call.
            data.genCrc();
            return data;
        }

        /// <summary>
        /// pro znacku odpovedi "odpoved na adresu cteni rozsahu"
        /// </summary>
        /// <param name="answers"></param>
        /// <param name="SxMProfile"></param>
        /// <returns></returns>
        public static List<SmpArchiveBase> getRangeBase(List<MessageQuadetorLong> answers, bool SxMProfile)
        {
            List<SmpArchiveBase> output = new List<SmpArchiveBase>();
            // A throwaway instance supplies the record length of 101, since getArcLen is an
            // instance method.
            ushort recordLength = new SmpArchiveSMProfileRec().getArcLen();

            foreach (MessageQuadetorLong ans in answers)
            {
                // One header slice per reply is shared by every record in it; reading resumes at
                // offset 19, where the first record starts.
                ByteArray baseArray = ans.read_ByteArray(4, 19);
                ans.counter = 19;
                // Whole records per reply: with messageLength 217, (217 + 4 - 19) / 101 = 2, and
                // leftover bytes short of a full record are ignored.
                for (int i = 0; i < (ans.messageLength + 4 - 19) / recordLength; i++)
                {
                    try
                    {
                        // read_ByteArray advances the reply's counter before the constructor
                        // parses, so a record rejected with InvalidStructureException is skipped
                        // without misaligning the ones after it; other exception types are not
                        // caught and end the whole call.
                        output.Add(new SmpArchiveSMProfileRec(baseArray, ans.read_ByteArray(recordLength), SxMProfile));
                    }
                    catch (InvalidStructureException ex)
                    {
                        log.Error("invalid archive structure " + i);
                        log.Debug("\n" + ex.StackTrace);
                    }
                }
            }

            return output;
        }
    }
}
