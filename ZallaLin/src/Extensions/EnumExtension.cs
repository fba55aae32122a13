namespace ZallaLin.Extensions
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Provides extension methods for Enum
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Converts a description attribute of an enum value to its string representation.
        /// </summary>
        /// <param name="en">The enum to process</param>
        /// <returns>The description string representation</returns>
        public static string ToDescription(this Enum en)
        {
            Type type = en.GetType();
            System.Reflection.MemberInfo[] memInfo = type.GetMember(en.ToString());

            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }
            if (!Enum.IsDefined(type, en))
                throw new ArgumentException(en.ToString() + ": invalide enum index of " + type.FullName);
            else
                return en.ToString();
        }
    }
}
