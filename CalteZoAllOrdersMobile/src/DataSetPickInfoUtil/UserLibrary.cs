/*
 * Decides whether the code is at design time or at run time by looking at the assembly that
 * defines the int type. Each check upper-cases that assembly's full name and tests whether it ends
 * with one of two fixed suffixes. The same class is repeated unchanged in a second namespace.
 */
namespace DataSetPickInfoUtil
{
    using System;
    using System.Reflection;
    
    
    public class DesignerUtil
    {
        public static bool IsDesignTime()
        {
            Assembly assembly = typeof(int).Assembly;
            if (assembly != null)
            {
                // Upper-casing first means the match works whatever the case of the letters in the
                // full name; any other ending gives false.
                if (assembly.FullName.ToUpper().EndsWith("B77A5C561934E089"))
                {
                    return true;
                }
            }
            return false;
        }
        public static bool IsRunTime()
        {
            Assembly assembly = typeof(int).Assembly;
            if (assembly != null)
            {
                // This only tests the second suffix, so IsDesignTime and IsRunTime can both return
                // false when the name ends with neither.
                if (assembly.FullName.ToUpper().EndsWith("969DB8053D3322AC"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
namespace DataSetCountInfoUtil
{
    using System;
    using System.Reflection;
    
    
    /// <summary>
    /// Same two checks as the class in DataSetPickInfoUtil; callers pick one by namespace.
    /// </summary>
    public class DesignerUtil
    {
        public static bool IsDesignTime()
        {
            Assembly assembly = typeof(int).Assembly;
            if (assembly != null)
            {
                if (assembly.FullName.ToUpper().EndsWith("B77A5C561934E089"))
                {
                    return true;
                }
            }
            return false;
        }
        public static bool IsRunTime()
        {
            Assembly assembly = typeof(int).Assembly;
            if (assembly != null)
            {
                if (assembly.FullName.ToUpper().EndsWith("969DB8053D3322AC"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
