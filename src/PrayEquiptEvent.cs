/// <summary>
/// Message ids of the server's refining module ("PrayEquipt"): a refine of one equipment and the
/// save of its refined attributes. Their replies come on window Protocol.MODULEID_PRAYEQUIPT
/// under the same ids.
/// </summary>
public enum PrayEquiptEvent
{
    EVENT_PRAYEQUIPT_C2S = 101,
    EVENT_PRAYEQUIPT_SAVE_C2S = 102,
}
