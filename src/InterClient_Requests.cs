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

    /// <summary>
    /// Accepts the trade that the named player offered.
    /// </summary>
    public void AgreeTradeInvite(string name)
    {
        ByteArray ba = BuildBA((int)NetCmd.AGREE_TRADE_INVITE);
        writeString(ba, name);
        SendMsg(ba);
    }

    /// <summary>
    /// Turns down the trade that the named player offered.
    /// </summary>
    public void RefuseTrade(string name)
    {
        ByteArray ba = BuildBA((int)NetCmd.REFUSE_TRADE);
        writeString(ba, name);
        SendMsg(ba);
    }

    /// <summary>
    /// Asks the named player to trade.
    /// </summary>
    public void TradeInvite(string name)
    {
        ByteArray ba = BuildBA((int)NetCmd.TRADE_INVITE);
        writeString(ba, name);
        SendMsg(ba);
    }

    /// <summary>
    /// Uses count of the item in the given bag slot.
    /// </summary>
    public void BagUseItem(int position, int typeID, int count)
    {
        ByteArray ba = BuildBA((int)NetCmd.BAG_USE_ITEM);
        ba.writeInt(position);
        ba.writeInt(typeID);
        ba.writeInt(count);
        SendMsg(ba);
    }

    /// <summary>
    /// Takes off the equipment worn at the given position.
    /// </summary>
    public void UndressItem(int position)
    {
        ByteArray ba = BuildBA((int)NetCmd.UNDRESS_ITEM);
        ba.writeInt(position);
        SendMsg(ba);
    }

    /// <summary>
    /// Destroys the item in the given bag slot.
    /// </summary>
    public void DestoryItem(int position, int typeID)
    {
        ByteArray ba = BuildBA((int)NetCmd.DESTORY_ITEM);
        ba.writeInt(position);
        ba.writeInt(typeID);
        SendMsg(ba);
    }

    /// <summary>
    /// Drops the item in the given bag slot on the ground.
    /// </summary>
    public void DropItem(int position, int typeID)
    {
        ByteArray ba = BuildBA((int)NetCmd.DROP_ITEM);
        ba.writeInt(position);
        ba.writeInt(typeID);
        SendMsg(ba);
    }

    /// <summary>
    /// Splits count off the stack in the given bag slot.
    /// </summary>
    public void DivideItem(int position, int count)
    {
        ByteArray ba = BuildBA((int)NetCmd.DIVIDE_ITEM);
        ba.writeInt(position);
        ba.writeInt(count);
        SendMsg(ba);
    }

    /// <summary>
    /// Asks for an item definition by type id, or by name when the id is 0.
    /// </summary>
    public void GetItemDesp(int typeID, string name, int flag = 0)
    {
        ByteArray ba = BuildBA((int)NetCmd.GET_ITEM_DESP);
        ba.writeInt(typeID);
        writeString(ba, name);
        ba.writeInt(flag);
        SendMsg(ba);
    }

    /// <summary>
    /// Invites the named player into a team, or asks to join theirs.
    /// </summary>
    public void FastTeam(string name)
    {
        ByteArray ba = BuildBA((int)NetCmd.FAST_TEAM);
        writeString(ba, name);
        SendMsg(ba);
    }

    /// <summary>
    /// Asks to join the given team.
    /// </summary>
    public void JoinGroup(int groupID)
    {
        ByteArray ba = BuildBA((int)NetCmd.JOIN_GROUP);
        ba.writeInt(groupID);
        SendMsg(ba);
    }

    /// <summary>
    /// Sets the relation to the named player: friend, blacklist or opponent.
    /// </summary>
    public void FriendChange(string name, int relation)
    {
        ByteArray ba = BuildBA((int)NetCmd.FRIEND_CHANGE);
        writeString(ba, name);
        ba.writeInt(relation);
        SendMsg(ba);
    }

    /// <summary>
    /// Invites the named player into the main character's guild.
    /// </summary>
    public void GuildInvite(string name)
    {
        ByteArray ba = BuildBA((int)NetCmd.GUILD_INVITE);
        writeString(ba, name);
        SendMsg(ba);
    }

    /// <summary>
    /// Asks for up to count members of the named guild.
    /// </summary>
    public void ListGuildMember(string guildName, int count)
    {
        ByteArray ba = BuildBA((int)NetCmd.LIST_GUILD_MEMBER);
        writeString(ba, guildName);
        ba.writeInt(count);
        SendMsg(ba);
    }

    /// <summary>
    /// Asks the server to send again what a gift code gave (the gift web service has added it).
    /// </summary>
    public void FreshGift()
    {
        SendMsg(BuildBA((int)NetCmd.FRESH_GIFT));
    }

    /// <summary>
    /// Picks a talk option of an NPC.
    /// </summary>
    public void NpcTalk(int npcID, string content)
    {
        ByteArray ba = BuildBA((int)NetCmd.NPC_TALK);
        ba.writeInt(npcID);
        writeString(ba, content);
        SendMsg(ba);
    }

    /// <summary>
    /// Wears or takes off a title (PlayerTitleOper).
    /// </summary>
    public void ReqOperatorTitle(int titleID, int operation)
    {
        ByteArray ba = BuildBA((int)NetCmd.OPERATOR_TITLE);
        ba.writeInt(titleID);
        ba.writeInt(operation);
        SendMsg(ba);
    }

    /// <summary>
    /// Casts a skill at a map position or on a target (its ghost id, 0 for none).
    /// </summary>
    public void UseSkill(int skillID, int x, int y, uint target, int flag)
    {
        ByteArray ba = BuildBA((int)NetCmd.USE_SKILL);
        ba.writeInt(skillID);
        ba.writeInt(x);
        ba.writeInt(y);
        ba.writeUnsignedInt(target);
        ba.writeInt(flag);
        SendMsg(ba);
    }

    /// <summary>
    /// Tells the server where the main player stands and faces on this client, so that it puts the
    /// player back there (the server answers with both places, event 16359).
    /// </summary>
    public void MainPlayerLocalPosition(int x, int y, int dir)
    {
        ByteArray ba = BuildBA((int)NetCmd.MAIN_PLAYER_LOCAL_POSITION);
        ba.writeInt(x);
        ba.writeInt(y);
        ba.writeInt(dir);
        SendMsg(ba);
    }

    /// <summary>
    /// Picks up the item lying on the ground as ghost id, at cell (x, y).
    /// </summary>
    public void PickUpItem(uint id, int x, int y)
    {
        ByteArray ba = BuildBA((int)NetCmd.PICK_UP_ITEM);
        ba.writeUnsignedInt(id);
        ba.writeInt(x);
        ba.writeInt(y);
        SendMsg(ba);
    }

    /// <summary>
    /// Puts a skill (type 32807, param its id) or an item (type 32805, param its type id, taken
    /// from bag slot itemPos) into shortcut slot pos; the server answers with the slots
    /// (GATE_CITEMMOVE).
    /// </summary>
    public void SetShortcut(int pos, int type, int param, int itemPos)
    {
        ByteArray ba = BuildBA((int)NetCmd.SET_SHORTCUT);
        ba.writeInt(pos);
        ba.writeInt(type);
        ba.writeInt(param);
        ba.writeInt(itemPos);
        SendMsg(ba);
    }

    /// <summary>
    /// Flies to a map position, or near an NPC when npcName is given.
    /// </summary>
    public void Fly(string mapName, int x, int y, int type, string npcName, int span)
    {
        ByteArray ba = BuildBA((int)NetCmd.FLY);
        writeString(ba, mapName);
        ba.writeInt(x);
        ba.writeInt(y);
        ba.writeInt(type);
        writeString(ba, npcName);
        ba.writeInt(span);
        SendMsg(ba);
    }

    /// <summary>
    /// Tells the server the beauty show is over.
    /// </summary>
    public void BeautyOverReqest(int flag)
    {
        ByteArray ba = BuildBA((int)NetCmd.BEAUTY_OVER);
        ba.writeInt(flag);
        SendMsg(ba);
    }

    /// <summary>
    /// Buys count of the goods at pos (good id goodID) of the shop of NPC npcID (the list of
    /// message 13329).
    /// </summary>
    public void NpcShopBuy(uint npcID, int pos, int goodID, int count)
    {
        ByteArray ba = BuildBA((int)NetCmd.NPC_SHOP_BUY);
        ba.writeUnsignedInt(npcID);
        ba.writeInt(pos);
        ba.writeInt(goodID);
        ba.writeInt(count);
        SendMsg(ba);
    }

    /// <summary>
    /// Copies the main character's HP and MP from its ghost on the map after a change.
    /// </summary>
    private void freshHPMP()
    {
        lock (mMap.mGhosts)
        {
            InterGhost me;
            if (mMap.mGhosts.TryGetValue(mMainCharacter.mID.ToString(), out me))
            {
                mMainCharacter.mHp = me.mHp;
                mMainCharacter.mMp = me.mMp;
            }
        }
    }
}
