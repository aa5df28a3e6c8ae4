/*
 * Returns zero for floats whose magnitude is below 2e-38 and returns every other value unchanged.
 */
using QUADETOR.Types;

namespace QUADETOR.Types
{
    public class OsetriDB
    {
        public OsetriDB()
        { }


        public static float OsetriFloat(float num)
        {
            if (num < 2e-38f & num > -2e-38f)
                num = 0;
            return num;
        }
    }

}
