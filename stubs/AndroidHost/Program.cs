// Stands in for the Android launcher: starts the app through the Android stand-in, prints its screen,
// then taps the buttons that each line of standard input names (by label or ContentDescription)
using System;
using System.Linq;
using System.Reflection;

using Android.App;
using Android.Widget;

Activity activity = Launcher.Start("BasicInchCalculator");
Type ids = activity.GetType().Assembly.GetTypes().First(t => t.FullName.EndsWith("Resource+Id"));
TextView Find(string name) => activity.FindViewById<TextView>((int)ids.GetField(name).GetValue(null));
Button[] buttons = ids.GetFields().Select(f => Find(f.Name)).OfType<Button>().ToArray();
TextView display = Find("tbDisplay"), message = Find("lbError");

Console.WriteLine(activity.GetType().GetCustomAttribute<ActivityAttribute>().Label);
foreach (AlertDialog dialog in activity.Dialogs)
{
    Console.WriteLine($"dialog: {dialog.Title}\n{dialog.Message}\n[{dialog.PositiveButton}]");
}
Console.WriteLine($"display: {display.Text}\nmessage: {message.Text}");

string line;
while ((line = Console.ReadLine()) != null)
{
    foreach (string token in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
    {
        Button button = buttons.FirstOrDefault(b => b.Text == token || b.ContentDescription == token);
        if (button == null)
        {
            Console.WriteLine($"no button: {token}");
            continue;
        }
        button.PerformClick();
    }
    Console.WriteLine($"display: {display.Text}\nmessage: {message.Text}");
}
