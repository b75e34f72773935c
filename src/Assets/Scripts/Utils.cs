/*
 * Formats coin counts as short labels with a K or M suffix and two truncated decimals.
 */
namespace Assets.Scripts
{
    using UnityEngine;

    public class Utils
    {
        public static string GetPriceLabel(int coinsCount)
        {
            if (coinsCount > 1000000)
            {
                // For example, 1234567 gives 1.23M. Exactly 1000000 is not above the threshold and
                // falls to the K branch as 1000.00K.
                return $"{coinsCount / 1000000}.{(coinsCount - (coinsCount / 1000000 * 1000000)) / 10000:00}M";
            }
            else if (coinsCount > 1000)
            {
                return $"{coinsCount / 1000}.{(coinsCount - (coinsCount / 1000 * 1000)) / 10:00}K";
            }
            else
            {
                return coinsCount.ToString();
            }
        }
    }
}
