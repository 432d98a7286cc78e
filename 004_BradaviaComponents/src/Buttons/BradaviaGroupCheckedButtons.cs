/*
 * Turns the button group into a single-choice selector. A tap on a different item records its
 * index, gives every button the default background and the chosen one the selected background,
 * then raises OnSelectedItemIndex. Background resource ids come from XML attributes or from
 * SetButtonBackgroundResource. The selection starts at -1, which means none.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Utils;

namespace Bradavia.Components.Buttons
{
	public class BradaviaGroupCheckedButtons : BradaviaGroupButtons
	{
		private int m_SelectedResource_Style;
		private int m_DefaultResource_Style;
		/// <summary>
		/// -1 means no selection. The SelectedItemIndex setter accepts any value, and an
		/// out-of-range value leaves every button on the default background.
		/// </summary>
		private int m_iSelectedItemIndex;

		// Define event handlers
		public event BradaviaEventHandler_SelectedItemIndex OnSelectedItemIndex;

		/// <summary>
		/// Base constructor already calls the virtual InitControl, which resolves to the override.
		/// </summary>
		public BradaviaGroupCheckedButtons(Context context) : base(context)
        {
        }
		/// <summary>
		/// Runs after the base constructor, so InitControl has already run. Both background ids
		/// default to 0 when the attributes are absent.
		/// </summary>
		public BradaviaGroupCheckedButtons(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs != null)
            {
                TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.bradavia_groupbuttons);

                m_SelectedResource_Style = a.GetResourceId(Resource.Styleable.bradavia_groupbuttons_selected_bg_resource, 0);
                m_DefaultResource_Style = a.GetResourceId(Resource.Styleable.bradavia_groupbuttons_button_bg_resource, 0);

                a.Recycle();
            }
        }
		public BradaviaGroupCheckedButtons(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) 
		{
		}
		public BradaviaGroupCheckedButtons(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)  
		{
		}

		public BradaviaGroupCheckedButtons(System.IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		protected override void InitControl() {
			base.InitControl();

            // This replaces any style attribute the base constructor picked from the width and
            // height, so buttons added later use the checked style.
            this.m_iButtonStyleAttr = Resource.Attribute.bradavia_groupbuttons_checkedbutton_style;
			this.m_iSelectedItemIndex = -1;
		}

		public void SetButtonBackgroundResource(int defaultBackground, int checkedBackground)
		{
			this.m_DefaultResource_Style = defaultBackground;
			this.m_SelectedResource_Style = checkedBackground;
		}

		private void ResetButtonsBackground()
		{
			foreach (BradaviaGroupButtonsItem item in m_Items)
			{
                item.Button.SetBackgroundResource(m_DefaultResource_Style);
			}
		}

		private void SetSelectedItemIndex()
		{
			// Every button is reset first, so at most one shows the selected background.
			this.ResetButtonsBackground();

			if (m_iSelectedItemIndex >= 0 && m_iSelectedItemIndex < m_Items.Count)
			{
                this.m_Items[m_iSelectedItemIndex].Button.SetBackgroundResource(m_SelectedResource_Style);
			}

			// Raise the OnSelectedItemIndex event
			if (this.OnSelectedItemIndex != null) 
			{
				// The event also fires for an out-of-range index, passing the value unchanged.
				this.OnSelectedItemIndex(m_iSelectedItemIndex);
			}
		}

		public override void OnClick(View v)
		{
			// Ignores taps while disabled and, through BradaviaClickHelper, repeated rapid taps.
			if (!this.Enabled) return;
			
			// Prevent multiple rapid clicks
			if (!BradaviaClickHelper.CanClick()) return;

			int index = GetItemIndex(v);

			// Tapping the item that is already selected does nothing, so a tap can't clear the
			// selection. Because base OnClick is not called, OnItemClick is never raised by taps
			// here.
			if (index != -1 && index != m_iSelectedItemIndex) 
			{
                m_iSelectedItemIndex = index;
                SetSelectedItemIndex();
			}
		}

		public override bool Enabled {
			get 
			{
				return base.Enabled;
			}
			set 
			{
				base.Enabled = value;

				foreach (BradaviaGroupButtonsItem item in m_Items)
				{
					// Each child copies this view's resulting Enabled state, which OnClick also
					// checks.
					item.Button.Enabled = this.Enabled;
				}
			}

		}

		public int SelectedItemIndex {
			get {
				return this.m_iSelectedItemIndex;
			}
			set {
				// Assigning the current value changes nothing and raises no event.
				if (m_iSelectedItemIndex != value) {
					m_iSelectedItemIndex = value;
					this.SetSelectedItemIndex();
				}
			}
		}
	}
}
