using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;

namespace QUADETOR.Communication
{
    public enum SmpResetCodes :int
    {
        RESET_MAIN = 0,
        RESET_SPROFILE = 1,
        RESET_MPROFILE = 2,
        RESET_LOG = 3,
        RESET_PQMAIN = 4,
        RESET_PQEVENTS = 5,
        RESET_ELMER = 6,
        /// <summary>
        /// The large codes are 4-byte command words ending in 0xFF, unlike the small sequential
        /// indexes.
        /// </summary>
        RESET_TO_CALIBR = 0x6C6163FF,
        RESET_DEVICE = 0x736572FF,
        RESET_TO_UPGRADE = 0x757067FF,
        /// <summary>
        /// Values 0 to 14 form a continuous sequence, with 7 and onward declared after the large
        /// codes.
        /// </summary>
        RESET_ACT_ELMER = 7,
        RESET_PAVG_MAX_CMLM = 8,
        RESET_PAVG_MAX_TOT = 9,
        RESET_GRAPHS = 10,
        RESET_MAX_DB1 = 11,
        RESET_MAX_DB2 = 12,
        RESET_TEN_MINS = 13,
        RESET_PQ_TABLE = 14
    }
    /// <summary>
    /// Write operations take a PIN and report success as bool.
    /// </summary>
    public interface IQuadetorDeviceOperations
    {
        SmpActData read_ActData();
        SmpArcConfig read_ArcConfig();
        SmpInstallConfig read_InstallConfig();
        SmpConfig read_Config();
        SmpIdentify read_Identify();
        SmpModemInitString read_ModemInitString();
        SmpNotebook read_Notebook();
        SmpOutputConfig read_OutputConfig();
        SmpPqSettings read_PQSettings();
        bool write_ArcConfigNotebook(SmpArcConfig ac, SmpNotebook n, ulong pin);
        bool write_Config(SmpConfig config, SmpModemInitString mis, ulong pin);
        bool write_InstallConfig(SmpInstallConfig installConfig, ulong pin);
        bool write_ModemInitString(SmpModemInitString mis, ulong pin);
        bool write_OutputConfig(SmpOutputConfig oc, ulong pin);
        bool write_PqSettings(SmpPqSettings pqSettings, ulong pin);
        void setObject(object obj);
    }
}
