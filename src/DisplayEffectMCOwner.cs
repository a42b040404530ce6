/// <summary>
/// The stage played on the caster.
/// </summary>
public class DisplayEffectMCOwner : DisplayEffectMC
{
	public void Display_EffectMCOwner(Eff param, int stage)
	{
		Display_EffectMC(param, stage);
	}
}
