/*
 * Keeps a coin count that starts at zero and grows through BuyCoins.
 */
namespace DalnoRa.Game.Common
{
    // The player's coins.
    public class CoinsSystem
    {
        public int coins { get; private set; }

        public void BuyCoins(int amount)
        {
            coins += amount;
        }
    }
}
