// Stand-in for the Android platform (Android.Views.View): a bound view (a binding of a Java view class) gets its context and XML attributes through its Java constructor.
using System.Linq;
using Android.Content;
using Android.Util;
using Phone;

namespace Android.Views
{
    public partial class View
    {
        /// <summary>What the (Context, IAttributeSet, int) constructors do, from the Java constructor's arguments.</summary>
        internal void OnJavaConstructed(object[] args)
        {
            var peers = args.OfType<JavaObject>().Select(a => a.Peer).ToList();
            Context = peers.OfType<Context>().FirstOrDefault();
            ApplyXml(new AttrReader(Context, peers.OfType<IAttributeSet>().FirstOrDefault(), args.OfType<int>().FirstOrDefault(), 0));
        }
    }
}
