/*
 * Converts KeyValuePair objects to and from "key,value" text, and to a constructor description, so
 * property grids can edit them as expandable objects and designers can write code that recreates
 * them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;

namespace Tormevo.DataGridGost {
    public class KeyValuePairConverter : ExpandableObjectConverter {
        public KeyValuePairConverter()
            :
            base() {
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string) {
                // A limit of two parts splits only at the first comma, so "a,b,c" gives key "a"
                // and value "b,c".
                string[] s = ((string)value).Split(new char[] { ',' }, 2);
                // Text without a comma yields one part and is rejected.
                if (s.Length < 2) {
                    throw new ArgumentException(string.Format("\"{0}\"的格式应为：键,值", value));
                }
                return new KeyValuePair(s[0], s[1]);
            }
            return base.ConvertFrom(context, culture, value);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            KeyValuePair kv = (KeyValuePair)value;
            // Describes the object as a call to the two-string constructor with its key and value,
            // for designer code generation.
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
                Type[] types = new Type[] { typeof(string), typeof(string) };
                object[] values = new object[] { kv.Key, kv.Value };
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(typeof(KeyValuePair).GetConstructor(types), values);
            }
            if (destinationType == typeof(string)) {
                // Produces the same form that ConvertFrom parses.
                return string.Format("{0},{1}", kv.Key, kv.Value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
