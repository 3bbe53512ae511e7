/*
 * Converts an amount to words: DoConvert splits it into whole rupees and paise, and inWords names
 * each part by recursion, with inPart joining a count, its unit (Hundred, Thousand, Lakh, Crore)
 * and the rest. A negative amount gets a leading "Minus". On an error a message is shown and
 * whatever was built is returned.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Esta14
{
    /// <summary>
    /// Gives an amount in words in the Indian way of counting (thousand, lakh, crore), for the
    /// rate in words (HFDescr) and the amount in words of the estimate (EstNames.strWords,
    /// strCIndex), e.g. 1234567.5 gives "Rupees Twelve Lakh Thirty Four Thousand Five Hundred
    /// Sixty Seven and Paise Fifty Only".
    /// </summary>
    class cNum2Words
    {
        private static readonly string[] ones = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven",
            "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen",
            "Seventeen", "Eighteen", "Nineteen" };
        private static readonly string[] tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty",
            "Seventy", "Eighty", "Ninety" };

        public string DoConvert(double amount)
        {
            string words = "";
            try
            {
                // Works in whole paise so rounding happens once: 1234567.5 becomes 123456750,
                // giving rupees 1234567 and paise 50.
                long paiseAll = (long)Math.Round(Math.Abs(amount) * 100, MidpointRounding.AwayFromZero);
                long rupees = paiseAll / 100;
                long paise = paiseAll % 100;

                words = "Rupees " + inWords(rupees);
                // Zero paise leaves the paise part out, so 100 gives "Rupees One Hundred Only".
                if (paise > 0)
                {
                    words += " and Paise " + inWords(paise);
                }
                words += " Only";
                if (amount < 0)
                {
                    words = "Minus " + words;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "DoConvert");
            }
            return words;
        }

        private string inWords(long number)
        {
            // Only here can "Zero" appear, for an amount under one rupee.
            if (number < 20)
            {
                return ones[number];
            }
            if (number < 100)
            {
                // tens[0] and tens[1] are never used, since numbers under 20 return above; 45
                // gives "Forty Five".
                return tens[number / 10] + (number % 10 > 0 ? " " + ones[number % 10] : "");
            }
            if (number < 1000)
            {
                return inPart(number / 100, "Hundred", number % 100);
            }
            if (number < 100000)
            {
                return inPart(number / 1000, "Thousand", number % 1000);
            }
            if (number < 10000000)
            {
                return inPart(number / 100000, "Lakh", number % 100000);
            }
            // The crore count recurses itself, so 1234567890 starts "One Hundred Twenty Three
            // Crore".
            return inPart(number / 10000000, "Crore", number % 10000000);
        }

        private string inPart(long count, string unit, long rest)
        {
            // A rest of 0 is dropped, so 2000 reads "Two Thousand".
            return inWords(count) + " " + unit + (rest > 0 ? " " + inWords(rest) : "");
        }
    }
}
