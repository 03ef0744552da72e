/// <summary>
/// Lists six monster car kinds; as enum values they run zero to five.
/// </summary>
public enum CarType {RedMonster, YellowMonster, GreenMonster, BlueMonster, BlueMonster1, BlueMonster2}
