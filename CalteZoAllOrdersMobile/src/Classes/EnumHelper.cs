namespace CalteZo.AllOrdersMobile.Classes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;

    /// <summary>
    /// Turns enum members into display text and into lists for binding to display controls.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary> 
        /// Gets the text associated with each the item in the enum list 
        /// using Attribute tag "Description". 
        /// </summary> 
        /// <param name="value">An enum value</param> 
        /// <returns></returns> 
        public static string GetDescription(Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string description = value.ToString();
            FieldInfo fieldInfo = value.GetType().GetField(description);
            // Only EnumDescriptionAttribute is read, and only its first instance; a member without
            // one keeps its ToString name.
            EnumDescriptionAttribute[] enumAttributes =
                (EnumDescriptionAttribute[])fieldInfo.GetCustomAttributes(
                typeof(EnumDescriptionAttribute), false);
            if (enumAttributes != null && enumAttributes.Length > 0)
            {
                description = enumAttributes[0].Description;
            }
            return description;
        }

        /// <summary> 
        /// Converts the passed in Enum type to a List of  
        /// Key Value pair entries 
        /// </summary> 
        /// <param name="type">Enum type to use</param> 
        /// <returns> 
        /// IList of KeyValuePairs with the Value being 
        /// the contents of the Description attribute. 
        /// </returns> 
        public static IList ToList(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            ArrayList enumValList = new ArrayList();
            // Public static fields are the enum members, so the instance value__ field of the enum
            // is left out.
            Array fields = type.GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo fieldInfo in fields)
            {
                // The fields are static, so the object passed to GetValue is ignored.
                Enum value = (Enum)fieldInfo.GetValue(type);
                // A member named "Blank" is moved to the front so it heads the list; the others
                // keep reflection order.
                if (value.ToString() == "Blank")
                    enumValList.Insert(0, new KeyValuePair<Enum, string>(value, GetDescription(value)));
                else
                    enumValList.Add(new KeyValuePair<Enum, string>(value, GetDescription(value)));
            }
            return enumValList;
        }
    }
}
