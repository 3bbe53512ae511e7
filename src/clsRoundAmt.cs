/*
 * Rounding helpers for money amounts. doMinusRnd rounds to a power of ten with arithmetic. The
 * rupee and paisa methods format the value as text with two or four decimals, split it at the
 * decimal point and rebuild the result from the digits, moving away from zero when the cut-off
 * digit is large enough. RoundedTo50Paisa reuses RoundedToRupees on a doubled amount, so it also
 * follows GlobalClass.roundEstAmount.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Esta14
{
    class clsRoundAmt
    {
        public double doMinusRnd(double Amt, int round)
        {
            //Round to 
            //10 - nearest 10
            //100 - nearest 100
            //1000          1000
            try
            {
                double a, s;
                int r;
                a = Amt;

                // r becomes 10 to the power of the absolute value of round, and 0 is treated like
                // 1: round 2 gives 100, round -3 gives 1000.
                r = 10;
                for (int i = 0; i < Math.Abs(round) - 1; i++)
                {
                    r = r * 10;
                }

                // s keeps the sign of Amt, so halves round away from zero on both sides: with r
                // 100, 1260 gives s 60 and 1300, 1250 gives 1300, -1260 gives s -60 and -1300, and
                // 1234 gives s 34 and 1200.
                s = Amt % r;
                if (s >= r / 2)
                {
                    a = Amt + (r - s);
                }
                else if (s <= -(r / 2))
                {
                    a = Amt - (r + s);
                }
                else
                {
                    a = Amt - s;
                }

                return a;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public double RoundedToRupees(double amount)
        {
            double roundedToRupees = amount;
            
            // With the flag set the amount is only rounded to two decimals; otherwise it goes to
            // whole rupees.
            if (GlobalClass.roundEstAmount == true)
                roundedToRupees = Math.Round(amount, 2);
            else
            {
                // N2 rounds to two decimals before the first paisa digit is read, so 12.496
                // becomes 12.50 and then 13; 12.57 gives 13, 12.43 gives 12.
                System.String SAmount = amount.ToString("N2");
                System.String[] RupeesPaisa = SAmount.Split('.');
                System.String Rupees = RupeesPaisa[0];
                System.String Paisa1Digit = RupeesPaisa[1].Substring(0, 1);

                int V = System.Convert.ToInt16(Paisa1Digit);
                if (V > 4)
                {
                    // Rupees holds a negative integer part here, so stepping away from zero means
                    // subtracting: -12.57 gives -13.
                    if (Rupees.Contains("-") == true)
                    {
                        roundedToRupees = System.Convert.ToDouble(Rupees) - 1;
                    }
                    else
                    {
                        roundedToRupees = System.Convert.ToDouble(Rupees) + 1;
                    }
                }
                else
                    roundedToRupees = System.Convert.ToDouble(Rupees);
            }


            return roundedToRupees;
        }
        /// <summary>
        /// Same whole-rupee rounding as RoundedToRupees, but without checking
        /// GlobalClass.roundEstAmount.
        /// </summary>
        public double RoundedToRupeesSay(double amount)
        {
            double roundedToRupees = amount;

            System.String SAmount = amount.ToString("N2");
            System.String[] RupeesPaisa = SAmount.Split('.');
            System.String Rupees = RupeesPaisa[0];
            System.String Paisa1Digit = RupeesPaisa[1].Substring(0, 1);

            int V = System.Convert.ToInt16(Paisa1Digit);
            if (V > 4)
            {
                if (Rupees.Contains("-") == true)
                {
                    roundedToRupees = System.Convert.ToDouble(Rupees) - 1;
                }
                else
                {
                    roundedToRupees = System.Convert.ToDouble(Rupees) + 1;
                }
            }
            else
                roundedToRupees = System.Convert.ToDouble(Rupees);
            return roundedToRupees;
        }

        /// <summary>
        ///  1 Paisa Rounding.
        /// </summary>
        public double RoundedTo1Paisa(double amount)
        {
            double roundedTo1Paisa = amount;

            // N4 keeps four decimals; the first two are the paisa and the third decides the
            // rounding: 12.3456 gives 34 paisa, raised to 35, so 12.35.
            System.String SAmount = amount.ToString("N4");
            System.String[] RupeesPaisa = SAmount.Split('.');
            System.String Rupees = RupeesPaisa[0];
            System.String Paisa2Digit = RupeesPaisa[1].Substring(0, 2);
            System.String Paisa3Digit = RupeesPaisa[1].Substring(2, 1);
            int P;
            P = System.Convert.ToInt16(Paisa2Digit);
            if (System.Convert.ToInt16(Paisa3Digit) > 4)
            {
                P = P + 1;
            }
            // The integer part is negative in this case, so the paisa are subtracted: -12.3456
            // gives -12.35.
            if (Rupees.Contains("-") == true)
            {
                roundedTo1Paisa = System.Convert.ToDouble(Rupees) - (P * 0.01);
            }
            else
            {
                roundedTo1Paisa = System.Convert.ToDouble(Rupees) + (P * 0.01);
            }

            return roundedTo1Paisa;
        }



        public double RoundedTo50Paisa(double Amount)
        {
            try
            {
                // Doubling turns each half rupee into a whole unit: 12.3 becomes 24.6, rounds to
                // 25 and halves to 12.5 under whole-rupee rounding; with
                // GlobalClass.roundEstAmount set, 24.6 stays and the result is 12.3.
                Amount = Amount * 2;
                Amount = RoundedToRupees(Amount);
                Amount = Amount / 2;
            }
            catch (Exception e)
            {
                throw e;
            }
            return Amount;
        }



        public double RoundedTo5ps(double amount)
        {
            System.String SAmount = amount.ToString("N2");
            System.String[] RupeesPaisa = SAmount.Split('.');
            System.String Rupees = RupeesPaisa[0];
            System.String Paisa1Digit = RupeesPaisa[1].Substring(0, 1);
            System.String Paisa2Digit = RupeesPaisa[1].Substring(1, 1);

            double roundedTo5ps = amount;
            int P;
            // P is the second paisa digit: 0 to 2 drops to 0, 3 to 7 becomes 5, and 8 or 9 moves
            // to the next tenth away from zero, so 12.32 gives 12.30, 12.34 gives 12.35, 12.38
            // gives 12.4 and -12.38 gives -12.4.
            P = System.Convert.ToInt16(Paisa2Digit);

            if (P <= 2)
            {
                roundedTo5ps = System.Convert.ToDouble(Rupees + "." + Paisa1Digit + "0");
            }
            else if (P >= 3 & P <= 7)
            {
                roundedTo5ps = System.Convert.ToDouble(Rupees + "." + Paisa1Digit + "5");
            }
            else if (P >= 8 & P <= 9)
            {
                roundedTo5ps = System.Convert.ToDouble(Rupees + "." + Paisa1Digit) + (Rupees.Contains("-") == true ? -0.1 : 0.1);
            }

            return roundedTo5ps;
        }

    }
}
