/*
 * Wraps a raw UInt16 property-type code; its text form and the expandable display in property
 * grids both come from PropsTypeConverter.
 */
using System;
using System.ComponentModel;
using QUADETOR.Structures;

namespace QUADETOR.Types
{
    [Description("Expand to see the property types.")]
    [TypeConverter(typeof(PropsTypeConverter))]
    public class PropsType
    {
        private UInt16 _propsType;
        public PropsType()
        {
        }
        public PropsType(UInt16 type)
        {
            propsType = type;
        }
        public UInt16 propsType
        {
            get { return _propsType; }
            set { _propsType = value; }
        }
        public override string ToString()
        {
            // Text is produced by a new PropsTypeConverter on each call, not from the number
            // directly.
            PropsTypeConverter ptc = new QUADETOR.Types.PropsTypeConverter();
            return ptc.ConvertToString(this);
        }
    }
}
