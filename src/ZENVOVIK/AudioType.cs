namespace ZENVOVIK
{
    public enum AudioType
    {
        FallFromBuilding,
        PlayerNearBy,
        StealingCar,
        KilledPedestrian,
        Abuse,
        ProvokePedestrian,
        TriggerEnter,
        TriggerExit
    }
}
