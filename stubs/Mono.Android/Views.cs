// Stands in for Android's API: views, widgets and the small types the app names
using System;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; } = -1;
        public string ContentDescription { get; set; }
        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }
}

namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
        public string Text { get; set; } = string.Empty;
    }

    public class Button : TextView
    {
    }
}

namespace Android.Content
{
    public class Context
    {
        //Dialogs shown, for the launcher and the tests to read
        public System.Collections.Generic.List<Android.App.AlertDialog> Dialogs { get; } = new System.Collections.Generic.List<Android.App.AlertDialog>();
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        //The ids are the app's own: nothing to update
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
    }
}
