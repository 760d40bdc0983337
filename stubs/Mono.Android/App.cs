// Stands in for Android's API: activities, their layouts and dialogs, and the launcher that starts the app
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Starts the app's main-launcher activity, builds its views from the layout file on disk and
    /// keeps shown dialogs in a list instead of drawing them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        private List<View> m_aViews = new List<View>();

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        //Makes the views of the layout that the app's Resource.Layout constant names
        public void SetContentView(int layoutResID)
        {
            Type resource = GetType().Assembly.GetTypes().First(t => t.Name == "Resource");
            string name = resource.GetNestedType("Layout").GetFields().First(f => (int)f.GetValue(null) == layoutResID).Name;
            Type ids = resource.GetNestedType("Id");
            XNamespace android = "http://schemas.android.com/apk/res/android";
            string file = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "Resources", "layout", name + ".axml");
            m_aViews = XDocument.Load(file).Root.DescendantsAndSelf().Select(e =>
            {
                // Only the id and text attributes are read, and any other element becomes a plain
                // View; Android inflates every attribute and view type.
                View view = e.Name.LocalName == "Button" ? new Button() : e.Name.LocalName == "TextView" ? new TextView() : new View();
                string id = (string)e.Attribute(android + "id");
                if (id != null)
                {
                    view.Id = (int)ids.GetField(id.Substring(id.IndexOf('/') + 1)).GetValue(null);
                }
                if (view is TextView text)
                {
                    text.Text = (string)e.Attribute(android + "text") ?? string.Empty;
                }
                return view;
            }).ToList();
        }

        public T FindViewById<T>(int id) where T : View
        {
            return m_aViews.FirstOrDefault(v => v.Id == id) as T;
        }
    }

    public class AlertDialog
    {
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string PositiveButton { get; private set; }

        public class Builder
        {
            private readonly Context m_context;
            private readonly AlertDialog m_dialog = new AlertDialog();

            public Builder(Context context)
            {
                m_context = context;
            }

            public Builder SetTitle(string title)
            {
                m_dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                m_dialog.Message = message;
                return this;
            }

            /// <summary>
            /// The handler is dropped, unlike Android, which calls it when the button is tapped.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                m_dialog.PositiveButton = text;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                return this;
            }

            public AlertDialog Show()
            {
                m_context.Dialogs.Add(m_dialog);
                return m_dialog;
            }
        }
    }

    //Does the Android launcher's part: starts the app's main activity
    public static class Launcher
    {
        public static Activity Start(string app)
        {
            Type main = Assembly.Load(app).GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Activity activity = (Activity)Activator.CreateInstance(main);
            activity.OnCreate(null);
            return activity;
        }
    }
}
