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
            // Uses HH, a 24-hour clock, so 01:00 and 13:00 print as 01 and 13.
            timeFormat = "dd.MM.yyyy HH.mm.ss";
            separatorInd = 0;
            numberFormat = "";
            culture = CultureInfo.CurrentCulture;
        }
    }
}
