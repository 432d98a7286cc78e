/*
 * Provides a single-line phone-number field. After base initialization it sets left alignment,
 * sets Lenght to 25, and selects the phone input class so the soft keyboard shows a dial-pad
 * layout; it adds no parsing or validation of its own.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Bradavia.Core;

namespace Bradavia.Components.Input
{
   public class BradaviaEditPhone : BradaviaEditText
   {
      public BradaviaEditPhone(Context context) : base(context)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditPhone(Context context, IAttributeSet attrs) : base(context, attrs)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditPhone(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditPhone(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
      {
      }
      //-----------------------------------------------------------------------  
      /// <summary>Inizializzo il controllo.</summary>
      protected override void InitControl()
      {
         base.InitControl();
         this.SetMaxLines(1);
         this.Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
         // The phone class requests a dial-pad style keyboard instead of the full text keyboard.
         this.InputType = InputTypes.ClassPhone;
         Lenght = 25;
      }
      //-----------------------------------------------------------------------
   }
}
