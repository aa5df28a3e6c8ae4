using System.Globalization;
namespace Syletix.Model
{
    public class ExportConfig
    {
        public string timeFormat;
        public int separatorInd;
        public string separator
        {
            // separatorInd must be in 0..3; any other value throws IndexOutOfRangeException here.
            get { return separators[separatorInd]; }
        }

        /*
		 * 1st item is a default 
		 */
        string [] separators = { ";", ",", " ", "\t" };
        public string numberFormat;
        public CultureInfo culture;


        public ExportConfig()
        {
            // Uses hh, a 12-hour clock with no AM/PM marker, so 01:00 and 13:00 both print as 01.
            timeFormat = "dd.MM.yyyy hh.mm.ss";
            separatorInd = 0;
            numberFormat = "";
            culture = CultureInfo.CurrentCulture;
        }
    }
}
