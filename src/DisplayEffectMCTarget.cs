/// <summary>
/// The stage played on the target (a hit).
/// </summary>
public class DisplayEffectMCTarget : DisplayEffectMC
{
	public void Display_EffectMCTarget(Eff param, int stage)
	{
		Display_EffectMC(param, stage);
	}
}
