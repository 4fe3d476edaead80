using System;
using System.Collections;

namespace AisControls.Helpers {
    public class DataHelpers {
        /// <summary>
        /// Null entries become 0. A non-numeric string throws a FormatException. A null list
        /// throws.
        /// </summary>
        internal static double[] ConvertToDoubleArray(ArrayList arrayList) {
            double[] m_foo = new double[arrayList.Count];
            for (int i = 0; i < m_foo.Length; i++) {
                m_foo[i] = Convert.ToDouble(arrayList[i]);
            }
            return m_foo;
        }

        /// <summary>
        /// Null entries become "" so every label slot is filled.
        /// </summary>
        internal static string[] ConvertToStringArray(ArrayList arrayList) {
            string[] m_foo = new string[arrayList.Count];
            for (int i = 0; i < arrayList.Count; i++) {
                m_foo[i] = arrayList[i] == null ? "" : Convert.ToString(arrayList[i]);
            }

            return m_foo;
        }
    }
}
