/*
 * Provides a distance edit field on top of BradaviaEditDouble. It stores the value in m_dValue but
 * shows m_dValue plus the offset held in a BradaviaDeltaCoords, formatted in the chosen unit.
 * Parsing reverses this: the text goes through StringToDistance, the offset is subtracted, and the
 * result is clamped to the base's optional minimum and maximum. Value parses the live text while
 * focused and otherwise returns the committed value, and CalcValue commits and rewrites the text
 * on both focus gain and focus loss. A blank field may be left when AcceptBlankField is set, and
 * fractional units open the base keyboard dialog with the soft keyboard hidden.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Bradavia.Core.Conversion;
using Bradavia.Core.Units;

namespace Bradavia.Components.Input
{
   /// <summary>
   /// Control per l'inserimento di una distanza.
   /// </summary>
   public class BradaviaEditDistance : BradaviaEditDouble
   {
      #region protected

      /// <summary>
      /// Unit the value is shown in and parsed from.
      /// </summary>
      private BradaviaDistanceUnits m_DType;
      /// <summary>
      /// When true, leaving the field with blank or whitespace-only text skips parsing entirely, so
      /// m_dValue keeps its previous value.
      /// </summary>
      private bool m_bAcceptBlankField;
      /// <summary>
      /// Offset added to the stored value for display and subtracted again on parse; the Delta
      /// setter keeps it from being null.
      /// </summary>
      private BradaviaDeltaCoords m_deltaCoords;
      #endregion

      //***********************************************************************
      // Methods public
      //***********************************************************************
      public BradaviaEditDistance(Context context)
       : base(context)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditDistance(Context context, IAttributeSet attrs)
       : base(context, attrs)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditDistance(Context context, IAttributeSet attrs, int defStyle)
       : base(context, attrs, defStyle)
      {
      }
      //-----------------------------------------------------------------------
      public BradaviaEditDistance(IntPtr javaReference, JniHandleOwnership transfer)
       : base(javaReference, transfer)
      {
      }
      //-----------------------------------------------------------------------
      /// <summary>Inizializzo il controllo.</summary>
      protected override void InitControl()
      {
         base.InitControl();

         m_dValue = 0.0;
         m_iDecDigits = 3;
         m_DType = BradaviaDistanceUnits.duMeters;
         m_bAcceptBlankField = false;

         // Selecting all on focus lets the first keystroke replace the whole distance.
         this.SetSelectAllOnFocus(true);
         m_deltaCoords = new BradaviaDeltaCoords();
      }
      //-----------------------------------------------------------------------
      // Gets and Sets
      //-----------------------------------------------------------------------
      public BradaviaDistanceUnits DistanceType
      {
         get {return m_DType;}
         set {
            m_DType = value;
            // m_dValue itself is not converted here; only its rendering in the new unit changes.
            base.Text = BradaviaStringConverter.DistanceToString(m_dValue + m_deltaCoords.Delta, m_DType, m_iDecDigits, true);
         }
      }
      //-----------------------------------------------------------------------
      public bool AcceptBlankField
      {
         get { return m_bAcceptBlankField; }
         set { m_bAcceptBlankField = value; }
      }
      //-----------------------------------------------------------------------
      public bool IsBlankField
      {
         // True for empty or whitespace-only text; it does not say whether the text parses.
         get { return base.Text.Trim().Length == 0; }
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Imposta/restituisce il valore del controllo.
      /// </summary>
      public override double Value
      {
         get {
            if (this.IsFocused)
               return CalcValueBase();
            else
               return m_dValue;
         }
         set {
            // Minimum is checked before maximum. For example, with the minimum set to 0 and
            // checked, setting -5 stores 0.
            if (m_bCheckMin && value < m_dMinValue)
               m_dValue = m_dMinValue;
            else if (m_bCheckMax && value > m_dMaxValue)
               m_dValue = m_dMaxValue;
            else
               m_dValue = value;
            // The text shows the stored value plus the offset: a value of 10 with Delta 100 is
            // displayed as 110 in the current unit.
            base.Text = BradaviaStringConverter.DistanceToString(m_dValue + m_deltaCoords.Delta, m_DType, m_iDecDigits, true);
         }
      }
      //-----------------------------------------------------------------------
      public override int DecDigits
      {
         get { return m_iDecDigits; }
         set {
            m_iDecDigits = value;
            base.Text = BradaviaStringConverter.DistanceToString(m_dValue + m_deltaCoords.Delta, m_DType, m_iDecDigits, true);
         }
      }
      //-----------------------------------------------------------------------
      public BradaviaDeltaCoords Delta
      {
         get { return m_deltaCoords; }
         set {
            // null falls back to a new default instance, so callers never see null. The text is
            // rebuilt with the new offset, so parsing it gives the stored value back.
            if (value == null) {
               value = new BradaviaDeltaCoords();
            }
            m_deltaCoords = value;
            base.Text = BradaviaStringConverter.DistanceToString(m_dValue + m_deltaCoords.Delta, m_DType, m_iDecDigits, true);
         }
      }

      //***********************************************************************
      // Methods private
      //***********************************************************************
      //-----------------------------------------------------------------------
      /// <summary>
      /// Ricalcola il valore del controllo, senza però modificare la stringa.
      /// </summary>
      private double CalcValueBase()
      {
         bool bInvalid;
         // Invalid text yields 0 here, not the committed m_dValue, and nothing is stored.
         double dRes = BradaviaStringConverter.StringToDistance(Text.Trim(), m_DType, out bInvalid);
         if (!bInvalid) {
            // Undoes the display offset before clamping: text 110 with Delta 100 gives 10, which
            // is then checked against the bounds.
            dRes -= m_deltaCoords.Delta;
            if (m_bCheckMin && dRes < m_dMinValue)
               dRes = m_dMinValue;
            else if (m_bCheckMax && dRes > m_dMaxValue)
               dRes = m_dMaxValue;
            return dRes;
         }
         else
            return 0;
      }
      //-----------------------------------------------------------------------
      /// <summary>
      /// Esegue il calcolo del valore effettivo del controllo.
      /// </summary>
      /// <returns>True se il calcolo è corretto, altrimenti False.</returns>
      protected override bool CalcValue()
      {
         bool bInvalid;
         double dRes = BradaviaStringConverter.StringToDistance(Text.Trim(), m_DType, out bInvalid);
         if (!bInvalid) {
            // Same offset removal and clamping as CalcValueBase, so the committed value and the
            // live Value agree for the same text.
            dRes -= m_deltaCoords.Delta;
            if (m_bCheckMin && dRes < m_dMinValue)
               dRes = m_dMinValue;
            else if (m_bCheckMax && dRes > m_dMaxValue)
               dRes = m_dMaxValue;
            m_dValue = dRes;
            // The text is rebuilt from the clamped value, so an out-of-range entry is visibly
            // replaced by the bound plus the offset.
            base.Text = BradaviaStringConverter.DistanceToString(dRes + m_deltaCoords.Delta, m_DType, m_iDecDigits, true);
            return true;
         }
         else
            return false;
      }

      //-----------------------------------------------------------------------
      // Override methods
      //-----------------------------------------------------------------------
      protected override void Dispose(bool disposing)
      {
         base.Dispose(disposing);
      }
      //-----------------------------------------------------------------------
      protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
      {
         // On gaining focus, the base runs first; CalcValue then normalizes the text, and the
         // selection is made only if that parse succeeds.
         if (gainFocus) {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
            if (CalcValue())
               this.SelectAll();
         }
         else {
            try {
               // If blanks are accepted and the field is blank, nothing is committed and the base
               // focus handling is not called either.
               if (!m_bAcceptBlankField || base.Text.Trim().Length != 0) {
                  // An unparseable entry requests the focus back, so the user stays in the field
                  // until the text is valid.
                  if (CalcValue()) {
                     base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
                  }
                  else
                     base.RequestFocus();
               }
            }
            catch (Exception e) {
               // Exceptions are only logged under the tag "TextEdit"; unlike the parse-failure
               // path, focus is not requested back.
               Log.Debug("TextEdit", "ERROR: " + e.Message);
            }
         }
      }
      //-----------------------------------------------------------------------
      public override void ShowKeyboardDialog()
      {
         // For fractional units, typing is disabled by a Null input type, any implicitly shown
         // soft keyboard is hidden, and then the base dialog opens; other units go straight to the
         // base dialog.
         if (BradaviaStringConverter.IsUnitFractional(this.DistanceType)) {
            this.InputType = InputTypes.Null;
            InputMethodManager imm = (InputMethodManager)this.Context.GetSystemService (Context.InputMethodService);
            imm.HideSoftInputFromWindow (this.WindowToken, HideSoftInputFlags.ImplicitOnly);
            base.ShowKeyboardDialog();
         }
         else
            base.ShowKeyboardDialog();
      }
   }
}
