namespace ZENVOVIK
{
    public enum AIState
    {
        Idle
    }
}
