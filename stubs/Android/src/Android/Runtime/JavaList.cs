// Stand-in for the Android platform (Android.Runtime.JavaList<T>): only the members this project calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Phone;

namespace Android.Runtime
{
    /// <summary>A managed view of a java.util.List of the phone's JavaVM; changes made here reach the Java list.</summary>
    public sealed class JavaList<T> : Collection<T>
    {
        readonly List<object> java;

        /// <summary>
        /// Elements are converted once here, so later changes on the Java side do not show in this
        /// list, unlike the live Android JavaList.
        /// </summary>
        JavaList(List<object> java) : base(java.Select(JavaVM.ToManaged<T>).ToList())
        {
            this.java = java;
        }

        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            if (items == null)
                return IntPtr.Zero;
            return JavaVM.NewLocalRef(items is JavaList<T> list ? list.java : items.Select(item => JavaVM.ToJava(item)).ToList());
        }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return null;
            var list = new JavaList<T>((List<object>)JavaVM.Deref(handle));
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(handle);
            return list;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            java.Insert(index, JavaVM.ToJava(item));
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            java[index] = JavaVM.ToJava(item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            java.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            java.Clear();
        }
    }
}
