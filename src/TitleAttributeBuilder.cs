/*
 * Turns a dictionary of attribute keys and values into colored display text, with one line per
 * positive value. Names come from a fixed key-to-name table.
 */
using System.Collections.Generic;
using System.Text;

public class TitleAttributeBuilder
{
	private Dictionary<object, object> dic;

	private Dictionary<string, string> attributeNameDic;

	/// <summary>
	/// The name table covers sixteen keys. attributeDic is kept by reference, so later changes to
	/// it show up in Build.
	/// </summary>
	public TitleAttributeBuilder(Dictionary<object, object> attributeDic)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("maxhp", "生命");
		dictionary.Add("maxmp", "魔法");
		dictionary.Add("ac", "物防");
		dictionary.Add("maxac", "最大物防");
		dictionary.Add("mac", "魔防");
		dictionary.Add("maxmac", "最大魔防");
		dictionary.Add("dc", "物攻");
		dictionary.Add("maxdc", "最大物攻");
		dictionary.Add("mc", "魔攻");
		dictionary.Add("maxmc", "最大魔攻");
		dictionary.Add("sc", "道攻");
		dictionary.Add("maxsc", "最大道攻");
		dictionary.Add("accuracy", "精准");
		dictionary.Add("dodge", "闪避");
		dictionary.Add("crit", "暴击");
		dictionary.Add("luck", "幸运");
		this.attributeNameDic = dictionary;
		this.dic = attributeDic;
	}

	public string Build()
	{
		StringBuilder stringBuilder = new StringBuilder();
		foreach (KeyValuePair<object, object> current in this.dic)
		{
			// Keys must be strings and values boxed ints, or the casts throw. Zero and negative
			// values are skipped, and lines follow the dictionary's enumeration order.
			if ((int)current.Value > 0)
			{
				string attributeName = this.GetAttributeName(current.Key);
				string attributeNumber = this.GetAttributeNumber(current.Key, current.Value);
				// Each line is the name inside a color tag, then " +" and the number, for example
				// "[FCF476]name[-] +120", followed by a newline.
				stringBuilder.Append("[FCF476]");
				stringBuilder.Append(attributeName);
				stringBuilder.Append("[-] +");
				stringBuilder.Append(attributeNumber);
				stringBuilder.Append("\n");
			}
		}
		return stringBuilder.ToString();
	}

	private string GetAttributeNumber(object key, object value)
	{
		string text = (string)key;
		if (text != null && text == "crit")
		{
			// crit is scaled down by integer division, so 250 shows as 2 and 99 as 0.
			return ((int)value / 100).ToString();
		}
		return value.ToString();
	}

	private string GetAttributeName(object key)
	{
		string key2 = (string)key;
		if (this.attributeNameDic.ContainsKey(key2))
		{
			return this.attributeNameDic[key2];
		}
		// An unknown key gives an empty name, but its value is still printed.
		return string.Empty;
	}
}
