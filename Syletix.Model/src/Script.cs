namespace Syletix.Model
{
    using System.Xml.Serialization;
    using DevExpress.Xpo;

    using QUADETOR.Structures;
    using QUADETOR.Structures.SMP;

    using Syletix;

    public class SmpOutputConfigDB : SmpOutputConfig
    {
        private int _Id;

        [Key(true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        #region Aliasy pro DevExpress
        /// <summary>
        /// Alias pro Input
        /// </summary>
        public SmpInputConfigDB InputDB
        {
            // The cast assumes Input holds a SmpInputConfigDB, as the ByteArray constructor
            // stores. Any other object type makes the getter throw InvalidCastException, while a
            // null Input returns null.
            get { return (SmpInputConfigDB)Input; }
            set { Input = value; }
        }

        /// <summary>
        /// Alias pro rkWh[0]
        /// </summary>
        public ushort rkWh0
        {
            // Indexes rkWh with no null check, so the array must already exist through a setter or
            // the ByteArray constructor. The Session-only constructor does not create it.
            get { return rkWh[0]; }
            set
            {
                // Creates the 4-element array on the first write, so any of rkWh0 to rkWh3 can be
                // assigned first when properties are loaded one by one. The three untouched slots
                // start at 0.
                if (rkWh == null)
                {
                    rkWh = new ushort[4];
                }
                rkWh[0] = value;
            }
        }

        /// <summary>
        /// Alias pro rkWh[1]
        /// </summary>
        public ushort rkWh1
        {
            get { return rkWh[1]; }
            set
            {
                if (rkWh == null)
                {
                    rkWh = new ushort[4];
                }
                rkWh[1] = value;
            }
        }

        /// <summary>
        /// Alias pro rkWh[2]
        /// </summary>
        public ushort rkWh2
        {
            get { return rkWh[2]; }
            set
            {
                if (rkWh == null)
                {
                    rkWh = new ushort[4];
                }
                rkWh[2] = value;
            }
        }

        /// <summary>
        /// Alias pro rkWh[3]
        /// </summary>
        public ushort rkWh3
        {
            get { return rkWh[3]; }
            set
            {
                if (rkWh == null)
                {
                    rkWh = new ushort[4];
                }
                rkWh[3] = value;
            }
        }

        /// <summary>
        /// Alias pro Vystup[0]
        /// </summary>
        public SmpOutputConfigVystupDB Vystup0
        {
            // Every Vystup alias casts the slot to SmpOutputConfigVystupDB. Both constructors fill
            // or allocate the array with that type, and a slot that has not been set yet returns
            // null.
            get { return (SmpOutputConfigVystupDB)Vystup[0]; }
            set
            {
                // Lazy allocation as in rkWh0, but the array is created with the DB element type.
                // Because of array covariance, only SmpOutputConfigVystupDB instances can later be
                // stored in it.
                if (Vystup == null)
                {
                    Vystup = new SmpOutputConfigVystupDB[4];
                }
                Vystup[0] = value;
            }
        }

        /// <summary>
        /// Alias pro Vystup[1]
        /// </summary>
        public SmpOutputConfigVystupDB Vystup1
        {
            get { return (SmpOutputConfigVystupDB)Vystup[1]; }
            set
            {
                if (Vystup == null)
                {
                    Vystup = new SmpOutputConfigVystupDB[4];
                }
                Vystup[1] = value;
            }
        }

        /// <summary>
        /// Alias pro Vystup[2]
        /// </summary>
        public SmpOutputConfigVystupDB Vystup2
        {
            get { return (SmpOutputConfigVystupDB)Vystup[2]; }
            set
            {
                if (Vystup == null)
                {
                    Vystup = new SmpOutputConfigVystupDB[4];
                }
                Vystup[2] = value;
            }
        }

        /// <summary>
        /// Alias pro Vystup[3]
        /// </summary>
        public SmpOutputConfigVystupDB Vystup3
        {
            get { return (SmpOutputConfigVystupDB)Vystup[3]; }
            set
            {
                if (Vystup == null)
                {
                    Vystup = new SmpOutputConfigVystupDB[4];
                }
                Vystup[3] = value;
            }
        }

        /// <summary>
        /// Alias pro Udalost[0][0]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost00
        {
            // Unlike the rkWh and Vystup aliases, the Udalost aliases never allocate and rely on a
            // constructor having built the 4×4 jagged array. The first digit is the row and the
            // second the column, so Udalost12 is Udalost[1][2].
            get { return (SmpOutputConfigUdalostDB)Udalost[0][0]; }
            set { Udalost[0][0] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[0][1]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost01
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[0][1]; }
            set { Udalost[0][1] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[0][2]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost02
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[0][2]; }
            set { Udalost[0][2] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[0][3]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost03
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[0][3]; }
            set { Udalost[0][3] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[1][0]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost10
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[1][0]; }
            set { Udalost[1][0] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[1][1]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost11
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[1][1]; }
            set { Udalost[1][1] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[1][2]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost12
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[1][2]; }
            set { Udalost[1][2] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[1][3]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost13
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[1][3]; }
            set { Udalost[1][3] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[2][0]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost20
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[2][0]; }
            set { Udalost[2][0] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[2][1]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost21
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[2][1]; }
            set { Udalost[2][1] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[2][2]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost22
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[2][2]; }
            set { Udalost[2][2] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[2][3]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost23
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[2][3]; }
            set { Udalost[2][3] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[3][0]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost30
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[3][0]; }
            set { Udalost[3][0] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[3][1]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost31
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[3][1]; }
            set { Udalost[3][1] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[3][2]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost32
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[3][2]; }
            set { Udalost[3][2] = value; }
        }

        /// <summary>
        /// Alias pro Udalost[3][3]
        /// </summary>
        public SmpOutputConfigUdalostDB Udalost33
        {
            get { return (SmpOutputConfigUdalostDB)Udalost[3][3]; }
            set { Udalost[3][3] = value; }
        }
        #endregion Aliasy pro DevExpress

        public SmpOutputConfigDB(ByteArray structure, Session session)
            : base(session)
        {
            // Resetting counter makes parsing start at offset 0 even if structure was read before.
            // The reads then take, in order: 2 bytes PulseOut, 4×2 bytes rkWh, 16×15 bytes events,
            // 4×11 bytes outputs, 4 bytes VzorecUdalosti and 16 bytes input. That is 314 bytes in
            // all if each read consumes its stated size.
            structure.counter = 0;
            PulseOut = structure.read_u16_BE();
            rkWh = new ushort[4];
            rkWh[0] = structure.read_u16_BE();
            rkWh[1] = structure.read_u16_BE();
            rkWh[2] = structure.read_u16_BE();
            rkWh[3] = structure.read_u16_BE();

            // Events start at offset 10 and are read row by row with i outer and j inner, so the
            // fifth 15-byte slice (i=1, j=0, offset 70) becomes Udalost10. The array has the base
            // element type, but every slot gets a DB instance, which the Udalost alias casts
            // require.
            Udalost = new SmpOutputConfigUdalost[4][];
            for (int i = 0; i < 4; i++)
            {
                Udalost[i] = new SmpOutputConfigUdalost[4];
                for (int j = 0; j < 4; j++)
                {
                    Udalost[i][j] = new SmpOutputConfigUdalostDB(structure.read_ByteArray(15), session);
                }
            }

            // The four 11-byte output slices follow the 240 bytes of events, at offsets 250, 261,
            // 272 and 283.
            Vystup = new SmpOutputConfigVystup[4];
            for (int i = 0; i < 4; i++)
            {
                Vystup[i] = new SmpOutputConfigVystupDB(structure.read_ByteArray(11), session);
            }

            // One byte per slot, read at offsets 294 to 297 under the same layout.
            VzorecUdalosti = new byte[4];
            VzorecUdalosti[0] = structure.read_u8();
            VzorecUdalosti[1] = structure.read_u8();
            VzorecUdalosti[2] = structure.read_u8();
            VzorecUdalosti[3] = structure.read_u8();

            // The last 16 bytes, offsets 298 to 313, form the input configuration. It is stored as
            // the DB subclass that InputDB casts to.
            Input = new SmpInputConfigDB(structure.read_ByteArray(16), session);
        }

        /// <summary>
        /// Only allocates the Vystup and Udalost containers, with DB element types and null slots.
        /// rkWh, PulseOut, VzorecUdalosti and Input keep whatever the base Session constructor
        /// gives them, so the rkWh getters need a setter call first.
        /// </summary>
        public SmpOutputConfigDB(Session session)
            : base(session)
        {
            Vystup = new SmpOutputConfigVystupDB[4];

            Udalost = new SmpOutputConfigUdalostDB[4][];
            Udalost[0] = new SmpOutputConfigUdalostDB[4];
            Udalost[1] = new SmpOutputConfigUdalostDB[4];
            Udalost[2] = new SmpOutputConfigUdalostDB[4];
            Udalost[3] = new SmpOutputConfigUdalostDB[4];
        }

        /// <summary>
        /// Binds the object to Session.DefaultSession, so creation without arguments, such as XML
        /// deserialization, still gets a session and the empty containers from the Session
        /// constructor.
        /// </summary>
        public SmpOutputConfigDB()
            : this(Session.DefaultSession)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }




    public class SmpOutputConfigUdalostDB : SmpOutputConfigUdalost
    {
        private int _Id;

        [Key(true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }


    	public SmpOutputConfigUdalostDB( ByteArray structure, Session session )
			: base( structure, session )
        {
		}


        /// <summary>
        /// Konstruktor pro DevExpress
        /// </summary>
        /// <param name="session"></param>
        public SmpOutputConfigUdalostDB(Session session)
            : base(session)
        {
        }


        /// <summary>
        /// Konstruktor pro XML deserializaci
        /// </summary>
        public SmpOutputConfigUdalostDB()
            :base(Session.DefaultSession)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Output entry counterpart of SmpOutputConfigUdalostDB. SmpOutputConfigDB passes it an 11-byte
    /// slice per output, and the base constructor interprets that slice.
    /// </summary>
    public class SmpOutputConfigVystupDB : SmpOutputConfigVystup
    {
        private int _Id;

        [Key(true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

    	public SmpOutputConfigVystupDB(ByteArray structure, Session session
    		)
			: base( structure, session
			)
    	{
    	}

        /// <summary>
        /// Konstruktor pro DevExpress
        /// </summary>
        /// <param name="session"></param>
        public SmpOutputConfigVystupDB(Session session)
            : base(session)
        {

        }


        /// <summary>
        /// Konstruktor pro XML deserializaci
        /// Bez parametru, inicializuje Session nejakou defaultni - databaze se v DevExpress aktivuje az s prvnim objektem
        /// </summary>
        public SmpOutputConfigVystupDB()
            :base(Session.DefaultSession)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
