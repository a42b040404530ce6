/// <summary>
/// The stage played at a place in the air (a burst).
/// </summary>
public class DisplayEffectMCAirPosition : DisplayEffectMC
{
	public void Display_EffectMCAirPosition(Eff param, int stage)
	{
		Display_EffectMC(param, stage);
	}
}
