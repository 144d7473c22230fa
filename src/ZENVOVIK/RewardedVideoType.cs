/*
 * Lists three rewarded-video kinds: cash purchase, med pack and dance bar.
 */
namespace ZENVOVIK
{
    public enum RewardedVideoType
    {
        CashPurchase,
        MedPack,
        DanceBar
    }
}
