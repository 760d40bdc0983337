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
            string m_sButton = ((Button)sender).ContentDescription;
            string m_sDisp = tbDisplay.Text;
            lbError.Text = string.Empty;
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
                m_sType = Convert.ToChar('–').ToString();
            }
            else if (m_sButton.Length == 3 && char.IsDigit(m_sButton[2]))
            {
                m_sType = m_sButton.Substring(2);
            }
            else if (m_sButton.StartsWith("rbF") && char.IsDigit(m_sButton[3]))
            {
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
                        if (!ReadDisplay(out m_iValue) || (m_sOperation != string.Empty && !Calculate(m_iValue)))
                        {
                            break;
                        }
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
                case "rbDelete":
                    //Takes back the last key typed: a whole /N or one character
                    if (!m_bOpClearDisp && m_sDisp != string.Empty)
                    {
                        int m_iCut = new int[] { 256, 128, 64, 32, 16, 8, 4, 2 }.Any(q => m_sDisp.EndsWith("/" + q)) ? m_sDisp.Length - m_sDisp.LastIndexOf('/') : 1;
                        tbDisplay.Text = m_sDisp.Substring(0, m_sDisp.Length - m_iCut);
                    }
                    break;
                case "rbClear":
                    tbDisplay.Text = string.Empty;
                    m_sOperation = string.Empty;
                    m_bOpClearDisp = true;
                    m_bDecToFracFlag = false;
                    lbError.Text = "Input 3/4, 25, 1'5–3/4, 2-1/8";
                    break;
            }
        }

        //Reads the display as a value, typed input checked first; false shows the error
        private bool ReadDisplay(out long iValue)
        {
            iValue = 0;
            try
            {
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
            double m_dA = m_iDispBuffer / 256d, m_dB = iValue / 256d;
            double m_dResult = m_sOperation == "rbPlus" ? m_dA + m_dB : m_sOperation == "rbMinus" ? m_dA - m_dB : m_sOperation == "rbMultiplication" ? m_dA * m_dB : m_dA / m_dB;
            m_sOperation = string.Empty;
            WriteResult(m_dResult);
            return true;
        }

        //Writes a result from decimal inches: the whole inches, then the closest standard fraction of the rest
        private void WriteResult(double dValue)
        {
            double m_dAbs = Math.Abs(dValue);
            long m_iWhole = (long)Math.Floor(m_dAbs);
            string m_sFrac = m_dAbs == m_iWhole ? string.Empty : FindClosestStdFrac(m_dAbs - m_iWhole, 256, false)[1];
            tbDisplay.Text = WriteValue(dValue < 0, m_iWhole, m_sFrac);
            m_bOpClearDisp = true;
        }

        //Inches as W–N/D, W or N/D, with - in front when negative and 0 for zero
        private string WriteValue(bool bNegative, long iWhole, string sFrac)
        {
            string m_sValue = iWhole == 0 ? sFrac : sFrac == string.Empty ? iWhole.ToString() : iWhole.ToString() + '–' + sFrac;
            return m_sValue == string.Empty ? "0" : (bNegative ? "-" : string.Empty) + m_sValue;
        }
    }
}
