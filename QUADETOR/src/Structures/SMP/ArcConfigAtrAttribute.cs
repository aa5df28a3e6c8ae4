/*
 * Attribute holding a configuration name and a 32-bit mask, both set once by the constructor and
 * exposed read-only.
 */
using System;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMP
{
    public class ArcConfigAtrAttribute : System.Attribute
    {
        private string _cnfg;
        private UInt32 _mask;
        public string cnfg
        {
            get { return _cnfg; }
        }
        public UInt32 mask
        {
            get { return _mask; }
        }
        public ArcConfigAtrAttribute(string cnfg, UInt32 mask)
        {
            _cnfg = cnfg;
            _mask = mask;
        }
    }
}
