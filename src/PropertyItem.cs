/*
 * Mutable holder for one property entry: name, key, untyped value, editor type, parameter, comment
 * and section, each a getter and setter over a private field.
 */
using System;

namespace AlveVan
{
    public class PropertyItem
    {
        /// <summary>
        /// IsUser starts true, while the other fields keep their defaults, so Type begins as
        /// DisplayName and the strings as null.
        /// </summary>
        private bool isUser = true;
        private string name;
        private string key;
        private object value;
        private Define.PropertyType type;
        private string param;
        private string comment;
        private string sectionName;
        private string sectionDesc;

        public bool IsUser { get { return isUser; } set { isUser = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string Key { get { return key; } set { key = value; } }
        /// <summary>
        /// Stored as object, so nothing checks its runtime type against Type.
        /// </summary>
        public object Value { get { return this.value; } set { this.value = value; } }
        public Define.PropertyType Type { get { return type; } set { type = value; } }
        public string Param { get { return param; } set { param = value; } }
        public string Comment { get { return comment; } set { comment = value; } }
        public string SectionName { get { return sectionName; } set { sectionName = value; } }
        public string SectonDesc { get { return sectionDesc; } set { sectionDesc = value; } }
    }
}
