/*
 * Shared game constants: a vehicle damage cap, an icon distance, the scene names used when
 * loading, and the product ids that IAPScreen registers.
 */
using UnityEngine;

public class Constant
{
    public const int MAX_VEHICLE_DAMAGE = 10;

    public const float ICON_DISTANCE = 170f;

    public const string MENU_SCENE = "MainMenu";
    public const string GAME_SCENE = "_GBA";

    #region IN APP
    //purchase constants
    public const string CASH_1000 = "com.example.game.cash1000";
    public const string CASH_4999 = "com.example.game.cash4999";
    public const string CASH_10000 = "com.example.game.cash10000";
    #endregion
}
