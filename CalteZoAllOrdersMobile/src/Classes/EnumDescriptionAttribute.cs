namespace CalteZo.AllOrdersMobile.Classes
{
    using System;

    /// <summary>
    /// The display text of an enum member, read by EnumHelper.GetDescription.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumDescriptionAttribute : Attribute
    {
        public EnumDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }
}
