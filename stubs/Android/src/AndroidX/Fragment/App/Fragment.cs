// Stand-in for the Android platform (AndroidX.Fragment.App: Fragment, FragmentActivity, FragmentManager, FragmentTransaction, DialogFragment).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public partial class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal FragmentManager Manager;
        internal int ContainerId;
        internal bool Created;

        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public Resources Resources => Activity?.Resources ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.");
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        public bool IsAdded => Activity != null && Manager != null;
        public bool IsRemoving { get; internal set; }

        public Context RequireContext() => Context ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.");
        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to an activity.");

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        public void StartActivityForResult(Intent intent, int requestCode) => RequireActivity().StartActivityFromFragment(this, intent, requestCode);
    }

    public partial class FragmentActivity : Android.App.Activity
    {
        FragmentManager m_manager;
        readonly Dictionary<int, Fragment> m_requests = new Dictionary<int, Fragment>();

        public FragmentActivity() { }

        public FragmentManager SupportFragmentManager => m_manager ?? (m_manager = new FragmentManager(this, null));

        /// <summary>Pending transactions run at the latest when the activity starts, as on a device.</summary>
        internal override void PerformStart()
        {
            // AndroidX also starts and resumes fragments that are already added; here
            // DispatchStarted only sets a flag, so a fragment added before the start by CommitNow
            // never gets OnStart or OnResume.
            base.PerformStart();
            SupportFragmentManager.DispatchStarted();
            SupportFragmentManager.ExecutePendingTransactions();
        }

        internal override void PerformDestroy()
        {
            SupportFragmentManager.DestroyAll();
            base.PerformDestroy();
        }

        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
                SupportFragmentManager.PopBackStackImmediate();
            else
                base.OnBackPressed();
        }

        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            // AndroidX rejects a request code above 16 bits and routes results by the fragment's
            // index; here the raw code is the key, so a result with that code goes to the last
            // fragment that used it.
            if (requestCode >= 0)
                m_requests[requestCode] = fragment;
            Phone.Device.StartActivity(this, intent, requestCode);
        }

        /// <summary>Results of requests a fragment made go to that fragment, the rest to the activity.</summary>
        internal override void DispatchActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (m_requests.TryGetValue(requestCode, out var fragment))
            {
                m_requests.Remove(requestCode);
                fragment.OnActivityResult(requestCode, (int)resultCode, data);
                return;
            }
            base.DispatchActivityResult(requestCode, resultCode, data);
        }
    }

    public partial class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity m_activity;
        readonly Fragment m_parent;
        readonly List<Fragment> m_added = new List<Fragment>();
        readonly List<FragmentTransaction> m_pending = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> m_backStack = new List<FragmentTransaction>();
        bool m_started;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            m_activity = activity;
            m_parent = parent;
        }

        public int BackStackEntryCount => m_backStack.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal int Enqueue(FragmentTransaction t)
        {
            m_pending.Add(t);
            Phone.Device.Ui.Post(() => ExecutePendingTransactions());
            return m_backStack.Count;
        }

        public bool ExecutePendingTransactions()
        {
            bool any = m_pending.Count > 0;
            while (m_pending.Count > 0)
            {
                var t = m_pending[0];
                m_pending.RemoveAt(0);
                Run(t);
            }
            return any;
        }

        internal void Run(FragmentTransaction t)
        {
            foreach (var op in t.Ops)
                Apply(op, false);
            if (t.BackStackName != null || t.OnBackStack)
                m_backStack.Add(t);
        }

        void Apply(FragmentTransaction.Op op, bool reverse)
        {
            switch (op.Kind)
            {
                case FragmentTransaction.OpKind.Add:
                    if (reverse) RemoveFragment(op.Fragment); else AddFragment(op.Fragment, op.ContainerId, op.Tag);
                    break;
                case FragmentTransaction.OpKind.Remove:
                    if (reverse) AddFragment(op.Fragment, op.ContainerId, op.Tag); else RemoveFragment(op.Fragment);
                    break;
                case FragmentTransaction.OpKind.Replace:
                    if (reverse)
                    {
                        RemoveFragment(op.Fragment);
                        foreach (var old in op.Replaced)
                            AddFragment(old, old.ContainerId, old.Tag);
                    }
                    else
                    {
                        op.Replaced = m_added.Where(f => f.ContainerId == op.ContainerId).ToList();
                        foreach (var old in op.Replaced)
                            RemoveFragment(old);
                        AddFragment(op.Fragment, op.ContainerId, op.Tag);
                    }
                    break;
            }
        }

        ViewGroup Container(int id)
        {
            if (id == 0)
                return null;
            var v = m_parent?.View?.FindViewById(id) ?? m_activity.FindViewById(id);
            return v as ViewGroup ?? throw new Java.Lang.IllegalArgumentException($"No view found for id 0x{id:x} ({Phone.Resources.GetName(id)}) for fragment");
        }

        /// <summary>OnAttach, OnCreate, OnCreateView (the view joins its container), OnViewCreated, then started and resumed.</summary>
        void AddFragment(Fragment f, int containerId, string tag)
        {
            f.Manager = this;
            f.ContainerId = containerId;
            f.Tag = tag;
            f.IsRemoving = false;
            f.Activity = m_activity;
            m_added.Add(f);
            f.OnAttach(m_activity);
            if (!f.Created)
            {
                f.Created = true;
                f.OnCreate(null);
            }
            CreateView(f);
            f.OnActivityCreated(null);
            if (m_parent != null ? m_parent.Manager?.m_started == true : m_started)
            {
                f.OnStart();
                f.OnResume();
            }
        }

        void CreateView(Fragment f)
        {
            var container = Container(f.ContainerId);
            var view = f.OnCreateView(LayoutInflater.From(m_activity), container, null);
            f.View = view;
            if (view != null)
            {
                if (container != null && view.Parent == null)
                    container.AddView(view);
                f.OnViewCreated(view, null);
            }
            if (f is DialogFragment d && d.ShowsDialog && container == null)
                d.ShowDialog(view);
        }

        void RemoveFragment(Fragment f)
        {
            if (!m_added.Remove(f))
                return;
            f.IsRemoving = true;
            f.OnPause();
            f.OnStop();
            if (f.View != null)
            {
                (f.View.Parent as ViewGroup)?.RemoveView(f.View);
                f.OnDestroyView();
                f.View = null;
            }
            if (!m_backStack.Any(t => t.Ops.Any(o => o.Fragment == f || o.Replaced?.Contains(f) == true)))
            {
                f.OnDestroy();
                f.Created = false;
            }
            f.OnDetach();
            f.Activity = null;
            f.Manager = null;
        }

        internal void DispatchStarted()
        {
            m_started = true;
        }

        internal void DestroyAll()
        {
            foreach (var f in m_added.ToArray())
                RemoveFragment(f);
            m_backStack.Clear();
        }

        public void PopBackStack() => Phone.Device.Ui.Post(() => PopBackStackImmediate());

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (m_backStack.Count == 0)
                return false;
            var t = m_backStack[m_backStack.Count - 1];
            m_backStack.RemoveAt(m_backStack.Count - 1);
            for (int i = t.Ops.Count - 1; i >= 0; i--)
                Apply(t.Ops[i], true);
            return true;
        }
    }

    public partial class FragmentTransaction : Java.Lang.Object
    {
        internal enum OpKind { Add, Remove, Replace }

        internal sealed class Op
        {
            public OpKind Kind;
            public Fragment Fragment;
            public int ContainerId;
            public string Tag;
            public List<Fragment> Replaced;
        }

        readonly FragmentManager m_manager;
        internal readonly List<Op> Ops = new List<Op>();
        internal string BackStackName;
        internal bool OnBackStack;
        bool m_committed;

        internal FragmentTransaction(FragmentManager manager) { m_manager = manager; }

        FragmentTransaction Do(OpKind kind, int containerId, Fragment fragment, string tag)
        {
            Ops.Add(new Op { Kind = kind, Fragment = fragment, ContainerId = containerId, Tag = tag });
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(OpKind.Add, containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(OpKind.Replace, containerViewId, fragment, null);
        public FragmentTransaction Remove(Fragment fragment) => Do(OpKind.Remove, fragment.ContainerId, fragment, fragment.Tag);
        public FragmentTransaction AddToBackStack(string name) { OnBackStack = true; BackStackName = name; return this; }

        public int Commit()
        {
            if (m_committed)
                throw new Java.Lang.IllegalStateException("commit already called");
            m_committed = true;
            // Returns the back stack size even without AddToBackStack, whereas AndroidX returns a
            // negative number in that case.
            return m_manager.Enqueue(this);
        }

        /// <summary>
        /// AndroidX throws if AddToBackStack was called or the transaction was already committed;
        /// this stub checks neither and puts the transaction on the back stack.
        /// </summary>
        public void CommitNow()
        {
            m_committed = true;
            m_manager.Run(this);
        }
    }

    /// <summary>A fragment shown in its own dialog; its view becomes the dialog's content.</summary>
    public partial class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext());

        internal void ShowDialog(View view)
        {
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(Cancelable);
            if (view != null)
                Dialog.SetContentView(view);
            Dialog.SetOnDismissListener(this);
            Dialog.SetOnCancelListener(this);
            Dialog.Show();
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (IsAdded)
                Manager.BeginTransaction().Remove(this).CommitNow();
        }

        public virtual void OnCancel(IDialogInterface dialog) { }

        /// <summary>
        /// AndroidX shows the dialog here; this stub shows it in ShowDialog while the view is
        /// created, before OnStart, even when the host has not started.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (Dialog != null && Dialog.IsShowing)
            {
                Dialog.SetOnDismissListener(null);
                Dialog.Dismiss();
            }
        }
    }
}
