public enum SkinName
{
    CookyComes,
    CookieCrush,
    CandyWorld,
    FishCrush,
    CookieBlast,
    DessertCrush,
    JewelMania,
    CandyMania,
    FarmCrush,
    JellyJam,
    FruitBlast,
}
