using System;

/// <summary>
/// A coin amount, shown short with a unit: 1500 is "1.50K", then M, B and T.
/// </summary>
public class NumberClass
{
    static readonly string[] units = { "", "K", "M", "B", "T" };

    double value;

    public static NumberClass Parse(string s)
    {
        return new NumberClass { value = double.Parse(s) };
    }

    public static NumberClass operator +(NumberClass a, NumberClass b)
    {
        return new NumberClass { value = a.value + b.value };
    }

    public override string ToString()
    {
        if (value < 1000)
        {
            return Math.Floor(value).ToString();
        }
        double num = value;
        int unit = 0;
        while (num >= 1000 && unit < units.Length - 1)
        {
            num /= 1000;
            unit++;
        }
        return num.ToString("0.00") + units[unit];
    }
}
