/*
 * Holds game settings as plain public fields with default values.
 */
namespace DalnoRa.Game.Common
{
    public class GameConfiguration
    {
        public int rewardedAdCoins = 100;
    }
}
