/// <summary>
/// Lists weapon kinds; None is zero, so an unset field means no weapon.
/// </summary>
public enum WeaponType
{
    None,
    Rifle,
    Grenade,
    Bazooka
}
