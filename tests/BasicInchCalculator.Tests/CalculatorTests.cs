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
        private readonly Activity m_Activity = Launcher.Start("BasicInchCalculatorDemo1");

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
    }
}
