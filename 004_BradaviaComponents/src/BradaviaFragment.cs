/*
 * Provides a fragment base class whose pages report close, back, page changes and toolbar titles
 * to one registered listener. It also provides a master-detail fragment that keeps its own stack
 * of pages alongside the activity's fragment back stack, a pager adapter over a list of fragments
 * and titles, and a view pager whose swiping can be switched off. A host registers a listener on a
 * fragment, and Close, Back and PageChanged then forward to it, resending TitleType, Title and
 * SubTitle. The master-detail fragment adds its first page without a back-stack entry and each
 * detail with one, so the two stacks move together.
 */
using AndroidX.Fragment.App;
using Android.Views;
using Android.Widget;
using Android.OS;

using Bradavia.Components.Utils;
using Bradavia.Core.Droid.Utils;
using System.Collections.Generic;
using System;

namespace Bradavia.Components
{
    public abstract class BradaviaFragment : Fragment
	{
		/// <summary>
		/// Holds a single listener: registering replaces any earlier one, and every notification is
		/// skipped while it is null.
		/// </summary>
		protected IBradaviaFragmentListener m_FragmentListener;

		public BradaviaToolbarTitleType TitleType;
		public string Title;
		public string SubTitle;

		public BradaviaFragment() {
			// Reset is virtual and is called from both constructors, so a subclass override runs
			// before the subclass constructor body; BradaviaMasterDetailFragment creates its page
			// stack this way.
			Reset();
		}

		public BradaviaFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Reset();
		}

		protected virtual void Reset()
		{
			BradaviaClickHelper.Init();

			m_FragmentListener = null;

			TitleType = BradaviaToolbarTitleType.Icon;
			Title = "";
			SubTitle = "";
		}
		
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Subclasses supply the view through InflateLayout, and multi-touch is then disabled
			// on whatever view comes back.
			View view = InflateLayout(inflater, container, savedInstanceState);
			BradaviaUtils.DisableMultiTouch(view);
			return view;
		}

		public abstract View InflateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState);

		public void RegisterListener(IBradaviaFragmentListener listener)
		{
			m_FragmentListener = listener;
		}

		public void UnRegisterListener()
		{
			m_FragmentListener = null;
		}

		public virtual void Close()
		{
			if (m_FragmentListener != null)
				m_FragmentListener.OnPageClose();
		}

		public virtual void Back(bool backPressed = false)
		{
			if (m_FragmentListener != null)
			{
				// The title is resent before OnPageBack so the listener shows this page's title.
				m_FragmentListener.OnSetToolbarTitle(TitleType, Title, SubTitle);
				m_FragmentListener.OnPageBack();
			}
		}

		public virtual void PageChanged()
		{
			if (m_FragmentListener != null)
			{
				m_FragmentListener.OnPageChanged();
				m_FragmentListener.OnSetToolbarTitle(TitleType, Title, SubTitle);
			}
		}

		public void UpdateTitle(string title, string subTitle = "")
		{
			Title = title;
			if (m_FragmentListener != null)
				m_FragmentListener.OnSetToolbarTitle(TitleType, Title, subTitle);
		}

		/// <summary>
		/// These are defaults for subclasses to override: a plain fragment counts as a main page
		/// and allows back, but reports no undo/redo and no modification.
		/// </summary>
		public virtual bool IsMainFragment()
		{
			return true;
		}

		public virtual bool AllowBack()
		{
			return true;
		}

		public virtual bool AllowUndoRedo()
		{
			return false;
		}

		public virtual bool IsModified()
		{
			return false;
		}

		public virtual void UpdateData()
		{ }
	}

    public class BradaviaMasterDetailFragment : BradaviaFragment
    {
		/// <summary>
		/// This is null when the parameterless or JNI constructor is used, and then both Open
		/// methods return without doing anything.
		/// </summary>
		private FragmentActivity m_activity;
		/// <summary>
		/// Holds the pages opened through this fragment, with the visible one on top; it is created
		/// in Reset.
		/// </summary>
		private Stack<BradaviaFragment> m_FragmentStack;

		public BradaviaMasterDetailFragment() { }

        public BradaviaMasterDetailFragment(FragmentActivity activity)
        {
			m_activity = activity;			
		}

		public BradaviaMasterDetailFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{ }

		protected override void Reset()
		{
			base.Reset();
			m_FragmentStack = new Stack<BradaviaFragment>();
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

		public override View InflateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return null;
		}

		public void OpenMasterFragment(int idContainer, BradaviaFragment fragment)
		{
			if (m_activity == null)
				return;

			FragmentTransaction fragmentTransaction = m_activity.SupportFragmentManager.BeginTransaction();
			// The first page is added without a back-stack entry, so popping details never removes
			// it.
			fragmentTransaction.Add(idContainer, fragment);
			fragmentTransaction.Commit();
			m_FragmentStack.Push(fragment);
		}

		public void OpenDetailFragment(int idContainer, BradaviaFragment fragment)
		{
			if (m_activity == null)
				return;

			FragmentTransaction fragmentTransaction = m_activity.SupportFragmentManager.BeginTransaction();
			fragmentTransaction.Add(idContainer, fragment);
			// Each detail gets a back-stack entry so that CloseDetailFragment can remove it with
			// PopBackStack.
			fragmentTransaction.AddToBackStack(null);
			fragmentTransaction.Commit();
			m_FragmentStack.Push(fragment);
			PageChanged();
		}

		private void CloseDetailFragment()
		{
			// The bottom page is never popped. Example: a master plus two details gives a count of
			// 3, and one close leaves 2 and pops one back-stack entry, while with only the master
			// nothing happens.
			if (m_FragmentStack.Count > 1)
			{
				m_FragmentStack.Pop();
				if (m_activity != null && m_activity.SupportFragmentManager.BackStackEntryCount > 0)
					m_activity.SupportFragmentManager.PopBackStack();
				PageChanged();
			}
		}

		public BradaviaFragment CurrentFragment
		{
			get
			{
				// Falls back to this fragment when no page has been opened.
				if (m_FragmentStack != null && m_FragmentStack.Count > 0)
					return m_FragmentStack.Peek();
				return this;
			}
		}

		public override void Close()
		{
			// CloseDetailFragment pops the back stack for a detail itself, so it is popped here
			// only when no detail was open.
			bool bDetailOpen = !IsMainFragment();
			CloseDetailFragment();
			if (!bDetailOpen && m_activity != null && m_activity.SupportFragmentManager.BackStackEntryCount > 0)
				m_activity.SupportFragmentManager.PopBackStack();
			base.Close();
		}

		public override void Back(bool backPressed)
		{
			// Only a detail page is closed; on the master page Back just forwards to the listener.
			if (!IsMainFragment())
				CloseDetailFragment();
			
			base.Back(backPressed);
		}

		public override void PageChanged()
		{
			base.PageChanged();
		}

		public override bool IsMainFragment()
		{
			// True with exactly one page or before the stack exists; an empty stack returns false.
			return m_FragmentStack == null || m_FragmentStack.Count == 1;
		}		
	}

	public class BradaviaPageAdapter : FragmentStatePagerAdapter
	{
		/// <summary>
		/// fragments and titles are parallel lists filled together by AddFragment, so an index is
		/// valid for both.
		/// </summary>
		List<Fragment> fragments = new List<Fragment>();
		List<string> titles = new List<string>();


		public BradaviaPageAdapter(FragmentManager fm) : base(fm)
		{
		}

		public BradaviaPageAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{ }

		public void AddFragment(Fragment fragment, string title)
		{
			fragments.Add(fragment);
			titles.Add(title);
		}

		public override Fragment GetItem(int position)
		{
			// A position at or past Count throws from the list indexer.
			return fragments[position];
		}

		public override int Count => fragments.Count;

		public bool IsVisible(int position)
		{			
			return true;
		}

		public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
		{
			// The title is upper-cased only for display; the stored title is unchanged.
			return new Java.Lang.String(titles[position].ToUpper());
		}
	}

	public class BradaviaViewPager : AndroidX.ViewPager.Widget.ViewPager
	{
		public bool PagerEnabled { get; set; }

		public BradaviaViewPager(Android.Content.Context context) : base(context)
		{ InitControl(); }

		public BradaviaViewPager(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
		{ InitControl(); }

		/// <summary>
		/// InitControl is not run here, so PagerEnabled keeps its default false.
		/// </summary>
		public BradaviaViewPager(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{ }

		private void InitControl()
		{
			PagerEnabled = true;
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
			// With PagerEnabled false the base method is not called and the event is refused,
			// which turns off swiping between pages.
			return PagerEnabled && base.OnInterceptTouchEvent(ev);
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			return PagerEnabled && base.OnTouchEvent(e);
		}
	}
}
