// Stand-in for Java.Interop (IJavaPeerable): only the members this project calls.
namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
    }
}
