/*
 * Provides an edit field for angles. It keeps the last committed angle in m_dValue and shows it as
 * text built by BradaviaStringConverter.AngleToString from the current angle type, direction and
 * decimal digits. While the field has focus, Value parses the live text without storing it. When
 * focus leaves, CalcValue parses the text and, if it is valid, stores the value and rewrites the
 * text in display form; otherwise the field asks for focus back. On gaining focus in atDegree
 * mode, the text is swapped to a plain-degree form for editing, and hardware key events are
 * filtered to IntegerChars, Delete and Home.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Components;
using Bradavia.Core.Conversion;
using Bradavia.Core.Units;

namespace Bradavia.Components.Input
{
   /// <summary>
   /// Classe - Control per l'inserimento di un angolo.
   /// </summary>
   public class BradaviaEditAngle : BradaviaEditText
   {
      //***********************************************************************
      // Methods public
      //***********************************************************************
      public BradaviaEditAngle(Context context)
       : base(context)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditAngle(Context context, IAttributeSet attrs)
       : base(context, attrs)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditAngle(Context context, IAttributeSet attrs, int defStyle)
       : base(context, attrs, defStyle)
      {
      }

      #region protected
      /// <summary>
      /// Last committed angle. Value returns it whenever the field is not focused, and only the
      /// Value setter and a successful CalcValue write it.
      /// </summary>
      protected double m_dValue;
      protected int m_iDecDigits;
      protected BradaviaAngleDirection m_ADir;
      protected BradaviaAngleType m_AType;
      #endregion

      //-----------------------------------------------------------------------
      /// <summary>Inizializzo il controllo.</summary>
      protected override void InitControl()
      {
         base.InitControl();

         m_dValue = 0.0;
         m_iDecDigits = 4;
         // Defaults are adNorthClockwise and atDegreeDMS; every format and parse call below reads
         // these two fields.
         m_ADir = BradaviaAngleDirection.adNorthClockwise;
         m_AType = BradaviaAngleType.atDegreeDMS;
         //
         this.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
         // Requests a signed decimal numeric keyboard; OnKeyDown further limits key events to the
         // characters in IntegerChars.
         this.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal;
         Lenght = 25;
      }
      //-----------------------------------------------------------------------
      // Gets and Sets
      //-----------------------------------------------------------------------
      public BradaviaAngleType AngleType
      {
         get { return m_AType; }
         // Only stores the type: the shown text keeps its current format until Value or DecDigits
         // is set or a focus change runs CalcValue.
         set { m_AType = value; }
      }
      //-----------------------------------------------------------------------
      public BradaviaAngleDirection AngleDirection
      {
         get { return m_ADir; }
         // Like AngleType, this only stores the direction and does not rebuild the text.
         set { m_ADir = value; }
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Imposta/restituisce il valore del controllo.
      /// </summary>
      public double Value
      {
         get {
            // While focused, the text may hold an uncommitted edit, so it is parsed live through
            // CalcValueBase without being stored; otherwise the committed m_dValue is returned.
            if (this.IsFocused)
               return CalcValueBase();
            else
               return m_dValue;
         }
         set {
            // No range check is made: the value is stored as given and the text is rebuilt from it
            // with the current type, direction and digits.
            m_dValue = value;
            base.Text = BradaviaStringConverter.AngleToString(m_dValue, m_AType, m_ADir, m_iDecDigits, true, true);
         }
      }
      //-----------------------------------------------------------------------
      public int DecDigits
      {
         get { return m_iDecDigits; }
         set {
            // Re-renders from m_dValue, not from the current text, so an uncommitted edit in a
            // focused field is overwritten.
            m_iDecDigits = value;
            base.Text = BradaviaStringConverter.AngleToString(m_dValue, m_AType, m_ADir, m_iDecDigits, true, true);
         }
      }
      //-----------------------------------------------------------------------
      public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
      {
         // A key passes only if its Unicode character is in IntegerChars or it is Delete or Home,
         // and then only if the base handler accepts it. A rejected key, such as 'a' or an arrow
         // key whose Unicode character is 0, never reaches the base because of short-circuit
         // evaluation, and false is returned.
         if ((IntegerChars.IndexOf((char)e.UnicodeChar) >= 0 || keyCode == Keycode.Del || keyCode == Keycode.Home) && base.OnKeyDown(keyCode, e))
            return true;
         else
            return false;
      }

      //-----------------------------------------------------------------------
      /// <summary>
      /// Esegue il calcolo del valore effettivo del controllo come 'double'.
      /// </summary>
      /// <returns></returns>
      private double CalcValueBase()
      {
         string sValue = Text.Trim();
         // In decimal-degree mode the text is first tidied as standard angle input before parsing.
         if (m_AType == BradaviaAngleType.atDegree)
            sValue = BradaviaStringConverter.FormatInputAngle(sValue, BradaviaAzimuthMode.Standard);
         // Unlike CalcValue, this does not check the validity flag and stores nothing; the caller
         // gets StringToAngle's result as is.
         bool bInvalid;
         double dRes = BradaviaStringConverter.StringToAngle(sValue, m_AType, m_ADir, true, out bInvalid);
         return dRes;
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Esegue il calcolo del valore effettivo del controllo.
      /// </summary>
      /// <returns></returns>
      protected bool CalcValue()
      {
         string sValue = Text.Trim();
         if (m_AType == BradaviaAngleType.atDegree)
            sValue = BradaviaStringConverter.FormatInputAngle(sValue, BradaviaAzimuthMode.Standard);
         bool bInvalid;
         double dRes = BradaviaStringConverter.StringToAngle(sValue, m_AType, m_ADir, true, out bInvalid);
         // Only a valid parse is committed and the text rewritten in display form, which also
         // turns atDegree editing text back into its full form. On failure both stay unchanged,
         // and the false result lets OnFocusChanged keep the focus.
         if (!bInvalid) {
            m_dValue = dRes;
            Text = BradaviaStringConverter.AngleToString(dRes, m_AType, m_ADir, m_iDecDigits, true, true);
            return true;
         }
         else
            return false;
      }

      //-----------------------------------------------------------------------
      protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
      {
         // When the field loses focus, the base focus handling runs only after a successful
         // commit. An invalid entry, or any exception thrown while parsing, requests the focus
         // back, so the user cannot leave until the text parses.
         if (!gainFocus) {
            try {
               if (CalcValue()) {
                  base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
               }
               else
                  base.RequestFocus();
            }
            catch {
               base.RequestFocus();
            }
         }
         else {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
            // In decimal-degree mode editing happens in plain degrees; CalcValue reformats it on leave.
            if (m_AType == BradaviaAngleType.atDegree) {
               Text = BradaviaStringConverter.AngleToString(m_dValue, BradaviaAngleType.atDegree, m_ADir, m_iDecDigits, true, false);
            }
         }
      }

      /// <summary>
      /// Characters accepted by OnKeyDown, built once at type initialization from the converter's
      /// DecimalSeparator.
      /// </summary>
      private static string IntegerChars = "+-0123456789" + BradaviaStringConverter.DecimalSeparator;
   }
}
