/*
 * Status codes 0 to 3; the last three names alias Fail, Bad_Config and No_Data.
 */
namespace QUADETOR.Structures
{
    public enum EPQStatusTydne : int
    {
        OK = 0,
        Fail = 1,
        Bad_Config = 2,
        No_Data = 3,
        // the names PqWeek (Syletix.Business) uses
        PQ_Nevyhovuje = Fail,
        Konfigurace = Bad_Config,
        Nedostatek_dat = No_Data,
    }
}
