// Stand-in for the Android platform (Android.Database.DataSetObserver).
namespace Android.Database
{
    public abstract partial class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
    }
}
