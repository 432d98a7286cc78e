/*
 * Renders an Android button as an underlined, mixed-case text link. Each context-based constructor
 * runs InitControl, which turns off all-caps and adds the underline paint flag. The Enabled
 * override then adds or strips that flag, so a disabled link shows no underline.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace Bradavia.Components.Buttons
{
    public class BradaviaActionLinkButton : Button
    {
        public BradaviaActionLinkButton(Context context) : base(context) {
            this.InitControl();
        }
            
        public BradaviaActionLinkButton(Context context, IAttributeSet attrs) : base(context, attrs) {
            this.InitControl();
        }

        public BradaviaActionLinkButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) {
            this.InitControl();
        }

        public BradaviaActionLinkButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) {
            this.InitControl();
        }

        /// <summary>
        /// This handle constructor skips InitControl, so a wrapper created this way gets no caps or
        /// underline setup from this class.
        /// </summary>
        protected BradaviaActionLinkButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) {}

        private void InitControl() {
            this.SetAllCaps(false);
            this.PaintFlags = this.PaintFlags | PaintFlags.UnderlineText;
        }

        public override bool Enabled {
            get => base.Enabled;
            set {
                base.Enabled = value;

                if (value) {
                    this.PaintFlags = this.PaintFlags | PaintFlags.UnderlineText;
                } else {
                    // Clearing with AND-NOT removes only the underline bit and keeps every other
                    // paint flag.
                    this.PaintFlags = this.PaintFlags & ~PaintFlags.UnderlineText;
                }
            }
        }
    }
}
