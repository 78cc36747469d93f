/// <summary>
/// Animation state sets; States2 names the shooting states that weapons report.
/// </summary>
public enum States { bd, Run };

public enum States2 { chill, ak_shoot, glock_shoot, shotgun_shoot, snipe_shoot, uzi_shoot }
