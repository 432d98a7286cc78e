/*
 * Configures a multi-line free-text edit control on top of the shared base edit setup.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace Bradavia.Components.Input
{
	public class BradaviaEditMemo : BradaviaEditText
	{
        #region 생성자
        public BradaviaEditMemo(Context context)
            : base(context)
        {
        }

        public BradaviaEditMemo(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public BradaviaEditMemo(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public BradaviaEditMemo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        #endregion


        protected override void InitControl()
        {
            base.InitControl();

            // Top-left gravity keeps the text at the top of the box instead of centring it
            // vertically like the integer control.
            this.Gravity = GravityFlags.Left | GravityFlags.Top;
            this.InputType = InputTypes.ClassText | InputTypes.TextFlagMultiLine;
            // Single-line mode is turned off first, then SetLines(3) makes the box exactly three
            // lines tall.
            this.SetSingleLine(false);
            this.SetLines(3);
        }
    }

}
