/*
 * Provides an integer edit field for minute intervals. It shows its value with a " min" suffix and
 * strips "min" from the text before parsing, and both setting and parsing clamp to the base's
 * optional minimum and maximum. While focused, Value reads the text live; otherwise it returns the
 * committed m_iValue.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Bradavia.Core.Conversion;

namespace Bradavia.Components.Input
{
   
   public class BradaviaEditInterval : BradaviaEditInteger
   {
      //***********************************************************************
      // Methods public
      //***********************************************************************
      public BradaviaEditInterval(Context context) : base(context)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditInterval(Context context, IAttributeSet attrs) : base(context, attrs)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditInterval(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditInterval(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
      {
      }
      //-----------------------------------------------------------------------  
      /// <summary>Inizializzo il controllo.</summary>
      protected override void InitControl()
      {
         base.InitControl();
      }
      //-----------------------------------------------------------------------
      protected override int CalcValueBase()
      {
         // Removes "min" but leaves the space, so "15 min" reaches StringToInt as "15 ". With the
         // minimum set to 5 and checked, "3 min" parses to 3 and is raised to 5.
         int nValue = BradaviaStringConverter.StringToInt(Text.Replace("min", ""));
         if (m_bCheckMin && nValue < m_iMinValue)
            nValue = m_iMinValue;
         else if (m_bCheckMax && nValue > m_iMaxValue)
            nValue = m_iMaxValue;
         return nValue;
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Imposta/restituisce il valore del controllo.
      /// </summary>
      public override int Value
      {
         get {
            // A focused field may hold an uncommitted edit, so its text is parsed and clamped
            // without being stored.
            if (this.IsFocused)
               return CalcValueBase();
            else
               return m_iValue;
         }
         set {
            if (m_bCheckMin && value < m_iMinValue)
               m_iValue = m_iMinValue;
            else if (m_bCheckMax && value > m_iMaxValue)
               m_iValue = m_iMaxValue;
            else
               m_iValue = value;
            // Text is rebuilt with the suffix, so setting 30 shows "30 min", which CalcValueBase
            // can parse back to 30.
            Text = m_iValue.ToString() + " min";
         }
      }
      //-----------------------------------------------------------------------
   }
}
