using System;
using System.Linq;

using Android.Widget;

namespace BasicInchCalculator
{
    public partial class MainActivity
    {
        //One handler for all the buttons, told apart by their Content description
        private void buttons_Click(object sender, EventArgs e)
        {
            string m_sButton = ((Button)sender).ContentDescription;
            string m_sDisp = tbDisplay.Text;
            lbError.Text = string.Empty;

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
    }
}
