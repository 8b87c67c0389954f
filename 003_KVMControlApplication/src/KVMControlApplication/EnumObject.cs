/*
 * Wraps one value of the enum type L so it can be shown by its DescriptionAttribute text instead
 * of its member name. ToString and GetEnumByName are inverse lookups over the same
 * description-or-name text. Enumerate lists every member in the order set by AttributeEnumOrder,
 * and GetEnumName reads the description on the enum type itself. Each method calls Enum.GetValues
 * on L, which throws unless L is an enum type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using Intel.Manageability.KVM;

namespace KVMControlApplication {
    /// <summary>
    /// Class to represent the enum object.
    /// </summary>
    public class EnumObject<L> {

        private L _obj;

        public EnumObject(L obj) {
            this._obj = obj;
        }

        /// <summary>
        /// Returns the enum value.
        /// </summary>
        public L Value {
            get {
                return _obj;
            }
        }

        /// <summary>
        /// Scans every member for one equal to the wrapped value and returns its description. A
        /// matched member without a description, or a value matching no member, falls back to the
        /// plain enum text.
        /// </summary>
        public override string ToString() {
            foreach (object elem in Enum.GetValues(typeof(L))) {
                if (_obj.Equals((L)elem)) {
                    Type type = elem.GetType();
                    MemberInfo[] memInfo = type.GetMember(elem.ToString());
                    if (memInfo != null && memInfo.Length > 0) {
                        object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                        if (attrs != null && attrs.Length > 0) {
                            return ((DescriptionAttribute)attrs[0]).Description;
                        }
                    }
                }
            }
            return _obj.ToString();
        }

        /// <summary>
        /// Returns the enums in the right order.
        /// </summary>
        /// <returns></returns>
        public static Array Enumerate() {
            // Counts members as they are visited, so a member without AttributeEnumOrder gets its
            // 1-based position as its key. Example: members A, B, C with C ordered 0 give keys 1,
            // 2, 0 and the result C, A, B; ordering C as 1 instead clashes with A's key, and Add
            // throws ArgumentException.
            int total = 0;
            List<L> lst = new List<L>();

            //If Attribute is defined then add it to sorted list based on the 
            //integer specified in the attribute AttributeEnumOrder

            SortedDictionary<int, L> ordered = new SortedDictionary<int, L>();
            foreach (object elem in Enum.GetValues(typeof(L))) {
                Type type = elem.GetType();
                MemberInfo[] memInfo = type.GetMember(elem.ToString());
                if (memInfo != null && memInfo.Length > 0) {
                    total++;
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(AttributeEnumOrder), false);
                    if (attrs != null && attrs.Length > 0) {
                        ordered.Add(((AttributeEnumOrder)attrs[0]).Value, (L)elem);
                    }
                    else {
                        ordered.Add(total, (L)elem);
                    }
                }
            }

            // Sort based on the custom order number
            foreach (int key in ordered.Keys) {
                lst.Add(ordered[key]);
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Helper method to get the enum value given the name.
        /// </summary>
        /// <param name="enumName"></param>
        /// <returns></returns>
        public static L GetEnumByName(string enumName) {
            // A member's description, when present, replaces its name for the match, so a
            // described member's raw name never matches. The comparison is exact and
            // case-sensitive. With no match the result is default(L), the zero value, which may
            // itself be a real member.
            foreach (object elem in Enum.GetValues(typeof(L))) {

                String itemName = Enum.GetName(typeof(L), elem);

                Type type = elem.GetType();
                MemberInfo[] memInfo = type.GetMember(elem.ToString());

                if (memInfo != null && memInfo.Length > 0) {
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs != null && attrs.Length > 0) {
                        itemName = ((DescriptionAttribute)attrs[0]).Description;
                    }
                }

                if (itemName == enumName) {
                    return (L)elem;
                }
            }
            return default(L);
        }

        /// <summary>
        /// Returns the name of the enum.
        /// </summary>
        /// <returns></returns>
        public static string GetEnumName() {
            // Reads the DescriptionAttribute on the enum type rather than on a member; without one
            // the initial value is returned unchanged.
            string name = "";
            Type type = typeof(L);
            object[] attrs = type.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attrs != null && attrs.Length > 0) {
                name = ((DescriptionAttribute)attrs[0]).Description;
            }
            return name;
        }
    }
}
