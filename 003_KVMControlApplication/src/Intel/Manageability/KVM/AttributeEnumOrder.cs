/*
 * Custom attribute for enum fields that stores one integer, fixed in the constructor and read back
 * through Value.
 */
using System;

namespace Intel.Manageability.KVM
{
    [AttributeUsage(AttributeTargets.Field)]
    public class AttributeEnumOrder : Attribute
    {
        private int _val;

        public AttributeEnumOrder(int val)
        {
            _val = val;
        }

        public int Value
        {
            get
            {
                return _val;
            }
        }
    }
}
