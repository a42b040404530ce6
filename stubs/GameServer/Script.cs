// Stand-in for the game server: the reply script and the command names read from the game's constants.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using InterMsg;

namespace GameServer
{
    /// <summary>
    /// Command names, looked up at run time in the game's assembly: requests in NetCmd,
    /// InterMsg.GateMsgDefine and NetMessageDef; replies in InterMsg.MsgDefine,
    /// InterMsg.GateMsgDefine and NetMessageDef. The first type holding a name or number wins.
    /// </summary>
    public class Names
    {
        Dictionary<int, string> reqName = new Dictionary<int, string>();
        Dictionary<string, int> reqNum = new Dictionary<string, int>();
        Dictionary<int, string> repName = new Dictionary<int, string>();
        Dictionary<string, int> repNum = new Dictionary<string, int>();

        public Names()
        {
            Assembly game = null;
            try { game = Assembly.Load("Game"); } catch (Exception) { }
            Add(game, "NetCmd", reqName, reqNum);
            Add(game, "InterMsg.GateMsgDefine", reqName, reqNum);
            Add(game, "NetMessageDef", reqName, reqNum);
            Add(game, "InterMsg.MsgDefine", repName, repNum);
            Add(game, "InterMsg.GateMsgDefine", repName, repNum);
            Add(game, "NetMessageDef", repName, repNum);
        }

        static void Add(Assembly game, string typeName, Dictionary<int, string> name, Dictionary<string, int> num)
        {
            Type type = game == null ? null : game.GetType(typeName);
            if (type == null)
                return;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                object v = f.IsLiteral ? f.GetRawConstantValue() : f.GetValue(null);
                if (!(v is Enum || v is int || v is short || v is ushort || v is byte || v is uint))
                    continue;
                int n = unchecked((int)Convert.ToInt64(v));
                if (!name.ContainsKey(n)) name[n] = f.Name;
                if (!num.ContainsKey(f.Name)) num[f.Name] = n;
            }
        }

        public string Request(int cmd) { string s; return reqName.TryGetValue(cmd, out s) ? s : cmd.ToString(); }
        public string Reply(int cmd) { string s; return repName.TryGetValue(cmd, out s) ? s : cmd.ToString(); }

        public int RequestNumber(string s) { return Number(s, reqNum); }
        public int ReplyNumber(string s) { return Number(s, repNum); }

        static int Number(string s, Dictionary<string, int> num)
        {
            int n;
            if (int.TryParse(s, out n) || num.TryGetValue(s, out n))
                return n;
            throw new FormatException("unknown command name " + s);
        }
    }

    /// <summary>
    /// The reply script: "on" blocks, each with "send", "sendlua" and "packet" lines. See login.txt.
    /// </summary>
    public class Script
    {
        public const int Connect = int.MinValue;

        public class Field
        {
            public string Type;
            public string Value;

            public void Write(ByteArray ba)
            {
                switch (Type)
                {
                    case "byte": ba.writeByte(int.Parse(Value)); break;
                    case "short": ba.writeShort(int.Parse(Value)); break;
                    case "int": ba.writeInt(int.Parse(Value)); break;
                    case "uint": ba.writeUnsignedInt(uint.Parse(Value)); break;
                    case "int64": ba.writeInt64(long.Parse(Value)); break;
                    case "str":
                        // As InterClient's writeString: short byte count, UTF-8 bytes, one 0 byte.
                        byte[] s = Encoding.UTF8.GetBytes(Value);
                        ba.writeShort(s.Length);
                        ba.writeBytes(s);
                        ba.writeByte(0);
                        break;
                    case "bytes": ba.writeBytes(Convert.FromHexString(Value)); break;
                    default: throw new FormatException("unknown field type " + Type);
                }
            }

            public override string ToString()
            {
                return Type + ":" + (Value.Contains(" ") || Value.Length == 0 ? "\"" + Value + "\"" : Value);
            }
        }

        public class Msg
        {
            public int Cmd;
            public List<Field> Fields = new List<Field>();

            public void Write(ByteArray ba)
            {
                ba.writeShort(Cmd);
                foreach (Field f in Fields)
                    f.Write(ba);
            }

            public string Text()
            {
                string s = "";
                foreach (Field f in Fields)
                    s += " " + f;
                return s;
            }
        }

        public class Rule
        {
            public int Cmd;
            public List<string> Fields = new List<string>();
            public List<List<Msg>> Packets = new List<List<Msg>>();
        }

        static readonly string[] ReadTypes = { "byte", "short", "int", "uint", "int64", "str", "blob", "bytes" };

        Dictionary<int, Rule> rules = new Dictionary<int, Rule>();

        public Rule Find(int cmd)
        {
            Rule r;
            return rules.TryGetValue(cmd, out r) ? r : null;
        }

        /// <summary>
        /// Reads one field of a request for the log, written as a send line would write it.
        /// "blob" is an int byte count and that many bytes; "bytes" is all the rest.
        /// </summary>
        public static string ReadField(ByteArray ba, string type)
        {
            switch (type)
            {
                case "byte": return "byte:" + ba.readByte();
                case "short": return "short:" + ba.readShort();
                case "int": return "int:" + ba.readInt();
                case "uint": return "uint:" + ba.readUnsignedInt();
                case "int64": return "int64:" + ba.readInt64();
                case "str":
                    int len = ba.readShort();
                    return new Field { Type = "str", Value = ba.readMultiByte(len, "utf-8") }.ToString();
                case "blob":
                    byte[] b;
                    ba.readBytes(out b, ba.readInt());
                    return "blob:" + Convert.ToHexString(b);
                default:
                    byte[] rest;
                    ba.readBytes(out rest, ba.wpos - ba.rpos);
                    return "bytes:" + Convert.ToHexString(rest);
            }
        }

        public static Script Load(string path, Names names)
        {
            Script script = new Script();
            Rule rule = null;
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                int lineNo = i + 1;
                string text = StripComment(lines[i]).TrimEnd();
                // A line ending in a backslash goes on in the next line.
                while (text.EndsWith("\\") && i + 1 < lines.Length)
                    text = text.Substring(0, text.Length - 1) + " " + StripComment(lines[++i]).TrimEnd();
                List<string> t = Tokens(text);
                if (t.Count == 0)
                    continue;
                try
                {
                    if (t[0] == "on")
                    {
                        rule = new Rule();
                        rule.Cmd = t[1] == "connect" ? Connect : names.RequestNumber(t[1]);
                        if (t.Count > 3 && t[2] == "fields")
                        {
                            foreach (string f in t[3].Split(','))
                            {
                                if (Array.IndexOf(ReadTypes, f) < 0)
                                    throw new FormatException("unknown field type " + f);
                                rule.Fields.Add(f);
                            }
                        }
                        rule.Packets.Add(new List<Msg>());
                        script.rules[rule.Cmd] = rule;
                        continue;
                    }
                    if (rule == null)
                        throw new FormatException("'" + t[0] + "' before any 'on' line");
                    Msg m = new Msg();
                    if (t[0] == "send")
                    {
                        m.Cmd = names.ReplyNumber(t[1]);
                        for (int k = 2; k < t.Count; k++)
                        {
                            int colon = t[k].IndexOf(':');
                            if (colon < 0)
                                throw new FormatException("field without type: " + t[k]);
                            m.Fields.Add(new Field { Type = t[k].Substring(0, colon), Value = t[k].Substring(colon + 1) });
                        }
                    }
                    else if (t[0] == "sendlua")
                    {
                        // GATE_CRESPARAM320 as netResCommonLuaMsg reads it: window id, talk id, byte count, bytes.
                        byte[] pb = Convert.FromHexString(t[3]);
                        m.Cmd = names.ReplyNumber("GATE_CRESPARAM320");
                        m.Fields.Add(new Field { Type = "int", Value = t[1] });
                        m.Fields.Add(new Field { Type = "int", Value = t[2] });
                        m.Fields.Add(new Field { Type = "int", Value = pb.Length.ToString() });
                        m.Fields.Add(new Field { Type = "bytes", Value = t[3] });
                    }
                    else if (t[0] == "packet")
                    {
                        rule.Packets.Add(new List<Msg>());
                        continue;
                    }
                    else
                    {
                        throw new FormatException("unknown line '" + t[0] + "'");
                    }
                    m.Write(new ByteArray());
                    rule.Packets[rule.Packets.Count - 1].Add(m);
                }
                catch (Exception e)
                {
                    throw new FormatException(path + ":" + lineNo + ": " + e.Message);
                }
            }
            return script;
        }

        static string StripComment(string line)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"') quoted = !quoted;
                else if (line[i] == '#' && !quoted) return line.Substring(0, i);
            }
            return line;
        }

        /// <summary>
        /// Splits on blanks; a double-quoted part may hold blanks and the quotes are dropped.
        /// </summary>
        static List<string> Tokens(string line)
        {
            List<string> list = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) list.Add(sb.ToString());
                    sb.Clear();
                    any = false;
                }
                else { sb.Append(c); any = true; }
            }
            if (any) list.Add(sb.ToString());
            return list;
        }
    }
}
