/*
 * Defines the common base for device structures that are converted to and from a ByteArray binary
 * form and also saved to and loaded from XML streams. Subclasses implement toByteArray and
 * fromByteArray. loadStructureFromStream deserializes any subclass from its Type, logging any
 * failure and returning null. saveStructureToStream picks an XmlSerializer by testing the object's
 * runtime type against a fixed list of SMP structure types. Both static helpers write to the
 * class-wide log4net logger.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.Xpo;
using QUADETOR.Types;
using QUADETOR.Structures.SMP;

namespace QUADETOR.Structures
{
    /// <summary>
    /// NonPersistent keeps XPO from mapping this class to a table, while deriving from XPLiteObject
    /// lets subclasses be bound to an XPO Session.
    /// </summary>
    [Serializable]
    [NonPersistent]
    public abstract class QuadetorStructure : XPLiteObject
    {
        /// <summary>
        /// Static and protected, so every subclass logs through this one logger, named after
        /// QuadetorStructure rather than the subclass.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(QuadetorStructure));

        /// <summary>
        /// Binary encoding contract: toByteArray builds the bytes for the object and fromByteArray
        /// fills the object's properties from a given buffer.
        /// </summary>
        public abstract ByteArray toByteArray();
        public abstract void fromByteArray(ByteArray structure);

        public QuadetorStructure(Session session) : base(session) { }

        /// <summary>
        /// Subclasses chain to this from the public parameterless constructors that XmlSerializer
        /// needs to create instances.
        /// </summary>
        public QuadetorStructure() : base() { }

        /// <summary>
        /// structureType selects the concrete class to build. The stream stays open afterwards
        /// because XmlReaderSettings.CloseInput defaults to false, so the caller keeps ownership of
        /// it.
        /// </summary>
        public static QuadetorStructure loadStructureFromStream(Stream stream, Type structureType)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(structureType);
                XmlReaderSettings settings = new XmlReaderSettings();
                // Prohibit makes the reader throw on any DTD in the input, and the null resolver
                // stops it from fetching external resources; either case lands in the catch below
                // and yields null.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    // The as cast also returns null when structureType is not a QuadetorStructure
                    // subclass.
                    return serializer.Deserialize(reader) as QuadetorStructure;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including malformed XML, a prohibited DTD or a type XmlSerializer
                // cannot handle, is logged and swallowed, so callers must check for a null result.
                log.Info("Unexpected problem when deserializing strructure");
                log.Fatal(ex);
            }
            return null;
        }

        /// <summary>
        /// Types are tested in the listed order and the first matching is check wins; since is also
        /// matches derived types, that order decides which serializer handles a subclass. A null
        /// argument matches none of them and reaches the else branch.
        /// </summary>
        public static void saveStructureToStream(Stream stream, QuadetorStructure serializableStructure)
        {
            if (serializableStructure is SmpConstants)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpConstants));
                serializer.Serialize(stream, serializableStructure as SmpConstants);
            }
            else if (serializableStructure is SmpActData)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpActData));
                serializer.Serialize(stream, serializableStructure as SmpActData);
            }
            else if (serializableStructure is SmpStatus)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpStatus));
                serializer.Serialize(stream, serializableStructure as SmpStatus);
            }
            else if (serializableStructure is SmpSxMProfileStatus)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpSxMProfileStatus));
                serializer.Serialize(stream, serializableStructure as SmpSxMProfileStatus);
            }
            else if (serializableStructure is SmpNotebook)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpNotebook));
                serializer.Serialize(stream, serializableStructure as SmpNotebook);
            }
            else if (serializableStructure is SmpArcConfig)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpArcConfig));
                // Only this branch catches serialization errors, logging them and returning
                // normally; every other branch lets exceptions reach the caller.
                try
                {
                    serializer.Serialize(stream, serializableStructure as SmpArcConfig);
                }
                catch (Exception ex)
                {
                    log.Fatal(ex);
                }
            }
            else if (serializableStructure is SmpConfig)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpConfig));
                serializer.Serialize(stream, serializableStructure as SmpConfig);
            }
            else if (serializableStructure is SmpInstallConfig)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpInstallConfig));
                serializer.Serialize(stream, serializableStructure as SmpInstallConfig);
            }
            else if (serializableStructure is SmpOutputConfig)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpOutputConfig));
                serializer.Serialize(stream, serializableStructure as SmpOutputConfig);
            }
            else if (serializableStructure is SmpPqSettings)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpPqSettings));
                serializer.Serialize(stream, serializableStructure as SmpPqSettings);
            }
            else if (serializableStructure is SmpIdentify)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpIdentify));
                serializer.Serialize(stream, serializableStructure as SmpIdentify);
            }
            else if (serializableStructure is SmpElectricityMeterConfig)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpElectricityMeterConfig));
                serializer.Serialize(stream, serializableStructure as SmpElectricityMeterConfig);
            }
            else if (serializableStructure is SmpElmerActData)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmpElmerActData));
                serializer.Serialize(stream, serializableStructure as SmpElmerActData);
            }
            else
            {
                // Any QuadetorStructure subclass not listed above ends here, so a new structure
                // type needs its own branch before it can be saved.
                throw new Exception("Structure of type " + serializableStructure.GetType() + " not supported");
            }
        }
    }
}
