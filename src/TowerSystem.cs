/// <summary>
/// The tower the player climbs floor by floor. Floor is the highest floor reached; 0 until the
/// tower's info has told it. Gem positions unlock by it (GemSystem.GetTowerFloorRequired).
/// </summary>
public static class TowerSystem
{
    public static int Floor;
}
