using System;
using System.Text;
using UnityEngine;

using InterMsg;

/// <summary>
/// The message helpers every part uses and the requests that panels call but no other part holds.
/// A request begins with its command code, then its fields in the order of its parameters.
/// </summary>
public partial class InterClient : MonoBehaviour
{
    /// <summary>
    /// Starts a request: a new buffer holding the command code as a short.
    /// </summary>
    private ByteArray BuildBA(int command)
    {
        ByteArray ba = new ByteArray();
        ba.writeShort(command);
        return ba;
    }

    /// <summary>
    /// A string is a short byte count, its UTF-8 bytes and one terminator byte, which readMultiByte
    /// skips; writeString writes the same form.
    /// </summary>
    private string readString(ByteArray msg)
    {
        int len = msg.readShort();
        return msg.readMultiByte(len, "utf-8");
    }

    private void writeString(ByteArray ba, string str)
    {
        byte[] bs = Encoding.UTF8.GetBytes(str ?? string.Empty);
        ba.writeShort(bs.Length);
        ba.writeBytes(bs);
        ba.writeByte(0);
    }
}
