// Stand-in for the Android platform (AlertDialog's content: title, message, custom view, buttons).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Phone
{
    /// <summary>The views of an alert dialog (framework or AppCompat): a builder button taps through to its handler, then dismisses.</summary>
    internal sealed class AlertParts
    {
        readonly Dialog m_dialog;
        readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> m_buttons =
            new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        readonly Dictionary<int, Button> m_buttonViews = new Dictionary<int, Button>();
        string m_title;
        string m_message;
        View m_view;
        TextView m_titleView;
        TextView m_messageView;
        FrameLayout m_custom;

        public AlertParts(Dialog dialog) { m_dialog = dialog; }

        bool Installed => m_titleView != null;

        public void SetTitle(string title)
        {
            m_title = title;
            if (Installed) { m_titleView.Text = title ?? ""; m_titleView.Visibility = string.IsNullOrEmpty(title) ? ViewStates.Gone : ViewStates.Visible; }
        }

        public void SetMessage(string message)
        {
            m_message = message;
            if (Installed) { m_messageView.Text = message ?? ""; m_messageView.Visibility = string.IsNullOrEmpty(message) ? ViewStates.Gone : ViewStates.Visible; }
        }

        public void SetView(View view)
        {
            m_view = view;
            if (Installed)
            {
                m_custom.RemoveAllViews();
                if (view != null)
                    m_custom.AddView(view);
            }
        }

        public void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            m_buttons[which] = (text, handler);
            if (Installed)
                InstallButton(which);
        }

        public Button GetButton(int which) => m_buttonViews.TryGetValue(which, out var b) ? b : null;

        /// <summary>Builds the dialog's views (on its first show, as the platform does in onCreate).</summary>
        public void Install()
        {
            var ctx = m_dialog.Context;
            // A plain vertical LinearLayout (title, message, custom frame, button row) stands in
            // for the platform's alert layout resource.
            var root = new LinearLayout(ctx) { Orientation = Orientation.Vertical };
            m_titleView = new TextView(ctx) { Id = Android.Resource.Id.Title };
            m_messageView = new TextView(ctx) { Id = Android.Resource.Id.Message };
            m_custom = new FrameLayout(ctx) { Id = Android.Resource.Id.Custom };
            root.AddView(m_titleView);
            root.AddView(m_messageView);
            root.AddView(m_custom);
            m_buttonBar = new LinearLayout(ctx) { Orientation = Orientation.Horizontal };
            root.AddView(m_buttonBar);
            SetTitle(m_title);
            SetMessage(m_message);
            SetView(m_view);
            foreach (int which in new[] { -3, -2, -1 })
                if (m_buttons.ContainsKey(which))
                    InstallButton(which);
            m_dialog.Window.SetContentView(root);
        }

        LinearLayout m_buttonBar;

        void InstallButton(int which)
        {
            if (!m_buttonViews.TryGetValue(which, out var button))
            {
                int id = which == -1 ? Android.Resource.Id.Button1 : which == -2 ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;
                button = new Button(m_dialog.Context) { Id = id };
                m_buttonViews[which] = button;
                m_buttonBar.AddView(button);
            }
            var spec = m_buttons[which];
            button.Text = spec.text ?? "";
            button.SetOnClickListener(new ButtonListener(this, which));
        }

        sealed class ButtonListener : Java.Lang.Object, View.IOnClickListener
        {
            readonly AlertParts m_parts;
            readonly int m_which;
            public ButtonListener(AlertParts parts, int which) { m_parts = parts; m_which = which; }
            public void OnClick(View v)
            {
                var spec = m_parts.m_buttons[m_which];
                spec.handler?.Invoke(m_parts.m_dialog, new DialogClickEventArgs(m_which));
                m_parts.m_dialog.Dismiss();
            }
        }

        /// <summary>What a builder collects before Create.</summary>
        internal sealed class Spec
        {
            public readonly Context Context;
            public readonly int ThemeResId;
            public string Title;
            public string Message;
            public View View;
            public bool Cancelable = true;
            readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> m_buttons =
                new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
            readonly Context m_base;

            public Spec(Context context, int themeResId)
            {
                m_base = context;
                ThemeResId = themeResId;
                Context = new ContextThemeWrapper(context, themeResId);
            }

            public void Button(int which, string text, EventHandler<DialogClickEventArgs> handler) => m_buttons[which] = (text, handler);

            public void ApplyTo(Dialog dialog, AlertParts parts)
            {
                dialog.OwnerActivity = FindActivity(m_base);
                if (Title != null)
                    dialog.SetTitle(Title);
                parts.SetMessage(Message);
                parts.SetView(View);
                foreach (var kv in m_buttons)
                    parts.SetButton(kv.Key, kv.Value.Item1, kv.Value.Item2);
                dialog.SetCancelable(Cancelable);
            }

            static Activity FindActivity(Context c)
            {
                while (c is ContextWrapper w && !(c is Activity))
                    c = w.BaseContext;
                return c as Activity;
            }
        }
    }
}
