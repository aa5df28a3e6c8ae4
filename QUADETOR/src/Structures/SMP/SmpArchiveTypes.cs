using log4net;
using DevExpress.Xpo;
using QUADETOR.Communication;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    ///     Archiae types in QUADETOR device.
    /// </summary>
    public enum SmpArchiveTypes : ushort
    {
        /// <summary>
        /// These numbers line up with the first reset codes in SmpResetCodes (0 to 6), so keep both
        /// in step when editing.
        /// </summary>
        ARCH_MAIN = 0,
        ARCH_SPROFILE = 1,
        ARCH_MPROFILE = 2,
        ARCH_LOG = 3,
        ARCH_PQMAIN = 4,
        ARCH_PQEVENTS = 5,
        ARCH_ELMER = 6,
        ARCH_PMAX = 7,
        ARCH_PQEVENTWAVE = 8,
        /// <summary>
        /// The last archive type; a higher value names no archive.
        /// </summary>
        SmpArchive_ArchiveObjects = ARCH_PQEVENTWAVE,
    }

    /// <summary>
    /// The archive type codes as the archive requests carry them (byte), the same codes as SmpArchiveTypes.
    /// </summary>
    public enum SmpArchiveSxMType : byte
    {
        MainSxM = (byte)SmpArchiveTypes.ARCH_MAIN,
        Profile1SxM = (byte)SmpArchiveTypes.ARCH_SPROFILE,
        Profile2SxM = (byte)SmpArchiveTypes.ARCH_MPROFILE,
        LogSxM = (byte)SmpArchiveTypes.ARCH_LOG,
        PQMainSxM = (byte)SmpArchiveTypes.ARCH_PQMAIN,
        PQEventsSxM = (byte)SmpArchiveTypes.ARCH_PQEVENTS,
        ElectricityMeterSxM = (byte)SmpArchiveTypes.ARCH_ELMER,
        PmaxSxM = (byte)SmpArchiveTypes.ARCH_PMAX,
        PQwave = (byte)SmpArchiveTypes.ARCH_PQEVENTWAVE,
    }
}
