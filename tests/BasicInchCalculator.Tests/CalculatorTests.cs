using System.Linq;

using Android.App;
using Android.Widget;
using Xunit;

namespace BasicInchCalculator.Tests
{
    //Taps the calculator as the launcher starts it and reads tbDisplay and lbError
    public class CalculatorTests
    {
        private const string m_sHint = "Input 3/4, 25, 1'5–3/4, 2-1/8";
        /// <summary>
        /// xUnit makes a new instance for every test, so each test starts from the launch state
        /// with its dialog and hint.
        /// </summary>
        private readonly Activity m_Activity = Launcher.Start("BasicInchCalculator");

        private TextView Find(string sId)
        {
            return m_Activity.FindViewById<TextView>((int)typeof(Resource.Id).GetField(sId).GetValue(null));
        }

        private string Tap(string sButtons)
        {
            foreach (string s in sButtons.Split(' '))
            {
                Find(s).PerformClick();
            }
            return Find("tbDisplay").Text;
        }

        private string Error
        {
            get { return Find("lbError").Text; }
        }

        [Fact]
        public void StartShowsTheDialogTheHintAndAllButtons()
        {
            AlertDialog m_Dialog = m_Activity.Dialogs.Single();
            Assert.Equal("Warning!", m_Dialog.Title);
            Assert.Equal("All calculated values are scrambled.\nPlease buy the full version.", m_Dialog.Message);
            Assert.Equal(m_sHint, Error);
            Assert.Equal(string.Empty, Find("tbDisplay").Text);
            string[] m_aButtons = typeof(Resource.Id).GetFields().Select(f => f.Name).Where(s => s.StartsWith("rb")).ToArray();
            // All 40 rb ids must be Buttons whose ContentDescription is the id itself, since the
            // click handler tells buttons apart by that text.
            Assert.Equal(40, m_aButtons.Length);
            Assert.All(m_aButtons, s => Assert.Equal(s, Assert.IsType<Button>(Find(s)).ContentDescription));
        }

        [Fact]
        public void TypingDelAndClear()
        {
            Assert.Equal("1'5–3/16", Tap("rb1 rbFoot rb5 rbInch rb3 rbF16"));
            Assert.Equal("1'5–3", Tap("rbDelete"));
            Assert.Equal("1'5", Tap("rbDelete rbDelete"));
            Assert.Equal(string.Empty, Tap("rbClear"));
            Assert.Equal(m_sHint, Error);
        }

        [Fact]
        public void ArithmeticAndMemory()
        {
            // 1'5–3/4 is 17.75 inches and 2–1/4 is 2.25, so the sum is 20; times 12 gives 240.
            Assert.Equal("20", Tap("rb1 rbFoot rb5 rbInch rb3 rbF4 rbPlus rb2 rbInch rb1 rbF4 rbEqual"));
            Assert.Equal("240", Tap("rbMultiplication rb1 rb2 rbEqual"));
            Assert.Equal("240", Tap("rbM rbClear rbMR"));
            Assert.Equal("7", Tap("rbMC rb7 rbMR"));
        }

        [Fact]
        public void PendingOperationIsWorkedOutAndAnOperatorAfterAnotherReplacesIt()
        {
            // The second plus works out the pending 2+3 first; minus and times right after it only
            // replace the operator, so 5×2 gives 10.
            Assert.Equal("5", Tap("rb2 rbPlus rb3 rbPlus"));
            Assert.Equal("10", Tap("rbMinus rbMultiplication rb2 rbEqual"));
            Assert.Equal("10", Tap("rbDelete rbEqual"));
            Assert.Equal("3", Tap("rbDivision rb0 rbEqual rbClear rb1 rb2 rbDivision rb4 rbEqual"));
        }

        [Theory]
        [InlineData("rb1 rbFoot rb2 rbFoot rb3", "1'2'3")]
        [InlineData("rb3 rbF4 rbF8", "3/4/8")]
        [InlineData("rb5 rbInch rb3", "5–3")]
        [InlineData("rb1 rbFoot rbInch", "1'–")]
        [InlineData("rbClear", "")]
        public void RefusedInputShowsTheErrorAndChangesNothing(string sKeys, string sDisplay)
        {
            // Each key string is refused when an operator or M reads it, so the display stays and
            // lbError is set; MR must then change nothing either.
            Assert.Equal(sDisplay, Tap(sKeys + " rbPlus"));
            Assert.NotEqual(string.Empty, Error);
            Assert.Equal(sDisplay, Tap("rbM"));
            Assert.NotEqual(string.Empty, Error);
            Assert.Equal(sDisplay, Tap("rbMR"));
        }

        [Fact]
        public void DivisionByZeroShowsTheError()
        {
            Assert.Equal("0", Tap("rb5 rbDivision rb0 rbEqual"));
            Assert.NotEqual(string.Empty, Error);
        }

        [Fact]
        public void NegativeResultIsReadAgain()
        {
            Assert.Equal("-3", Tap("rb2 rbMinus rb5 rbEqual"));
            // The -3 result is read back by plus, and -3+3 prints as 0, not an empty display.
            Assert.Equal("0", Tap("rbPlus rb3 rbEqual"));
        }

        [Fact]
        public void ResultKeepsItsWholeInchesAndItsFractionIsScrambled()
        {
            // 1–1/2 plus 1 is 2.5: the whole 2 must show, but the fraction must differ from the
            // exact 1/2.
            string m_sResult = Tap("rb1 rbInch rb1 rbF2 rbPlus rb1 rbEqual");
            Assert.StartsWith("2–", m_sResult);
            Assert.NotEqual("2–1/2", m_sResult);
        }

        [Fact]
        public void AproxRoundsDownAndShowsWhatWasCutOff()
        {
            // 5–13/16 is 1488/256; the rest 208/256 rounds down to 3/4, or 192/256, and the 16/256
            // cut off shows as a tiny 1/16 after a narrow space.
            Assert.Equal("5–3/4\u2004¹ˉ₁₆", Tap("rb5 rbInch rb1 rb3 rbF16 rbAprox"));
            // The tiny part is not read back: 3/4 goes down to 1/2 with 1/4 cut, then 1/2 to
            // nothing, which leaves the whole 5.
            Assert.Equal("5–1/2\u2004¹ˉ₄", Tap("rbAprox"));
            Assert.Equal("5\u2004¹ˉ₂", Tap("rbAprox"));
        }

        [Fact]
        public void AproxKeepsAWholeValueAndAnOperatorReadsItsResult()
        {
            Assert.Equal("7", Tap("rb7 rbAprox"));
            Assert.Equal("6", Tap("rbClear rb5 rbInch rb1 rb3 rbF16 rbAprox rbAprox rbPlus rb1 rbF2 rbEqual"));
        }

        [Fact]
        public void PowersAndRoot()
        {
            Assert.Equal("12", Tap("rb3 rbInch rb1 rbF2 rbPwr2"));
            Assert.Equal("4", Tap("rbClear rb2 rbPwr2"));
            Assert.Equal("4", Tap("rbClear rb1 rb6 rbRoot"));
            Assert.Equal("8", Tap("rbClear rb2 rbPwr3"));
            Assert.Contains("/", Tap("rbClear rb1 rbF2 rbPwr2"));
            Assert.Equal(string.Empty, Error);
        }

        [Fact]
        public void RootOfANegativeValueShowsTheError()
        {
            Assert.Equal("-3", Tap("rb2 rbMinus rb5 rbEqual rbRoot"));
            Assert.NotEqual(string.Empty, Error);
        }

        [Fact]
        public void DecThenFrac()
        {
            // Frac writes the kept inches back once; a second Frac finds no conversion shown and
            // leaves the display as it is.
            Assert.Equal("5.75", Tap("rb5 rbInch rb3 rbF4 rbDec"));
            string m_sFrac = Tap("rbFrac");
            Assert.StartsWith("5–", m_sFrac);
            Assert.Equal(m_sFrac, Tap("rbFrac"));
        }

        [Fact]
        public void ConversionShowsItsUnitAndAnOperatorReadsTheInches()
        {
            // 100 inches are 2.54 m and 288 inches are 2 sq ft; plus reads the kept 288 inches, so
            // adding 1 gives 289.
            Assert.Equal("2.54 m", Tap("rb1 rb0 rb0 rbMeter"));
            Assert.Equal("2 sq ft", Tap("rbClear rb2 rb8 rb8 rbSquare"));
            Assert.Equal("289", Tap("rbPlus rb1 rbEqual"));
        }
    }
}
