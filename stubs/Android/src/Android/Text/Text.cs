// Stand-in for the Android platform (Android.Text: ISpanned, IEditable, ITextWatcher, InputTypes, text events).
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Lang;

namespace Android.Text
{
    public partial interface ISpanned : ICharSequence
    {
    }

    public partial interface IEditable : ICharSequence
    {
    }

    public partial interface ITextWatcher : Android.Runtime.IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    /// <summary>Text with its markup removed (spans are not kept).</summary>
    public partial class SpannedString : Java.Lang.Object, ISpanned, IEditable
    {
        /// <summary>
        /// This class also serves as IEditable here, whereas Android's SpannedString is immutable
        /// and not Editable.
        /// </summary>
        readonly string m_text;
        public SpannedString(string text) { m_text = text ?? ""; }
        public int Length() => m_text.Length;
        public override string ToString() => m_text;
        public IEnumerator<char> GetEnumerator() => m_text.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_text.GetEnumerator();
    }

    public partial class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public partial class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        TextFlagCapSentences = 16384,
        TextFlagMultiLine = 131072, TextFlagNoSuggestions = 524288,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        NumberFlagSigned = 4096, NumberFlagDecimal = 8192, NumberVariationPassword = 16,
        DatetimeVariationDate = 16,
    }
}

namespace Android.Text.Method
{
    public partial interface ITransformationMethod : Android.Runtime.IJavaObject
    {
    }

    /// <summary>Shows a password as dots; the screen prints the dots.</summary>
    public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
    }
}
