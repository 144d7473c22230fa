    /// <summary>
    /// Names the UI screens; None comes first, so it is the default zero value.
    /// </summary>
    public enum ScreenType
    {
        None,
        MiniMap,
        GameUI,
        GunStore,
        DanceBarEntry,
        FadeBG,
        Wasted,
        BuyMedPack,
        InApp,
        PurchaseSuccess,
    }
