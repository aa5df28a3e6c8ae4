/*
 * Attribute that attaches a display name, unit, group and subgroup to a property. Every shorter
 * constructor forwards to the four-argument one and passes null for each value it leaves out, and
 * the values can only be read afterwards.
 */
using System;

namespace QUADETOR.Structures.SMP
{
    public class QuantityDescriptAttribute : Attribute
    {
        private string _group;
        public string group { get { return _group; } }

        private string _subgroup;
        public string subgroup { get { return _subgroup; } }

        private string _userName;
        public string userName { get { return _userName; } }

        private string _unit;
        public string unit { get { return _unit; } }

        public QuantityDescriptAttribute() : this(null, null, null, null) { }
        public QuantityDescriptAttribute(string userName, string unit) : this(userName, unit, null, null) { }
        /// <summary>
        /// For example, QuantityDescript("f_always", "", "frekvence") sets an empty unit and leaves
        /// subgroup null.
        /// </summary>
        public QuantityDescriptAttribute(string userName, string unit, string group) : this(userName, unit, group, null) { }
        public QuantityDescriptAttribute(string userName, string unit, string group, string subgroup)
        {
            _userName = userName;
            _unit = unit;
            _group = group;
            _subgroup = subgroup;
        }
    }
}
