namespace ZENVOVIK
{
    public enum ActionType
    {
        ThrowGrenade,
        PlantTimerBomb
    }
}
