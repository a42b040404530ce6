/// <summary>
/// What a skill effect shows: ownerID the caster's ghost id, paramID the target's (0 for none),
/// (paramX, paramY) the target cell. effectID names its sprites, "effectID_stage_frame", and each
/// stage plays frameCount frames, one a frame.
/// </summary>
public class Eff
{
	public uint ownerID;
	public uint paramID;
	public int paramX;
	public int paramY;
	public int effectID;
	public int frameCount = 6;
}
