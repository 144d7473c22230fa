public enum InteractionButtonType
{
    None,
    GunStore,
    DanceBar
}
