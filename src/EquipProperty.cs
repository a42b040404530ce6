using System.Collections.Generic;

/// <summary>
/// One named equipment attribute: a value, or a range value-max (max null for a single value).
/// plus shows the value as a bonus, "+value". Properties compare by their total, value + max, so
/// a refined attribute that grows is greater than before.
/// </summary>
public class EquipProperty
{
    public string name;
    public int? value;
    public int? max;
    public bool plus;

    public EquipProperty(string name, int? value, int? max, bool plus)
    {
        this.name = name;
        this.value = value;
        this.max = max;
        this.plus = plus;
    }

    public EquipProperty(string name, int? value, bool plus) : this(name, value, null, plus)
    {
    }

    /// <summary>
    /// value + max, a missing part counting 0.
    /// </summary>
    public int Total
    {
        get { return (value ?? 0) + (max ?? 0); }
    }

    /// <summary>
    /// The first property of the list with this name; null when none has it.
    /// </summary>
    public static EquipProperty FindPropFromListByName(List<EquipProperty> list, string name)
    {
        if (list != null)
        {
            foreach (EquipProperty prop in list)
            {
                if (prop.name == name)
                {
                    return prop;
                }
            }
        }
        return null;
    }

    public static bool operator >(EquipProperty a, EquipProperty b)
    {
        return a.Total > b.Total;
    }

    public static bool operator <(EquipProperty a, EquipProperty b)
    {
        return a.Total < b.Total;
    }

    /// <summary>
    /// "value", "value-max", or "+value" for a bonus.
    /// </summary>
    public string ValueText
    {
        get
        {
            string text = (plus ? "+" : string.Empty) + (value ?? 0);
            if (max.HasValue)
            {
                text += "-" + max.Value;
            }
            return text;
        }
    }

    /// <summary>
    /// "name：" and the value text.
    /// </summary>
    public override string ToString()
    {
        return name + "：" + ValueText;
    }
}
