/*
 * An abstract row of image buttons with one selected index. AddButton creates each button,
 * registers this view as its click listener, and appends it to m_Items and to the layout. A click
 * looks up the button's index and assigns SelectedItemIndex. When the index changes, that property
 * calls the SetSelectedItem hook for subclasses and raises OnSelectedItemIndex. The top and bottom
 * background resources come from XML attributes.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Bradavia.Components.Buttons
{
	public delegate void BradaviaEventHandler_SelectedItemIndex(int itemIndex);
	public abstract class BradaviaToggleButton : LinearLayout, View.IOnClickListener
	{
		protected int m_Resource_Top_Background;
		protected int m_Resource_Bottom_Background;
		/// <summary>
		/// Stays -1 until a button is selected.
		/// </summary>
		protected int m_iSelectedItemIndex;
		protected List<ImageButton> m_Items;

		public event BradaviaEventHandler_SelectedItemIndex OnSelectedItemIndex;

		public BradaviaToggleButton(Context context) : base(context)
		{
			InitControl();
		}

		public BradaviaToggleButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			if (attrs != null)
			{
				TypedArray ta = context.ObtainStyledAttributes(attrs, Resource.Styleable.bradavia_togglebutton);
				// Only this constructor reads the background attributes; the other constructors
				// leave both ids at 0.
				m_Resource_Top_Background = ta.GetResourceId(Resource.Styleable.bradavia_togglebutton_top_background, 0);
				m_Resource_Bottom_Background = ta.GetResourceId(Resource.Styleable.bradavia_togglebutton_bottom_background, 0);
				ta.Recycle();
			}

			InitControl();
		}

		public BradaviaToggleButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			InitControl();
		}

		public BradaviaToggleButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			InitControl();
		}

		public BradaviaToggleButton(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			
		}

		protected virtual void InitControl()
		{
			m_iSelectedItemIndex = -1;
			m_Items = new List<ImageButton>();
		}

		public virtual void AddButton(int icon)
		{
			int size = Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_togglebutton_size);
			ImageButton button = new ImageButton(Context);
			button.LayoutParameters = new ViewGroup.LayoutParams(size, size);
			button.SetAdjustViewBounds(true);
			// Padding is given in raw pixels and is not scaled by density.
			button.SetPadding(19, 15, 19, 15);
			button.SetImageResource(icon);

			button.SetOnClickListener(this);
			m_Items.Add(button);

			// A single button gets no background resource. Once there are two or more, the first
			// gets the top background and the newest the bottom one.
			if (m_Items.Count >= 2)
			{
				m_Items[0].SetBackgroundResource(m_Resource_Top_Background);
				m_Items[m_Items.Count - 1].SetBackgroundResource(m_Resource_Bottom_Background);
			}

			this.AddView(button);
		}

		public void OnClick(View view)
		{
			// The index is the button's position in m_Items, which is its order of adding.
			int index = m_Items.IndexOf((ImageButton)view);
			SelectedItemIndex = index;
		}

		/// <summary>
		/// Empty hook called after the index changes; subclasses show the selection here.
		/// </summary>
		protected virtual void SetSelectedItem()
		{
		
		}

		public virtual int SelectedItemIndex
		{
			get
			{
				return m_iSelectedItemIndex;
			}
			set
			{
				// Assigning the current index does nothing, so clicking the selected button again
				// raises no event.
				if (m_iSelectedItemIndex != value)
				{
					m_iSelectedItemIndex = value;
					SetSelectedItem();

					if (OnSelectedItemIndex != null)
					{
						OnSelectedItemIndex(m_iSelectedItemIndex);
					}
				}
			}
		}
	}
}
