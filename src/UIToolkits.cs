using System;

public static class UIToolkits
{
    /// <summary>
    /// A number from text, a boxed number or an enum value; null gives 0.
    /// </summary>
    public static int ToInt(this object o)
    {
        return Convert.ToInt32(o);
    }
}
