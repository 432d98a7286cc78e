/*
 * Pairs a numeric id and a caption with a status-bar image button, built with the application-bar
 * status button style, that shows the given icon and shows its caption label only when the caption
 * is not empty.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Theme;
using Bradavia.Core.Droid.Graphic;
using Bradavia.Components.Buttons;
using System;

namespace Bradavia.Components
{
	public class BradaviaStatusItem
	{
		#region Public Const
		/// <summary>
		/// Default size of a status item; nothing in this class reads these values.
		/// </summary>
		public const short DEFAULT_WIDTH = 56;
		public const short DEFAULT_HEIGHT = 48;
		#endregion

		#region Private Members
		ushort m_Id;
		string m_Caption;
		BradaviaImageButton m_Button;
		#endregion

		#region Constructor

		public BradaviaStatusItem(Context context, ushort id, string caption, int image)
		{
			Clear();
			m_Id = id;
			m_Caption = caption;

			m_Button = new BradaviaImageButton(context, null, Resource.Attribute.bradavia_applicationbar_statusbutton_style);
			m_Button.IconResourceId = image;
			m_Button.Label.Text = m_Caption;
			// An empty caption collapses the label; a null caption would throw on Length.
			m_Button.Label.Visibility = (m_Caption.Length > 0) ? ViewStates.Visible : ViewStates.Gone;

			TypedValue attr = new TypedValue();
			// The label takes its text appearance from the resolved style attribute only when the
			// theme defines it.
			if (context.Theme.ResolveAttribute(Resource.Attribute.bradavia_applicationbar_statusbutton_style, attr, true))
			{
				m_Button.Label.SetTextAppearance(attr.Data);
			}
		}
		#endregion

		#region Private Methods
		private void Clear()
		{
			m_Id = 0;
			m_Caption = "";
		}
		#endregion

		#region Public Properties
		public ushort Id
		{
			get { return m_Id; }
		}

		public BradaviaImageButton StatusButton
		{
			get { return m_Button; }
		}
		#endregion
	}
}
