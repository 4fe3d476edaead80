using System.Reflection;
using System.Resources;
using System;

namespace LANSANIA.Web.WebServer.Server.Internationalization {
    /// <summary> Key used in localized messages.</summary>
    public struct L10nKey:ILocalizationKey {
        private System.String localName;
        private System.String name;


        /// <summary>
        /// Standard constructor for creating a L10nKey. The localName
        /// is a name used in the source code and is a partial name for
        /// the key. It will be turned into a full name if used as a constant
        /// in a class using the method initializeLocalizationKeys
        /// </summary>
        public L10nKey(System.String localName) {
            this.localName = localName;
            // The full name starts out unset, so InitializeLocalizationKeys can build it
            // from the type name and the local name.
            name = null;
        }

        /// <summary>
        /// Getter for the name of the key.
        /// </summary>
        public System.String Name {
            get {
                return name;
            }
        }

        public static void InitializeLocalizationKeys(Type type) {
            if (type == null) {
                throw new ArgumentNullException("type");
            }

            System.String keyClassNamePattern = type.FullName + '.';

            // DeclaredOnly limits this to keys declared on the given type itself; inherited keys
            // keep the names their own type gave them.
            FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            for (int i = 0; i < fields.Length; i++) {
                if (fields[i].FieldType.Equals(typeof(L10nKey))) {
                    // The struct is a copy, so after SetName it has to be written back with
                    // SetValue or the change is lost.
                    L10nKey key = (L10nKey)fields[i].GetValue(type);
                    if (key.Name == null) {
                        System.String localName = key.LocalName;
                        if (localName == null) {
                            localName = fields[i].Name;
                            // The "L10nKey" prefix is removed from the field name, so the field
                            // L10nKeyIllegalComponent becomes "<Type.FullName>.IllegalComponent".
                            if (localName.StartsWith("L10nKey")) {
                                localName = localName.Substring("L10nKey".Length);
                            }
                        }
                        key.SetName(keyClassNamePattern + localName);
                        fields[i].SetValue(type, key);
                    }
                }
            }

        }

        private void SetName(System.String name) {
            this.name = name;
        }

        private string LocalName {
            get {
                return localName;
            }
        }
    }
}
