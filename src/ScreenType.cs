/// <summary>
/// The screen the HUD is on and the one before it, as DataHadler keeps them.
/// </summary>
public enum ScreenType { }

public enum PrevScreen { }
