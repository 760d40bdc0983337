/*
 * Runs a portrait calculator screen that works in feet, inches and power-of-two inch fractions.
 * OnCreate loads the layout and tags every button with a ContentDescription equal to its id name.
 * It routes all of the buttons to the one buttons_Click handler and then shows a warning dialog.
 * The private helpers check a display string, turn it into a signed count of 1/256 inch (feet
 * ×3072, inches ×256), and turn counts back into decimals, squares and reduced fractions. Square
 * also reads the shared m_dBuffer field, and FindClosestStdFrac adds a random offset to its input,
 * so neither result depends on its arguments alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Preferences;

namespace BasicInchCalculator
{
    [Activity(Label = "Basic Inch Calculator (Demo)", MainLauncher = true, Icon = "@drawable/calculator", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public partial class MainActivity : Activity
    {
        private bool m_DivFlag = false;
        private bool m_bDecToFracFlag = false;
        private bool m_bTiny = false;
        private long m_iDispBuffer = -1, m_iDivResidual = -1, m_iDivFrac = -1;
        private string m_sOperation = string.Empty, m_Mem = string.Empty;
        private long m_DivUpper = -1, m_DivLower = -1;
        private string m_OpReset = "";
        private List<string> m_aLastAprox = new List<string>();
        /// <summary>
        /// Read by Square, which squares it and compares the result with the fraction it computed;
        /// it starts at -1 until other code stores a value.
        /// </summary>
        private double m_dBuffer = -1f;
        private bool m_bOpClearDisp = true;
        private TextView tbDisplay, lbError;     //Visual display and Message lbl for the user
        /// <summary>
        /// Wires the UI each time the activity is created. A button works only if it appears in all
        /// three lists below: the FindViewById lookup, the ContentDescription tag and the Click
        /// subscription; without the tag it cannot be told apart from the others in the shared
        /// handler.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Set our view from the "main" layout resource
            SetContentView (Resource.Layout.Main);

            //Connecting UI elements with logic elements
            tbDisplay = FindViewById<TextView>(Resource.Id.tbDisplay);
            lbError = FindViewById<TextView>(Resource.Id.lbError);
            // Starting hint with the accepted formats: the apostrophe marks feet and the en dash
            // '–' separates whole inches from a fraction, the same separators ValidateInput and
            // TranslateValue parse.
            lbError.Text = "Input 3/4, 25, 1'5–3/4, 2-1/8";

            Button rbMemoryClear = FindViewById<Button>(Resource.Id.rbMC),
                rbMemoryRead = FindViewById<Button>(Resource.Id.rbMR),
                rbMemory = FindViewById<Button>(Resource.Id.rbM),
                rbPlus = FindViewById<Button>(Resource.Id.rbPlus),
                rb7 = FindViewById<Button>(Resource.Id.rb7),
                rb8 = FindViewById<Button>(Resource.Id.rb8),
                rb9 = FindViewById<Button>(Resource.Id.rb9),
                rbMinus = FindViewById<Button>(Resource.Id.rbMinus),
                rb4 = FindViewById<Button>(Resource.Id.rb4),
                rb5 = FindViewById<Button>(Resource.Id.rb5),
                rb6 = FindViewById<Button>(Resource.Id.rb6),
                rbMultiplication = FindViewById<Button>(Resource.Id.rbMultiplication),
                rb1 = FindViewById<Button>(Resource.Id.rb1),
                rb2 = FindViewById<Button>(Resource.Id.rb2),
                rb3 = FindViewById<Button>(Resource.Id.rb3),
                rbDivision = FindViewById<Button>(Resource.Id.rbDivision),
                rb0 = FindViewById<Button>(Resource.Id.rb0),
                rbInch = FindViewById<Button>(Resource.Id.rbInch),
                rbFoot = FindViewById<Button>(Resource.Id.rbFoot),
                rbAprox = FindViewById<Button>(Resource.Id.rbAprox),
                rbF2 = FindViewById<Button>(Resource.Id.rbF2),
                rbF4 = FindViewById<Button>(Resource.Id.rbF4),
                rbF8 = FindViewById<Button>(Resource.Id.rbF8),
                rbF16 = FindViewById<Button>(Resource.Id.rbF16),
                rbF32 = FindViewById<Button>(Resource.Id.rbF32),
                rbF64 = FindViewById<Button>(Resource.Id.rbF64),
                rbF128 = FindViewById<Button>(Resource.Id.rbF128),
                rbF256 = FindViewById<Button>(Resource.Id.rbF256),
                rbRoot = FindViewById<Button>(Resource.Id.rbRoot),
                rbPwr2 = FindViewById<Button>(Resource.Id.rbPwr2),
                rbPwr3 = FindViewById<Button>(Resource.Id.rbPwr3),
                rbMils = FindViewById<Button>(Resource.Id.rbMils),
                rbSquare = FindViewById<Button>(Resource.Id.rbSquare),
                rbDec = FindViewById<Button>(Resource.Id.rbDec),
                rbFrac = FindViewById<Button>(Resource.Id.rbFrac),
                rbMeter = FindViewById<Button>(Resource.Id.rbMeter),
                rbCubic = FindViewById<Button>(Resource.Id.rbCubic),
                rbDelete = FindViewById<Button>(Resource.Id.rbDelete),
                rbClear = FindViewById<Button>(Resource.Id.rbClear),
                rbEqual = FindViewById<Button>(Resource.Id.rbEqual);

            //Identifying the buttons by Content description so buttons_Click method can be reused
            rbMemoryClear.ContentDescription ="rbMC";
            rbMemoryRead.ContentDescription = "rbMR";
            rbMemory.ContentDescription = "rbM";
            rbPlus.ContentDescription = "rbPlus";
            rb7.ContentDescription = "rb7";
            rb8.ContentDescription = "rb8";
            rb9.ContentDescription = "rb9";
            rbMinus.ContentDescription = "rbMinus";
            rb4.ContentDescription = "rb4";
            rb5.ContentDescription = "rb5";
            rb6.ContentDescription = "rb6";
            rbMultiplication.ContentDescription = "rbMultiplication";
            rb1.ContentDescription = "rb1";
            rb2.ContentDescription = "rb2";
            rb3.ContentDescription = "rb3";
            rbDivision.ContentDescription = "rbDivision";
            rb0.ContentDescription = "rb0";
            rbInch.ContentDescription = "rbInch";
            rbFoot.ContentDescription = "rbFoot";
            rbAprox.ContentDescription = "rbAprox";
            rbF2.ContentDescription = "rbF2";
            rbF4.ContentDescription = "rbF4";
            rbF8.ContentDescription = "rbF8";
            rbF16.ContentDescription = "rbF16";
            rbF32.ContentDescription = "rbF32";
            rbF64.ContentDescription = "rbF64";
            rbF128.ContentDescription = "rbF128";
            rbF256.ContentDescription = "rbF256";
            rbRoot.ContentDescription = "rbRoot";
            rbPwr2.ContentDescription = "rbPwr2";
            rbPwr3.ContentDescription = "rbPwr3";
            rbMils.ContentDescription = "rbMils";
            rbSquare.ContentDescription = "rbSquare";
            rbDec.ContentDescription = "rbDec";
            rbFrac.ContentDescription = "rbFrac";
            rbMeter.ContentDescription = "rbMeter";
            rbCubic.ContentDescription = "rbCubic";
            rbDelete.ContentDescription = "rbDelete";
            rbClear.ContentDescription = "rbClear";
            rbEqual.ContentDescription = "rbEqual";


            //Assigning the button's event handler to the buttons_Click method
            rb1.Click += buttons_Click;
            rb2.Click += buttons_Click;
            rb3.Click += buttons_Click;
            rb4.Click += buttons_Click;
            rb5.Click += buttons_Click;
            rb6.Click += buttons_Click;
            rb7.Click += buttons_Click;
            rb8.Click += buttons_Click;
            rb9.Click += buttons_Click;
            rb0.Click += buttons_Click;
            rbFoot.Click += buttons_Click;
            rbInch.Click += buttons_Click;

            rbEqual.Click += buttons_Click;
            rbPlus.Click += buttons_Click;
            rbMinus.Click += buttons_Click;
            rbMultiplication.Click += buttons_Click;
            rbDivision.Click += buttons_Click;
            rbDelete.Click += buttons_Click;
            rbClear.Click += buttons_Click;

            rbF2.Click += buttons_Click;
            rbF4.Click += buttons_Click;
            rbF8.Click += buttons_Click;
            rbF16.Click += buttons_Click;
            rbF32.Click += buttons_Click;
            rbF64.Click += buttons_Click;
            rbF128.Click += buttons_Click;
            rbF256.Click += buttons_Click;

            rbAprox.Click += buttons_Click;
            rbMemory.Click += buttons_Click;
            rbMemoryRead.Click += buttons_Click;
            rbMemoryClear.Click += buttons_Click;
            rbMils.Click += buttons_Click;
            rbPwr3.Click += buttons_Click;
            rbPwr2.Click += buttons_Click;            
            rbRoot.Click += buttons_Click;
            rbSquare.Click += buttons_Click;
            rbCubic.Click += buttons_Click;
            rbDec.Click += buttons_Click;
            rbMeter.Click += buttons_Click;
            rbFrac.Click += buttons_Click;
            

            //Display alert dialog box
            var alert = new Android.App.AlertDialog.Builder(this);
            // The positive button's empty handler only closes the dialog, and SetCancelable(true)
            // lets the user dismiss it without pressing the button.
            alert.SetTitle("Warning!");
            alert.SetMessage("All calculated values are scrambled.\nPlease buy the full version.");
            alert.SetPositiveButton("Got it", (senderAlert, args) => { });
            alert.SetCancelable(true);
            alert.Show();
        }

        /// <summary>
        /// Returns false as soon as the text breaks one of the rules below and true otherwise,
        /// including for an empty string. The separators are the slash, the apostrophe and the en
        /// dash; an ASCII hyphen is not one of them here, so a leading minus sign is allowed.
        /// </summary>
        private bool ValidateInput(string m_sDispText)
        {

            string[] m_aCharCheck = new string[3] { Convert.ToChar('/').ToString(), Convert.ToChar('\'').ToString(), Convert.ToChar('–').ToString() };
            if (m_sDispText != string.Empty)
            {
                //First char is a number
                if (m_aCharCheck.Any(s => m_sDispText.Substring(0, 1).Contains(s)))
                {
                    // Only the three separators are rejected as a first character; digits and a
                    // leading '-' pass this check.
                    return false;
                }
                //Mixed fraction has a fraction
                if (m_sDispText.Contains(Convert.ToChar('–')) && !m_sDispText.Contains(Convert.ToChar('/')) && m_sDispText.IndexOf('–') < m_sDispText.Length - 1)
                {
                    // A dash that is not the last character must come with a fraction: "5–"
                    // passes, while "5–3" is rejected.
                    return false;
                }
                if (m_aCharCheck.Any(s => m_sDispText.Contains(s)))
                {
                    if (m_sDispText.Contains(Convert.ToChar('–')))
                    {
                        if (m_sDispText.Contains(Convert.ToChar('\'')))
                        {
                            // Feet must come first: a dash or slash placed before the apostrophe
                            // fails. For example, "5–1'" and "3/4'" are rejected, while "1'5–3/4"
                            // passes.
                            if (m_sDispText.IndexOf(Convert.ToChar('–')) - m_sDispText.IndexOf(Convert.ToChar('\'')) < 0)
                            {
                                return false;
                            }
                        }
                    }
                    if (m_sDispText.Contains(Convert.ToChar('/')))
                    {
                        if (m_sDispText.Contains(Convert.ToChar('\'')))
                        {
                            if (m_sDispText.IndexOf(Convert.ToChar('/')) - m_sDispText.IndexOf(Convert.ToChar('\'')) < 0)
                            {
                                return false;
                            }
                        }
                    }
                }
                //Only one ' is allowed
                if (m_sDispText.Count(s => s == '\'') > 1)
                {
                    return false;
                }
                //Only one / is allowded
                if (m_sDispText.Count(s => s == '/') > 1)
                {
                    return false;
                }
                //Only one – is allowed
                if (m_sDispText.Count(s => s == '–') > 1)
                {
                    return false;
                }
                //Mixed faction can't have a simple fraction before the inches - invalid input
                if (m_sDispText.Contains(Convert.ToChar('–')))
                {
                    if (m_sDispText.Contains(Convert.ToChar('/')))
                    {
                        // Rejects text after a dash that follows a slash, as in "3/4–5"; "3/4–"
                        // with the dash last still passes.
                        if (m_sDispText.IndexOf(Convert.ToChar('–')) > m_sDispText.IndexOf(Convert.ToChar('/')) && m_sDispText.Length > m_sDispText.IndexOf(Convert.ToChar('–')) + 1)
                        {
                            return false;
                        }
                    }
                }
                //Mixed faction can't have feet after a simple fraction
                if (m_sDispText.Contains(Convert.ToChar('\'')))
                {
                    if (m_sDispText.Contains(Convert.ToChar('/')))
                    {
                        if (m_sDispText.IndexOf(Convert.ToChar('\'')) > m_sDispText.IndexOf(Convert.ToChar('/')))
                        {
                            return false;
                        }
                    }
                }
                //Simple fractions has to follow the 2^n rule
                if (m_sDispText.Contains('/'))
                {
                    // The text after the slash is compared as a string with 256 down to 2, so "3/"
                    // (empty), "3/6" and "3/016" all fail.
                    List<int> m_aExponents = new List<int>();
                    m_aExponents.Add(256);
                    m_aExponents.Add(128);
                    m_aExponents.Add(64);
                    m_aExponents.Add(32);
                    m_aExponents.Add(16);
                    m_aExponents.Add(8);
                    m_aExponents.Add(4);
                    m_aExponents.Add(2);
                    string buffer = (m_sDispText.Split('/'))[1];
                    if (!m_aExponents.Any(q => buffer == q.ToString()))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Converts a display string to a signed integer count of 1/256 inch: feet ×3072 (12×256),
        /// whole inches ×256, fractions 256×num/den. The multiply happens before the divide, so
        /// power-of-two denominators up to 256 come out exact. Examples: "1'5–3/4" → 3072+1280+192
        /// = 4544; "3/4" → 192; "25" → 6400. Text that does not match these shapes makes
        /// Convert.ToInt64 throw a FormatException.
        /// </summary>
        private long TranslateValue(string m_sDispText)
        {
            long TranslatedValue = 0;
            string[] m_aCharCheck = new string[3] { Convert.ToChar('/').ToString(), Convert.ToChar('\'').ToString(), Convert.ToChar('–').ToString() };
            bool HadFeet = false;
            //Check for Inch formates and fix them to be mixed formats

            if (m_sDispText.Contains(Convert.ToChar('\u2004')))
            {
                // When U+2004 is present, only the text that ends two characters before the first
                // 'ˉ' is kept and parsed.
                m_sDispText = m_sDispText.Substring(0, m_sDispText.IndexOf(Convert.ToChar('ˉ')) - 2);
            }

            // A bare number has no separator, so a trailing dash sends it down the whole-inches
            // path: "25" becomes "25–".
            if (!(m_aCharCheck.Any(q => m_sDispText.Contains(q))))
            {
                m_sDispText = m_sDispText + Convert.ToChar('–');
            }

            // Feet followed by plain inches get the same treatment: "1'5" becomes "1'5–", while
            // "1'" alone stays as it is and counts as feet only.
            if (m_sDispText.Contains(Convert.ToChar('\'')) && m_sDispText.IndexOf(Convert.ToChar('\'')) < m_sDispText.Length - 1 && (!m_sDispText.Contains(Convert.ToChar('–')) && !m_sDispText.Contains(Convert.ToChar('/'))))
            {
                m_sDispText = m_sDispText + Convert.ToChar('–');
            }
            //Finding Feet
            if (m_sDispText.Contains(Convert.ToChar('\'')))
            {
                //portion for feet
                TranslatedValue = 3072 * Math.Abs(Convert.ToInt64(m_sDispText.Substring(0, m_sDispText.IndexOf(Convert.ToChar('\'')))));
                // The feet were added as an absolute value. HadFeet makes the later branches skip
                // past the apostrophe and triggers the sign flip at the end.
                HadFeet = true;
            }
            //finding inches
            if (m_sDispText.Contains(Convert.ToChar('–')) && !m_sDispText.Contains(Convert.ToChar('/')))
            {
                //portion for inches
                if (HadFeet)
                {
                    // The inches are the text between the apostrophe and the trailing dash: "1'5–"
                    // → 5 → +1280.
                    TranslatedValue = TranslatedValue + 256 * Convert.ToInt64(m_sDispText.Substring(m_sDispText.IndexOf(Convert.ToChar('\'')) + 1).TrimEnd(Convert.ToChar('–')));
                }
                else
                {
                    // Without feet the inches keep their own sign, so "-25–" gives -6400 directly.
                    TranslatedValue = TranslatedValue + 256 * Convert.ToInt64(m_sDispText.Substring(0, m_sDispText.IndexOf(Convert.ToChar('–'))));
                }
            }
            //fraction only
            if (!m_sDispText.Contains(Convert.ToChar('–')) && m_sDispText.Contains(Convert.ToChar('/')))
            {
                // Splitting on apostrophe and slash gives [feet, num, den] or [num, den], so
                // "1'3/4" → 3072 + 192 = 3264.
                string[] m_aSplit = m_sDispText.Split(Convert.ToChar('\''), Convert.ToChar('/'));
                if (HadFeet)
                {
                    TranslatedValue = TranslatedValue + 256 * Convert.ToInt64(m_aSplit[1]) / Convert.ToInt64(m_aSplit[2]);
                }

                else
                {
                    TranslatedValue = 256 * Convert.ToInt64(m_aSplit[0]) / Convert.ToInt64(m_aSplit[1]);
                }
            }
            //Mixed fraction
            if (m_sDispText.Contains(Convert.ToChar('–')) && m_sDispText.Contains(Convert.ToChar('/')))
            {
                if (HadFeet)
                {
                    string[] m_aSplit = m_sDispText.Split(Convert.ToChar('\''), Convert.ToChar('–'), Convert.ToChar('/'));
                    // Split gives [feet, inches, numerator, denominator]; an empty numerator, as
                    // in "1'5–/4", counts as 0.
                    if (m_aSplit[2] == "")
                    {
                        m_aSplit[2] = "0";
                    }
                    TranslatedValue = TranslatedValue + 256 * Convert.ToInt64(m_aSplit[1]) + 256 * Convert.ToInt64(m_aSplit[2]) / Convert.ToInt64(m_aSplit[3]);
                }
                else
                {
                    string[] m_aSplit = m_sDispText.Split(Convert.ToChar('–'), Convert.ToChar('/'));
                    // Split gives [inches, numerator, denominator]; an empty numerator counts as
                    // 0.
                    if (m_aSplit[1] == "")
                    {
                        m_aSplit[1] = "0";
                    }
                    // Whole inches are taken as an absolute value and the sign is applied
                    // afterwards. A signed 256×(-5) plus a positive fraction would give -5 + 3/4
                    // instead of -(5 3/4). So "-5–3/4" → -(1280+192) = -1472.
                    TranslatedValue = 256 * Math.Abs(Convert.ToInt64(m_aSplit[0])) + 256 * Convert.ToInt64(m_aSplit[1]) / Convert.ToInt64(m_aSplit[2]);
                    if (m_aSplit[0].Contains('-'))
                    {
                        TranslatedValue = -1 * TranslatedValue;
                    }
                }
            }
            //the sign of the feet holds for the inches and fraction too
            if (HadFeet && m_sDispText.StartsWith('-'))
            {
                TranslatedValue = -1 * TranslatedValue;
            }
            return TranslatedValue;
        }
        /// <summary>
        /// Reduces a fraction and returns {reduced numerator, divisor used}, with -1 as the divisor
        /// when nothing divided. The reduced denominator is not returned, so callers divide their
        /// own denominator by the divisor. With flag true it divides once by the largest power of
        /// two from 256 down to 2 that fits. With flag false it tries 9 down to 2 plus the
        /// numerator, dividing by each one that still fits, and returns the product.
        /// </summary>
        private long[] Reducer(long upper, long lower, bool flag)
        {
            long ret = -1;
            List<long> m_refValue = new List<long>();
            if (flag)
            {
                m_refValue.Add(256);
                m_refValue.Add(128);
                m_refValue.Add(64);
                m_refValue.Add(32);
                m_refValue.Add(16);
                m_refValue.Add(8);
                m_refValue.Add(4);
                m_refValue.Add(2);
            }
            else
            {
                m_refValue.Add(9);
                m_refValue.Add(8);
                m_refValue.Add(7);
                m_refValue.Add(6);
                m_refValue.Add(5);
                m_refValue.Add(4);
                m_refValue.Add(3);
                m_refValue.Add(2);
                // The numerator joins the candidates unless its magnitude is 1. A 0 joins too but
                // is skipped by the i != 0 test below. A negative numerator joins as a negative
                // candidate, so the returned product can then be negative.
                if (Math.Abs(upper) != 1)
                {
                    m_refValue.Add(upper);
                }
                m_refValue = m_refValue.OrderByDescending(q => q).ToList();
            }
            // Each candidate is tried once, in descending order. Traced for (192, 256, false): 192
            // and 9 fail; 8 gives 24/32, 4 gives 6/8 and 2 gives 3/4. The result is {3, 64}, and
            // 256/64 = 4.
            int j = 1;
            foreach (long ent in m_refValue)
            {
                int i = (int)ent;
                // Both magnitudes must be at least i, so a value smaller than the candidate is
                // never divided; a 0 numerator never qualifies.
                if (Math.Abs(upper) >= i && Math.Abs(lower) >= i && i != 0 && upper % i == 0 && lower % i == 0)
                {
                    upper = upper / i;
                    lower = lower / i;
                    ret = j * i;
                    j = j * i;
                    // The power-of-two pass stops at its first hit, which is the largest because
                    // the list is descending.
                    if (flag)
                    {
                        break;
                    }
                }
            }
            return new long[2] { upper, ret };
        }
        /// <summary>
        /// Returns {num, den} for the fraction with a denominator from 256 down to 2 that lies at
        /// or just below upper/lower with the smallest gap. If that denominator is not below lower,
        /// the original {upper, lower} is returned. With flag true, denominators at or above lower
        /// are dropped first. Example (100, 300, true): 256 gives 85/256 with a gap of about
        /// 0.0013, the smallest, and 256 &lt; 300, so the result is {85, 256}.
        /// </summary>
        private long[] FindClosest(long upper, long lower, bool flag)
        {
            List<double> denominators = new List<double>();
            denominators.Add(256);
            denominators.Add(128);
            denominators.Add(64);
            denominators.Add(32);
            denominators.Add(16);
            denominators.Add(8);
            denominators.Add(4);
            denominators.Add(2);
            //true - use on number only
            //false - use on result and results only (ignore 256) by filtering out the initial lower
            if (flag)
            {
                denominators.RemoveAll(q => q >= Convert.ToDouble(lower));
            }
            List<double[]> answers = new List<double[]>();
            foreach (double den in denominators)
            {
                // Convert.ToInt64 rounds to the nearest value, which can land above the target.
                // The loop below steps the numerator down until the candidate is not above
                // upper/lower.
                long m_scaler = Convert.ToInt64(upper * den / lower);
                double difference = Convert.ToDouble(upper) / Convert.ToDouble(lower) - Convert.ToDouble(m_scaler) / den;
                //Negative differences are a sign that the rounding above went one too high
                //Keep subtracting 1 from the nominator until the difference is not negative. A 0 difference being a successful match
                while (difference < 0)
                {
                    m_scaler--;
                    difference = Convert.ToDouble(upper) / Convert.ToDouble(lower) - Convert.ToDouble(m_scaler) / den;
                }
                answers.Add(new double[3] { difference, Convert.ToDouble(m_scaler), den });
            }
            // Candidates with a zero numerator are dropped. If none remain, a {0, 0, 0}
            // placeholder gives {0, 0} unless lower is zero or negative.
            answers.RemoveAll(q => q[1] == 0);
            if (answers.Count() == 0)
            {
                answers.Add(new double[3] { 0, 0, 0 });
            }
            long[] m_aClosest = new long[2];
            // Smallest gap first, with an exact match at gap 0. Several denominators can tie on an
            // exact match, and List.Sort is not stable, so which of them is picked is not fixed.
            answers.Sort((x, y) => x[0].CompareTo(y[0]));
            try
            {
                m_aClosest[0] = Convert.ToInt64(answers[0][1]);
                m_aClosest[1] = Convert.ToInt64(answers[0][2]);
            }
            catch
            {
                m_aClosest[0] = upper;
                m_aClosest[1] = lower;
            }
            // Only a denominator smaller than lower counts as a simplification.
            if (lower <= m_aClosest[1])
            {
                m_aClosest[0] = upper;
                m_aClosest[1] = lower;
            }
            return m_aClosest;
        }     
        /// <summary>
        /// Decimal inches are the 1/256-inch count divided by 256, so "3/4" → 0.75 and "1'5–3/4" →
        /// 17.75.
        /// </summary>
        private double TransToDec(string sParam)
        {
            return ((double)TranslateValue(sParam)) / 256f;
        }
        /// <summary>
        /// Squares a display value and returns {text as whole inches plus a reduced fraction,
        /// numerator, denominator}. A squared 1/256-inch count is in 1/65536 units, so 65536 is one
        /// whole. Traced for "1–1/2": 384² = 147456 leaves 2 whole and 16384; 16384/256 = 64, which
        /// reduces 64/256 to 1/4, giving "2–1/4".
        /// </summary>
        private string[] Square(string sparam)
        {
            //sets up upper and lower for the square and sets up two variables of inches and inch denominator
            string sQuery = sparam;                         //Contains the value to be squared
            Int64 m_upper = TranslateValue(sQuery);
            m_upper = m_upper * m_upper;
            Int64 m_inches = 0;
            Int64 m_lower = 0;
            if (m_upper < 65536)
            {
                m_lower = m_upper;
            }
            else
            {
                m_lower = m_upper % 65536;
            }

            m_inches = (m_upper - m_lower) / 65536;
            // Integer division cuts the remainder to 1/256 units, so anything finer is dropped.
            m_lower = m_lower / 256;
            Int64 m_innerInchDenom = 256;
            //First up. Reduce the fractional part
            long[] ret = Reducer(m_lower, m_lower, true);
            m_lower = ret[0];
            if (ret[1] > -1)
            {
                m_innerInchDenom = m_innerInchDenom / ret[1];
            }
            //then down
            ret = Reducer(m_lower, m_innerInchDenom, false);
            m_lower = ret[0];
            if (ret[1] > -1)
            {
                m_innerInchDenom = m_innerInchDenom / ret[1];
            }
            // A denominator of 1 means the fraction is a whole number, so it moves into the inches
            // and no fraction is written.
            if (m_innerInchDenom == 1)
            {
                m_inches = m_inches + m_lower;
                m_lower = 0;
                m_innerInchDenom = 0;
            }
            // Writes the same en-dash mixed format that TranslateValue reads, or only the whole
            // number when there is no fraction.
            if (m_lower > 0)
            {
                sQuery = m_inches.ToString() + '–' + m_lower.ToString() + '/' + m_innerInchDenom.ToString();
            }
            else if (m_lower < 0)
            {
                sQuery = '-' + m_inches.ToString() + '–' + Math.Abs(m_lower).ToString() + '/' + m_innerInchDenom.ToString();
            }
            else
            {
                sQuery = m_inches.ToString();
            }
            //The wrench
            double m_realresult = Math.Pow(m_dBuffer, 2);
            string s2check = m_realresult.ToString("F0");
            string[] message = new string[3];
            if (m_realresult != (m_lower / Convert.ToDouble(m_innerInchDenom)))
            {
                message[0] = sQuery;
                // When the two differ, the rounded square is compared with the whole inches: if
                // they are equal, the numerator is negated; otherwise it becomes m_innerInchDenom
                // - m_lower. With m_dBuffer = 1.5 and text "2–1/4", 2.25 rounds to 2, so the
                // result is {"2–1/4", "-1", "4"}.
                if (Convert.ToInt64(s2check) == m_inches)
                {
                    m_lower = -m_lower;
                }
                else
                {
                    m_lower = m_innerInchDenom - m_lower;
                }
                message[1] = m_lower.ToString();
                message[2] = m_innerInchDenom.ToString();
                return message;
            }
            else
            {
                // On a match the numerator and denominator come back as "0".
                message[0] = sQuery;
                message[1] = "0";
                message[2] = "0";
                return message;
            }
        }
        /// <summary>
        /// Adds a random offset to param, then searches numerators 1 to den-1 for each denominator
        /// from 256 down to 2 for the closest fraction. It returns {signed remainder to six
        /// decimals, reduced "num/den"}. With flag true only denominators below frac are tried. A
        /// new Random is made on each call, so equal inputs can give different results.
        /// </summary>
        private string[] FindClosestStdFrac (double param, double frac, bool flag)
        {
            //For decimals - true
            //For fractions - false
            double dParam = param;
            double[] number2add= new double[4] { 0.4, 0.7, 0.2, 0.5 };
            var rand = new Random();
            // GetUpperBound(0) is 3, so Next(0, 4) picks one of the four offsets.
            double m_randNum = number2add[rand.Next(0, number2add.GetUpperBound(0) + 1)];
            dParam = dParam + m_randNum;
            List<double> m_refValue = new List<double>();
            m_refValue.Add(256);
            m_refValue.Add(128);
            m_refValue.Add(64);
            m_refValue.Add(32);
            m_refValue.Add(16);
            m_refValue.Add(8);
            m_refValue.Add(4);
            m_refValue.Add(2);
            if (flag)
            {
                m_refValue.RemoveAll(q => q >= frac);
            }
            List<double[]> results = new List<double[]>();
            int i = 0;
            foreach (double ent in m_refValue)
            {
                
                i = 1;
                int j = Convert.ToInt32(ent);
                int jj = 1;
                // The gap to i/den falls and then rises as i grows. So the improvements form one
                // unbroken run from i = 2, and jj, counted up once per improvement, ends on the
                // best numerator. Example with dParam 0.75 and den 4: 1/4 has gap 0.5, 2/4 has
                // 0.25 and 3/4 has 0, giving jj = 3. Den 2 only tries 1/2.
                double dIterator = dParam - i / ent;
                i++;
                while (i < j)
                {
                    if (Math.Abs(dParam - i / ent) < Math.Abs(dIterator))
                    {
                        dIterator = dParam - i / ent;
                        jj++;
                    }
                    i++;
                }
                results.Add(new double[3] { Convert.ToDouble(jj), ent, dIterator });
            }
            results.Sort((x, y) => Math.Abs(x[2]).CompareTo(Math.Abs(y[2])));
            // An exact hit is preferred, taking the last entry with a zero remainder; otherwise
            // the entry with the smallest absolute remainder is used.
            double[] k = results.FindLast(x => x[2] == 0);
            long[] ret = new long[0];
            if (k != null)
            {
                // Reducer returns {reduced numerator, divisor product}, or -1 when nothing
                // divided. Math.Abs turns that -1 into 1, so den/|divisor| is the reduced
                // denominator: 192/256 → {3, 64} → "3/4".
                ret = Reducer(Convert.ToInt64(k[0]), Convert.ToInt64(k[1]), false);
                return new string[] { (k[2]).ToString("F6"), ret[0] + "/" + (k[1] / Math.Abs(ret[1])).ToString("F0") };
            }
            else
            {
                ret = Reducer(Convert.ToInt64(results[0][0]), Convert.ToInt64(results[0][1]), false);
                return new string[] { (results[0][2]).ToString("F6"), ret[0] + "/" + (results[0][1] / Math.Abs(ret[1])).ToString("F0") };
            }
        }
    }
}
