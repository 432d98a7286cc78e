// Stand-in for the Android platform (Android.Runtime.ResourceIdManager): one id for each resource name.
namespace Android.Runtime
{
    public static partial class ResourceIdManager
    {
        /// <summary>Gives every loaded Resource class the ids of the one map (first class seen wins).</summary>
        public static void UpdateIdValues()
        {
            Phone.Resources.Unify();
        }
    }
}
