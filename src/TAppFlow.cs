public enum TAppFlow
{
    Map,
    ChallengeScreen,
    GameMode_Challenge,
    GameMode_Normal,
    GameMode_Riddle,
}
