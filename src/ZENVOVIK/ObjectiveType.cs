/*
 * Objective kinds; each name matches one counter field in PlayerData.
 */
namespace ZENVOVIK
{
    public enum ObjectiveType
    {
        stealCars,
        stealCopter,
        killPeople,
        blastCars,
        killPeopleByCar,
        shareScreenshot
    }
}
