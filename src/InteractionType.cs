public enum InteractionType
{
    ShowMiddleFinger,
    PlantTimerBomb,
    Dance
}
