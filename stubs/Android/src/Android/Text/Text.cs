// Stand-in for the Android platform (Android.Text: ISpanned, IEditable, ITextWatcher, InputTypes, text events, Html).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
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
        readonly string m_text;
        public SpannedString(string text) { m_text = text ?? ""; }
        public SpannedString(ICharSequence source) { m_text = source?.ToString() ?? ""; }
        public char CharAt(int index) => m_text[index];
        public int Length() => m_text.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new SpannedString(m_text.Substring(start, end - start));
        public override string ToString() => m_text;
        public IEnumerator<char> GetEnumerator() => m_text.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_text.GetEnumerator();
    }

    public partial class SpannableString : SpannedString
    {
        public SpannableString(string text) : base(text) { }
        public SpannableString(ICharSequence source) : base(source) { }
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0, ModeCompact = 63,
    }

    public static partial class Html
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            string text = Regex.Replace(source ?? "", @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return new SpannedString(System.Net.WebUtility.HtmlDecode(text));
        }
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
        TextFlagCapCharacters = 4096, TextFlagCapWords = 8192, TextFlagCapSentences = 16384, TextFlagAutoCorrect = 32768,
        TextFlagAutoComplete = 65536, TextFlagMultiLine = 131072, TextFlagImeMultiLine = 262144, TextFlagNoSuggestions = 524288,
        TextVariationUri = 16, TextVariationEmailAddress = 32, TextVariationEmailSubject = 48, TextVariationPersonName = 96,
        TextVariationPassword = 128, TextVariationVisiblePassword = 144, TextVariationWebPassword = 224,
        NumberFlagSigned = 4096, NumberFlagDecimal = 8192, NumberVariationPassword = 16,
        DatetimeVariationDate = 16, DatetimeVariationTime = 32,
    }

    public enum TextUtilsTruncateAt
    {
        Start = 0, Middle = 1, End = 2, Marquee = 3,
    }

    public static partial class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;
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
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }

    public partial class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
    }
}
