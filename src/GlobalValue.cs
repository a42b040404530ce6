/// <summary>
/// Values shared across the game's screens.
/// </summary>
public class GlobalValue
{
    /// <summary>
    /// A character's sex as the server sends it (InterMsg.GhostGender): 200 male, 201 female.
    /// </summary>
    public enum Native_Sex
    {
        SEX_MALE = 200,
        SEX_FEMALE = 201,
    }
}
