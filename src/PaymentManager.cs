/// <summary>
/// The player's coins (DB key "Coins") and what the store sells.
/// </summary>
public class PaymentManager
{
    private static PaymentManager s_instance = new PaymentManager();

    /// <summary>
    /// The window that opened the store, for the purchase record.
    /// </summary>
    public string CartType { get; set; }

    public static PaymentManager GetInstance()
    {
        return s_instance;
    }

    /// <summary>
    /// Takes the coins when the player has enough; false, taking none, otherwise.
    /// </summary>
    public bool ConsumeCoins(int coins)
    {
        int have = DB.GetInt("Coins");
        if (have < coins)
        {
            return false;
        }
        DB.SetInt("Coins", have - coins);
        return true;
    }
}
