// Stand-in for the Android platform (Java.Interop: IJavaPeerable): only the members this project calls.
namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
    }
}
