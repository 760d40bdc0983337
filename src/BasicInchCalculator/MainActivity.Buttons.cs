using System;
using System.Linq;

using Android.Widget;

namespace BasicInchCalculator
{
    public partial class MainActivity
    {
        private bool m_bOpLast = false;     //The last key was an operator

        //One handler for all the buttons, told apart by their Content description
        private void buttons_Click(object sender, EventArgs e)
        {
            // ContentDescription is set in OnCreate to the button's id name, so the strings
            // compared below must match those exactly
            string m_sButton = ((Button)sender).ContentDescription;
            string m_sDisp = tbDisplay.Text;
            lbError.Text = string.Empty;
            // The flag is copied and cleared first, so only an operator key sets it again and any
            // other key ends a run of operators
            bool m_bAfterOp = m_bOpLast;
            m_bOpLast = false;
            long m_iValue;

            //Keys that type: digits, feet, inches and fractions
            string m_sType = string.Empty;
            if (m_sButton == "rbFoot")
            {
                m_sType = "'";
            }
            else if (m_sButton == "rbInch")
            {
                // This is the en dash, not an ASCII hyphen; ValidateInput and TranslateValue look
                // for this same character
                m_sType = Convert.ToChar('–').ToString();
            }
            else if (m_sButton.Length == 3 && char.IsDigit(m_sButton[2]))
            {
                // Only rb0 to rb9 have three characters ending in a digit; rbM fails the digit
                // test
                m_sType = m_sButton.Substring(2);
            }
            else if (m_sButton.StartsWith("rbF") && char.IsDigit(m_sButton[3]))
            {
                // rbF2 to rbF256 type /2 to /256; rbFrac fails the digit test at index 3
                m_sType = "/" + m_sButton.Substring(3);
            }
            if (m_sType != string.Empty)
            {
                //After a result or an operator a new value starts
                if (m_bOpClearDisp)
                {
                    m_sDisp = string.Empty;
                    m_bOpClearDisp = false;
                    m_bDecToFracFlag = false;
                    m_bTiny = false;
                }
                tbDisplay.Text = m_sDisp + m_sType;
                return;
            }

            switch (m_sButton)
            {
                case "rbPlus":
                case "rbMinus":
                case "rbMultiplication":
                case "rbDivision":
                    //An operator right after another replaces it, else a pending one is worked out first
                    if (!m_bAfterOp)
                    {
                        // Chaining: in 2 + 3 +, the first + is worked out before the second is
                        // stored; a failed read or a division by 0 leaves the old operator pending
                        if (!ReadDisplay(out m_iValue) || (m_sOperation != string.Empty && !Calculate(m_iValue)))
                        {
                            break;
                        }
                        // Read after Calculate, so the buffer holds the running result in 1/256
                        // inch
                        m_iDispBuffer = TranslateValue(tbDisplay.Text);
                    }
                    m_sOperation = m_sButton;
                    m_bOpLast = true;
                    m_bOpClearDisp = true;
                    break;
                case "rbEqual":
                    if (m_sOperation != string.Empty && ReadDisplay(out m_iValue))
                    {
                        Calculate(m_iValue);
                    }
                    break;
                case "rbM":
                    if (ReadDisplay(out m_iValue))
                    {
                        m_Mem = tbDisplay.Text;
                    }
                    break;
                case "rbMR":
                    if (m_Mem != string.Empty)
                    {
                        WriteResult(TransToDec(m_Mem));
                    }
                    break;
                case "rbMC":
                    m_Mem = string.Empty;
                    break;
                case "rbAprox":
                    //Rounds the fraction down to the next coarser standard one, what was cut off shown tiny behind it
                    if (ReadDisplay(out m_iValue) && m_iValue % 256 != 0)
                    {
                        long m_iRest = Math.Abs(m_iValue) % 256;
                        long[] m_aFrac = Reducer(m_iRest, 256, false);
                        // Example: 1–3/16 is 304, the rest 48 reduces to 3/16, the closest coarser
                        // one is 1/8, so 32 is kept and 16 (1/16) is cut
                        m_aFrac = FindClosest(m_aFrac[0], 256 / Math.Abs(m_aFrac[1]), true);
                        long m_iNew = m_aFrac[1] == 0 ? 0 : 256 * m_aFrac[0] / m_aFrac[1];
                        string m_sCut = LowestFrac(m_iRest - m_iNew);
                        int m_iSlash = m_sCut.IndexOf('/');
                        // 1–3/16 shows as 1–1/8 followed by a small ¹ˉ₁₆; TranslateValue drops
                        // that tail when the display is read again
                        tbDisplay.Text = WriteValue(m_iValue < 0, Math.Abs(m_iValue) / 256, m_iNew == 0 ? string.Empty : LowestFrac(m_iNew)) + '\u2004'
                            + string.Concat(m_sCut.Substring(0, m_iSlash).Select(c => "⁰¹²³⁴⁵⁶⁷⁸⁹"[c - '0'])) + 'ˉ' + string.Concat(m_sCut.Substring(m_iSlash + 1).Select(c => (char)('₀' + c - '0')));
                        m_bOpClearDisp = true;
                        m_bTiny = true;
                    }
                    break;
                case "rbPwr2":
                    //The square, moved by the wrench in Square
                    if (ReadDisplay(out m_iValue))
                    {
                        // Square reads m_dBuffer, so it has to be set before the call
                        m_dBuffer = TransToDec(tbDisplay.Text);
                        string[] m_aSquare = Square(tbDisplay.Text);
                        // A "0" denominator from Square means only its first string counts
                        WriteResult(TransToDec(m_aSquare[0]) + (m_aSquare[2] == "0" ? 0 : Convert.ToDouble(m_aSquare[1]) / Convert.ToDouble(m_aSquare[2])));
                    }
                    break;
                case "rbPwr3":
                    if (ReadDisplay(out m_iValue))
                    {
                        WriteResult(Math.Pow(TransToDec(tbDisplay.Text), 3));
                    }
                    break;
                case "rbRoot":
                    if (ReadDisplay(out m_iValue))
                    {
                        if (m_iValue < 0)
                        {
                            lbError.Text = "No root of a negative value";
                            break;
                        }
                        WriteResult(Math.Sqrt(TransToDec(tbDisplay.Text)));
                    }
                    break;
                case "rbDec":
                case "rbMeter":
                case "rbMils":
                case "rbSquare":
                case "rbCubic":
                    //Conversions from inches: decimal inches, metres, mils, square feet, cubic feet; Frac writes m_dBuffer back
                    if (ReadDisplay(out m_iValue))
                    {
                        // The three arrays below are parallel to this list; a new conversion needs
                        // an entry at the same index in each
                        int m_iConv = Array.IndexOf(new string[] { "rbDec", "rbMeter", "rbMils", "rbSquare", "rbCubic" }, m_sButton);
                        double[] m_aFactor = new double[] { 1, 0.0254, 1000, 1 / 144d, 1 / 1728d };
                        string[] m_aUnit = new string[] { string.Empty, " m", " mils", " sq ft", " cu ft" };
                        m_dBuffer = TransToDec(tbDisplay.Text);
                        // Rounding to 12 decimals keeps the trailing digits of double arithmetic
                        // off the display
                        tbDisplay.Text = Math.Round(m_dBuffer * m_aFactor[m_iConv], 12).ToString() + m_aUnit[m_iConv];
                        // The unit text can't be parsed, so the next read goes through DecToFrac
                        // and writes m_dBuffer back as inches
                        m_bDecToFracFlag = true;
                        m_bOpClearDisp = true;
                        m_bTiny = false;
                    }
                    break;
                case "rbFrac":
                    DecToFrac();
                    break;
                case "rbDelete":
                    //Takes back the last key typed: a whole /N or one character
                    if (!m_bOpClearDisp && m_sDisp != string.Empty)
                    {
                        // A /N comes from one key and goes in one step: 1–3/16 becomes 1–3, 1/2
                        // becomes 1
                        int m_iCut = new int[] { 256, 128, 64, 32, 16, 8, 4, 2 }.Any(q => m_sDisp.EndsWith("/" + q)) ? m_sDisp.Length - m_sDisp.LastIndexOf('/') : 1;
                        tbDisplay.Text = m_sDisp.Substring(0, m_sDisp.Length - m_iCut);
                    }
                    break;
                case "rbClear":
                    tbDisplay.Text = string.Empty;
                    m_sOperation = string.Empty;
                    m_bOpClearDisp = true;
                    m_bDecToFracFlag = false;
                    // Same hint as in OnCreate; keep the two in step
                    lbError.Text = "Input 3/4, 25, 1'5–3/4, 2-1/8";
                    break;
            }
        }

        //Reads the display as a value, typed input checked first; false shows the error
        private bool ReadDisplay(out long iValue)
        {
            iValue = 0;
            // A converted display such as "0.0254 m" has to be turned back into inches before it
            // can be parsed
            DecToFrac();
            try
            {
                // A display the calculator wrote skips ValidateInput; a parse error thrown by
                // TranslateValue ends in the same error as invalid text
                if (tbDisplay.Text != string.Empty && (m_bOpClearDisp || ValidateInput(tbDisplay.Text)))
                {
                    iValue = TranslateValue(tbDisplay.Text);
                    return true;
                }
            }
            catch
            {
            }
            lbError.Text = "Invalid input";
            return false;
        }

        //Works out the pending operation on m_iDispBuffer and the value; false for a division by 0
        private bool Calculate(long iValue)
        {
            if (m_sOperation == "rbDivision" && iValue == 0)
            {
                lbError.Text = "Can't divide by 0";
                return false;
            }
            // 1/256 inch counts to decimal inches, e.g. 384 is 1.5
            double m_dA = m_iDispBuffer / 256d, m_dB = iValue / 256d;
            // Any operation other than plus, minus and multiplication is taken as division
            double m_dResult = m_sOperation == "rbPlus" ? m_dA + m_dB : m_sOperation == "rbMinus" ? m_dA - m_dB : m_sOperation == "rbMultiplication" ? m_dA * m_dB : m_dA / m_dB;
            // Cleared before writing, so a second = does nothing
            m_sOperation = string.Empty;
            WriteResult(m_dResult);
            return true;
        }

        //Writes a result from decimal inches: the whole inches, then the closest standard fraction of the rest
        private void WriteResult(double dValue)
        {
            double m_dAbs = Math.Abs(dValue);
            // The whole part comes from the absolute value and the sign goes back in WriteValue:
            // -2.75 gives whole 2 and a minus sign
            long m_iWhole = (long)Math.Floor(m_dAbs);
            string m_sFrac = m_dAbs == m_iWhole ? string.Empty : FindClosestStdFrac(m_dAbs - m_iWhole, 256, false)[1];
            tbDisplay.Text = WriteValue(dValue < 0, m_iWhole, m_sFrac);
            // Marks the display as written, so the next digit starts a new value and ReadDisplay
            // skips validation
            m_bOpClearDisp = true;
            m_bDecToFracFlag = false;
            m_bTiny = false;
        }

        //Inches as W–N/D, W or N/D, with - in front when negative and 0 for zero
        private string WriteValue(bool bNegative, long iWhole, string sFrac)
        {
            string m_sValue = iWhole == 0 ? sFrac : sFrac == string.Empty ? iWhole.ToString() : iWhole.ToString() + '–' + sFrac;
            // (true, 0, "3/4") gives "-3/4"; (true, 0, "") gives "0" with no sign
            return m_sValue == string.Empty ? "0" : (bNegative ? "-" : string.Empty) + m_sValue;
        }

        //A count of 1/256 inch as a fraction in lowest terms, N/D
        private string LowestFrac(long iUpper)
        {
            long[] ret = Reducer(iUpper, 256, false);
            // LowestFrac(48) is "3/16": Reducer returns 3 and a total divisor of 16, and 256 / 16
            // is 16
            return ret[0] + "/" + 256 / Math.Abs(ret[1]);
        }

        //Frac: while a conversion is shown, writes m_dBuffer back as a result
        private void DecToFrac()
        {
            if (m_bDecToFracFlag)
            {
                WriteResult(m_dBuffer);
            }
        }
    }
}
