/*
 * Provides a single-line text field set up for email addresses. After base initialization it only
 * changes alignment and input type, and it adds no parsing, validation or other behavior of its
 * own.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Bradavia.Core;

namespace Bradavia.Components.Input
{
   public class BradaviaEditEmail : BradaviaEditText
   {
      public BradaviaEditEmail(Context context) : base(context)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditEmail(Context context, IAttributeSet attrs) : base(context, attrs)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditEmail(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditEmail(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
      {
      }
      //-----------------------------------------------------------------------  
      /// <summary>Inizializzo il controllo.</summary>
      protected override void InitControl()
      {
         base.InitControl();
         this.SetMaxLines(1);
         // Left-aligned text, unlike the numeric fields, which align right.
         this.Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
         // The email-address variation of the text class lets the soft keyboard offer an
         // address-friendly layout.
         this.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
      }
      //-----------------------------------------------------------------------
   }
}
