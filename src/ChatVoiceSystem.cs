using System;
using System.Collections.Generic;
using System.IO;
using AFEngine;
using UnityEngine;

/// <summary>
/// Plays the chat's voice messages, one at a time. The recording of a voice message is the WAV file
/// SavePath/cache/voice/id.wav; while it plays (for the recording's length) Global.isVoicePlaying is
/// set, and its end is sent as message 32901 ({"state": "stop", "id": id}). A message once tried is
/// marked played (ChatMessage.VoiceDic) and becomes the chat panel's lastVoiceID, so that automatic
/// playing goes on with the next one.
/// </summary>
public class ChatVoiceSystem : MonoBehaviour
{
	public static ChatVoiceSystem mInstance;

	private string mPlayingID;

	private void Awake()
	{
		mInstance = this;
	}

	/// <summary>
	/// Starts the recording of voiceID; false when one is playing already or there is no recording.
	/// </summary>
	public bool Click_PlayRecordFile(string voiceID)
	{
		if (Global.isVoicePlaying || string.IsNullOrEmpty(voiceID))
		{
			return false;
		}
		ChatMessage.VoiceDic[voiceID] = true;
		if (Global.uiMsgReceive != null && Global.uiMsgReceive._ChatMessage != null)
		{
			Global.uiMsgReceive._ChatMessage.lastVoiceID = voiceID;
		}
		string file = Path.Combine(InterSource.StaticData.SavePath, "cache/voice/" + voiceID + ".wav");
		if (!File.Exists(file))
		{
			return false;
		}
		// A plain WAV file: a 44-byte header with the bytes per second at offset 28, then the sound.
		byte[] wav = File.ReadAllBytes(file);
		if (wav.Length <= 44 || BitConverter.ToInt32(wav, 28) <= 0)
		{
			return false;
		}
		float seconds = (wav.Length - 44) / (float)BitConverter.ToInt32(wav, 28);
		mPlayingID = voiceID;
		Global.isVoicePlaying = true;
		Invoke("StopPlay", seconds);
		return true;
	}

	private void StopPlay()
	{
		Global.isVoicePlaying = false;
		Dictionary<string, string> param = new Dictionary<string, string>();
		param["state"] = "stop";
		param["id"] = mPlayingID;
		MsgDispatch.SendMsg(32901, param);
	}
}
