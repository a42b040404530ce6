/*
 * Part of the client class that manages the main character's companion. InitSJData resets the
 * named companion attributes to their defaults. The two request methods each open a message with a
 * command number through BuildBA, write their fields in order and hand the message to SendMsg.
 */
using UnityEngine;
using System;
using InterMsg;

public partial class InterClient : MonoBehaviour {

    /// <summary>
    /// Sets id to -99 and every other listed key to 0, overwriting whatever SJAttribute held; any
    /// key not listed here keeps its value.
    /// </summary>
    private void InitSJData()
    {
        mMainCharacter.SJAttribute["id"] = -99;
        mMainCharacter.SJAttribute["gender"] = 0;
        mMainCharacter.SJAttribute["job"] = 0;
        mMainCharacter.SJAttribute["level"] = 0;
        mMainCharacter.SJAttribute["hp"] = 0;
        mMainCharacter.SJAttribute["maxhp"] = 0;
        mMainCharacter.SJAttribute["mp"] = 0;
        mMainCharacter.SJAttribute["maxmp"] = 0;
        mMainCharacter.SJAttribute["ac"] = 0;
        mMainCharacter.SJAttribute["maxac"] = 0;
        mMainCharacter.SJAttribute["mac"] = 0;
        mMainCharacter.SJAttribute["maxmac"] = 0;
        mMainCharacter.SJAttribute["dc"] = 0;
        mMainCharacter.SJAttribute["maxdc"] = 0;
        mMainCharacter.SJAttribute["mc"] = 0;
        mMainCharacter.SJAttribute["maxmc"] = 0;
        mMainCharacter.SJAttribute["sc"] = 0;
        mMainCharacter.SJAttribute["maxsc"] = 0;
        mMainCharacter.SJAttribute["dodge"] = 0;
        mMainCharacter.SJAttribute["accuracy"] = 0;
        mMainCharacter.SJAttribute["critvalue"] = 0;
        mMainCharacter.SJAttribute["critrate"] = 0;
        mMainCharacter.SJAttribute["suitsetsign"] = 0;
        mMainCharacter.SJAttribute["lucky"] = 0;
        mMainCharacter.SJAttribute["lifer_ecovery"] = 0;
        mMainCharacter.SJAttribute["mDeCrit"] = 0;
        mMainCharacter.SJAttribute["mCritInjureFree"] = 0;
    }

    public delegate void DispatchMsgCb(System.Object id , System.Object param , bool executeRightNow = false);

    
    private void S_C_OnNewMessageReceived(int command, InterMsg.ByteArray msg)
    {
    }



    /// <summary>
    /// The wire layout for command 16436 is a 4-byte skill id followed by a 2-byte flag, in that
    /// order.
    /// </summary>
    public void Slave_Operator_Skill_Req(int iSkillId, short sOpFlag)
    {
        var ba = BuildBA(16436);
        ba.writeInt(iSkillId);
        ba.writeShort(sOpFlag);
        SendMsg(ba);
    }

    /// <summary>
    /// The payload for command 16433 is only the player name, written through writeString.
    /// </summary>
    public void Slave_Info_Req(string player_name)
    {
        var ba = BuildBA(16433);
        writeString(ba, player_name);
        SendMsg(ba);
    }

    private static uint mBeautySrcId = 0x00;
}
