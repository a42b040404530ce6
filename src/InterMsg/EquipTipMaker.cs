/*
 * Builds one coloured tip line of the form "domain: +value(+bonus)" for an equipment stat. It
 * returns an empty string when value plus add is not above zero. Colour tags come from makespan,
 * which wraps text as [code]text[-] only when PromptString.GetTipsColor yields a non-empty code
 * for the class name. The contrast variant also compares the total against a reference value and
 * picks the colour class from that result.
 */
using UnityEngine;

namespace InterMsg
{
    public class EquipTipMaker
    {
        /// <summary>
        /// Let total be _value + _add. Below Contrast, the value and bonus are wrapped together in
        /// "i_need_fail". Equal to Contrast, or with Contrast at or below 0, the plain value uses
        /// useColor; above a positive Contrast it uses "i_need_ok". Example: _value 3, _add 0 and
        /// Contrast 5 give "+3.00" in "i_need_fail".
        /// </summary>
        public static string tip_make_equip_base_adv_contrastColor_for_crit(string useColor, string domain, float _value, float _add, float Contrast, string unit= "", int plus = 0, int washadd = 0)
        {
            string resultStr = string.Empty;
            bool on_need_ok = false;
            string _useClolr = "i_need_ok";
            if (_value + _add > 0f)
            {
                if (_value + _add < Contrast)
                {
                    on_need_ok = true;
                }

                if (_value + _add == Contrast || Contrast <= 0f)
                {
                    _useClolr = useColor;
                }
                if (on_need_ok)
                {
                    if (_add > 0)
                    {
                        resultStr = "+" + (_value + _add).ToString("#0.00") + unit;
                    }
                    else
                    {
                        resultStr = "+" + _value.ToString("#0.00") + unit;
                    }

                    if (plus > 0 || washadd > 0)
                    {
                        // plus and washadd are shown as one sum in brackets, so plus 2 and washadd
                        // 1 give "(+3.00)".
                        resultStr += "(+" + (plus + washadd).ToString("#0.00") + unit + ")";
                    }
                    resultStr = makespan("i_need_fail", resultStr);
                }
                else
                {
                    if (_add > 0)
                    {
                        resultStr += makespan("i_value_add", "+" + (_value + _add).ToString("#0.00") + unit);
                    }
                    else
                    {
                        resultStr += makespan(_useClolr, "+" + _value.ToString("#0.00") + unit);
                    }

                    if (plus > 0 || washadd > 0)
                    {
                        resultStr += makespan("i_value_add", "(+" + (plus + washadd).ToString("#0.00") + unit + ")");
                    }
                }
                // The label always gets useColor and is put in front once the value part is built.
                resultStr = makespan(useColor, domain + ": ") + resultStr;
            }
            return resultStr;
        }


        /// <summary>
        /// Same layout without the comparison. A positive _add shows the total in "i_value_add";
        /// otherwise the plain value uses useColor.
        /// </summary>
        public static string tip_make_equip_base_adv_for_crit(string useColor, string domain, float _value, int _add, string unit = "", int plus = 0, int washadd = 0)
        {
            string resultStr = string.Empty;
            if (_value + _add > 0f)
            {
                resultStr = makespan(useColor, domain + ": ");
                if (_add > 0)
                {
                    resultStr += makespan("i_value_add", "+" + (_value + _add).ToString("#0.00") + unit);
                }
                else
                {
                    resultStr += makespan(useColor, "+" + _value.ToString("#0.00") + unit);
                }

                if (plus > 0 || washadd > 0)
                {
                    resultStr += makespan("i_value_add", "(+" + (plus + washadd).ToString("#0.00") + unit + ")");
                }
            }
            return resultStr;
        }

        private static string makespan(string cls, string value)
        {
            string colorChar = PromptString.GetTipsColor(cls);
            if (colorChar != string.Empty)
            {
                return "[" + colorChar+"]" + value + "[-]";
            }
            return value;
        }
    }
}
